/*
 * Reads and writes incoming invoice headers in nf_entrada, and some of their item rows in
 * nf_entrada_itens, on a SqlConnection that the caller creates, opens and keeps owning. The insert
 * and update methods take an optional SqlTransaction and join it when it is given, so a caller can
 * group a header write with other writes and commit or roll back once. The single-record lookups
 * build on the shared sSqlPadrao query and read its columns by position, so the column order of
 * that string and the reader indices must move together. The report methods run SQL text built by
 * the caller and yield one typed object per row through iterators, so no query runs until the
 * result is enumerated and the reader stays open until enumeration ends. RetornaValorNfItens is
 * the exception: it is static and opens its own connection.
 */
namespace DAO
{

using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;
using POJOS;

    public partial class NfEntradaDAO  
    {
        /// <summary>
        /// Connection shared by every instance method. It is only stored and used to create
        /// commands; no method here opens or closes it, so it must already be open when a method
        /// runs (getDataTable is the exception, since SqlDataAdapter.Fill opens a closed connection
        /// itself).
        /// </summary>
        SqlConnection _connection;

        /// <summary>
        /// Base SELECT for LocalizarRegistro and LocalizarRegistroChave, which append their own
        /// WHERE clause. Readers index this column list by position (0 is nf_entrada_id, 54 is
        /// C.estado, 72 is nao_atualiza_preco_custo), so inserting, removing or reordering a column
        /// shifts every later index in LocalizarRegistro. All joins are INNER, so a note is only
        /// found when its supplier has a pessoa_endereco row whose codibge matches a cidade, and a
        /// pessoa_documento row; a supplier with several address or document rows yields several
        /// rows, and only the first is read.
        /// </summary>
        string sSqlPadrao = " SELECT  NE.nf_entrada_id,  NE.numero_nota,  NE.serie,  NE.data_entrada,  NE.fornecedor_id,  " +
                            " P.nome_pessoa,  NE.empresaid,  E.nome_empresa,  NE.natureza_operacao_id,  NE.data_emissao,  NE.modelo,  " +
                            " NE.chavenfe,  NE.valor_desconto_digitado,  PD.cpfcnpj,  NE.subserie,  NE.valor_produtos,  NE.valor_frete,  NE.valor_ipi,  NE.valor_despesas,  " +
                            " NE.valor_seguro,  NE.valor_desconto,  NE.valor_icms,  NE.valor_icms_st,  NE.valor_iss,  NE.valor_pis,  NE.valor_cofins,  NE.valor_inss,  NE.valor_bonificacao,  NE.valor_despesa_financeira,  NE.valor_diferenca,  NE.valor_nf,  NE.base_icms,  NE.base_icms_st,  NE.base_pis,  " +
                            " NE.base_cofins,  NE.substituicao_tributacao_nao_incluso_nf,  NE.frete_naoincluso_nf,  NE.despesa_naoincluso_nf,  NE.seguro_naoincluso_nf,  NE.desconto_naoincluso_nf,  NE.ipi_naoincluso_baseicms,  " +
                            " NE.frete_naoincluso_baseicms,  NE.despesa_naoincluso_baseicms,  NE.ratear_despesa,  NE.ratear_frete,  NE.ratear_desconto,  NE.ratear_seguro,  NE.nf_importada,  NE.observacao,  NE.status_nf_entrada," +
                            " NE.data_cadastro,  NE.usuario_cadastro_id,  NE.data_ultima_alteracao,  NE.usuario_alteracao_id,   C.estado , " +
                            " NE.naocalcularbasecalculo , " +
                            " NE.valor_frete_digitado,  NE.valor_despesas_digitado,  NE.valor_seguro_digitado  " +
                            " ,  NE.nf_saida_id  " +
                            " ,  NE.base_FCP,   NE.base_FCP_ST,   NE.valor_FCP,   NE.valor_FCP_ST," +
                            " NE.valor_icms_desonerado,  " +
                            " NE.valor_frete_nao_incluso,  NE.valor_seguro_nao_incluso,  NE.valor_despesa_nao_incluso,  NE.valor_icms_st_nao_incluso,  NE.valor_icms_st_digitado, " +
                            " NE.descontar_icms_desonerado, " +
                            " NE.tipo_emitente, NE.nao_atualiza_preco_custo " +
                            " FROM nf_entrada  NE (NOLOCk)  " +
                            "  INNER JOIN pessoa P (NOLOCk) " +
                            " ON (P.pessoa_id = NE.fornecedor_id) " +
                            "  INNER JOIN empresa E (nolock) ON (E.empresa_id = NE.empresaid)  " +
                            "   INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id) " +
                            "   INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge) " +
                            " INNER JOIN pessoa_documento PD (NOLOCk)  ON (PD.pessoa_id = NE.fornecedor_id) ";
        /// <summary>
        /// Stores the caller's connection without opening it or checking it; the caller keeps
        /// ownership and must dispose it.
        /// </summary>
        public NfEntradaDAO(SqlConnection connection)
        {

            _connection = connection;
        }

        /// <summary>
        /// Inserts one nf_entrada row from the model, writes the new identity into
        /// model.nf_entrada_id and returns the same model instance. Columns that are not listed in
        /// the INSERT (data_cadastro, the ratear_* flags, naocalcularbasecalculo,
        /// usuario_alteracao_id, data_ultima_alteracao) get whatever the table defines for them.
        /// When tran is given, the insert belongs to that transaction and is undone if the caller
        /// rolls back.
        /// </summary>
        public NfEntrada InserirRegistro(NfEntrada model, SqlTransaction tran)
        {
            try
            {
                // The command is disposed when the block ends; the connection it came from is not.
                using (SqlCommand cmdInsert = _connection.CreateCommand())
                {
                    cmdInsert.CommandType = System.Data.CommandType.Text;
                    // The INSERT and the SET @id = SCOPE_IDENTITY() run as one batch, so the
                    // identity read back is the one produced by this INSERT in this scope, not one
                    // produced by a trigger or by another session inserting at the same moment.
                    cmdInsert.CommandText =
                        " INSERT INTO nf_entrada " +
                        " (empresaid " +
                        ",  natureza_operacao_id " +
                        ",  data_emissao " +
                        ",  data_entrada " +
                        ",  fornecedor_id " +
                        ",  chavenfe " +
                        ",  numero_nota " +
                        ",  serie " +
                        ",  subserie " +
                        ",  valor_produtos " +
                        ",  valor_frete " +
                        ",  valor_ipi " +
                        ",  valor_despesas " +
                        ",  valor_seguro " +
                        ",  valor_desconto " +
                        ",  valor_icms " +
                        ",  valor_icms_st " +
                        ",  valor_iss " +
                        ",  valor_pis " +
                        ",  valor_cofins " +
                        ",  valor_inss " +
                        ",  valor_bonificacao " +
                        ",  valor_despesa_financeira " +
                        ",  valor_diferenca " +
                        ",  valor_nf " +
                        ",  base_icms " +
                        ",  base_icms_st " +
                        ",  base_pis " +
                        ",  base_cofins " +
                        ",  substituicao_tributacao_nao_incluso_nf " +
                        ",  frete_naoincluso_nf " +
                        ",  despesa_naoincluso_nf " +
                        ",  seguro_naoincluso_nf " +
                        ",  desconto_naoincluso_nf " +
                        ",  ipi_naoincluso_baseicms " +
                        ",  frete_naoincluso_baseicms " +
                        ",  despesa_naoincluso_baseicms " +
                        ",  nf_importada " +
                        ",  observacao " +
                        ",  status_nf_entrada " +
                        ",  usuario_cadastro_id" +
                        ",  modelo " +
                        " ,  valor_frete_digitado " +
                        " ,  valor_despesas_digitado" +
                        ",  valor_seguro_digitado " +
                        " ,  nf_saida_id " +
                        " ,  valor_desconto_digitado" +

                        " ,  base_FCP,   base_FCP_ST,   valor_FCP,   valor_FCP_ST " +
                        " ,  valor_frete_nao_incluso " +
                        " ,  valor_seguro_nao_incluso " +
                        " ,  valor_despesa_nao_incluso " +
                        " ,  valor_icms_st_nao_incluso " +
                        " ,  valor_icms_desonerado " +
                        ",  valor_icms_st_digitado" +
                        ",  tipo_emitente " +
                        " ,  nao_atualiza_preco_custo " +
                        " ,  descontar_icms_desonerado " +
                        " )" +
                        "   VALUES " +
                        " ( @empresaid," +
                        "  @natureza_operacao_id," +
                        "  @data_emissao," +
                        "  @data_entrada," +
                        "  @fornecedor_id," +
                        "  @chavenfe," +
                        "  @numero_nota," +
                        "  @serie," +
                        "  @subserie," +
                        "  @valor_produtos," +
                        "  @valor_frete," +
                        "  @valor_ipi," +
                        "  @valor_despesas," +
                        "  @valor_seguro," +
                        "  @valor_desconto," +
                        "  @valor_icms," +
                        "  @valor_icms_st," +
                        "  @valor_iss," +
                        "  @valor_pis," +
                        "  @valor_cofins," +
                        "  @valor_inss," +
                        "  @valor_bonificacao," +
                        "  @valor_despesa_financeira," +
                        "  @valor_diferenca," +
                        "  @valor_nf," +
                        "  @base_icms," +
                        "  @base_icms_st," +
                        "  @base_pis," +
                        "  @base_cofins," +
                        "  @substituicao_tributacao_nao_incluso_nf," +
                        "  @frete_naoincluso_nf," +
                        "  @despesa_naoincluso_nf," +
                        "  @seguro_naoincluso_nf," +
                        "  @desconto_naoincluso_nf," +
                        "  @ipi_naoincluso_baseicms," +
                        "  @frete_naoincluso_baseicms," +
                        "  @despesa_naoincluso_baseicms," +
                        "  @nf_importada," +
                        "  @observacao," +
                        "  @status_nf_entrada," +
                        "  @usuario_cadastro_id , @modelo," +
                        " @valor_frete_digitado , " +
                        "  @valor_despesas_digitado," +
                        "  @valor_seguro_digitado ," +
                        "  @nf_saida_id , " +
                        " @valor_desconto_digitado," +

                        "  @base_FCP,   @base_FCP_ST,   @valor_FCP,   @valor_FCP_ST, " +
                        "  @valor_frete_nao_incluso , " +
                        "  @valor_seguro_nao_incluso , " +
                        "  @valor_despesa_nao_incluso , " +
                        "  @valor_icms_st_nao_incluso , " +
                        "  @valor_icms_desonerado , " +
                        "  @valor_icms_st_digitado," +
                        "  @tipo_emitente , " +
                        " @nao_atualiza_preco_custo ,  " +
                        " @descontar_icms_desonerado )" +
                        "   SET @id = SCOPE_IDENTITY()";
                    // SqlClient binds parameters by name, so the order of these Add calls does not
                    // have to follow the column order of the INSERT; each name used in the VALUES
                    // list must still be added exactly once, or the server reports a missing
                    // parameter.
                    cmdInsert.Parameters.Add("@nao_atualiza_preco_custo", SqlDbType.NVarChar).Value = model.nao_atualiza_preco_custo;
                    cmdInsert.Parameters.Add("@tipo_emitente", SqlDbType.NVarChar).Value = model.tipo_emitente;
                    cmdInsert.Parameters.Add("@descontar_icms_desonerado", SqlDbType.NVarChar).Value = model.descontar_icms_desonerado;
                    cmdInsert.Parameters.Add("@valor_icms_st_digitado", SqlDbType.Decimal).Value = model.valor_icms_st_digitado;
                    cmdInsert.Parameters.Add("@valor_icms_st_nao_incluso", SqlDbType.Decimal).Value = model.valor_icms_st_nao_incluso;
                    cmdInsert.Parameters.Add("@valor_frete_nao_incluso", SqlDbType.Decimal).Value = model.valor_frete_nao_incluso;
                    // The SQL parameter is @valor_despesa_nao_incluso while the model property is
                    // valor_despesas_nao_incluso (with an s); the same pairing appears in
                    // AtualizarRegistro and in the read at index 67.
                    cmdInsert.Parameters.Add("@valor_despesa_nao_incluso", SqlDbType.Decimal).Value = model.valor_despesas_nao_incluso;
                    cmdInsert.Parameters.Add("@valor_seguro_nao_incluso", SqlDbType.Decimal).Value = model.valor_seguro_nao_incluso;
                    cmdInsert.Parameters.Add("@valor_icms_desonerado", SqlDbType.Decimal).Value = model.valor_icms_desonerado;


                    cmdInsert.Parameters.Add("@valor_FCP", SqlDbType.Decimal).Value = model.valor_FCP;
                    cmdInsert.Parameters.Add("@valor_FCP_ST", SqlDbType.Decimal).Value = model.valor_FCP_ST;
                    cmdInsert.Parameters.Add("@base_FCP", SqlDbType.Decimal).Value = model.base_FCP;
                    cmdInsert.Parameters.Add("@base_FCP_ST", SqlDbType.Decimal).Value = model.base_FCP_ST;
                    cmdInsert.Parameters.Add("@valor_frete_digitado", SqlDbType.Decimal).Value = model.valor_frete_digitado;
                    cmdInsert.Parameters.Add("@valor_despesas_digitado", SqlDbType.Decimal).Value = model.valor_despesas_digitado;
                    cmdInsert.Parameters.Add("@valor_seguro_digitado", SqlDbType.Decimal).Value = model.valor_seguro_digitado;
                    cmdInsert.Parameters.Add("@valor_desconto_digitado", SqlDbType.Decimal).Value = model.valor_desconto_digitado;
                    // nf_saida_id and empresaid are sent as NVarChar and SQL Server converts the
                    // text to the column type when inserting; a value that cannot convert makes
                    // the whole INSERT fail.
                    cmdInsert.Parameters.Add("@nf_saida_id", SqlDbType.NVarChar).Value = model.nf_saida_id;
                    cmdInsert.Parameters.Add("@empresaid", SqlDbType.NVarChar).Value = model.empresaid;
                    cmdInsert.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.natureza_operacao_id;
                    // The two dates are the only values checked for null: a missing date is sent
                    // as DBNull so the column stores NULL. The same pattern is repeated in
                    // AtualizarRegistro and AtualizaCabecalho.
                    if (model.data_emissao != null)
                    {
                        cmdInsert.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        cmdInsert.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_entrada != null)
                    {
                        cmdInsert.Parameters.Add("@data_entrada", SqlDbType.DateTime).Value = model.data_entrada;
                    }
                    else
                    {
                        cmdInsert.Parameters.Add("@data_entrada", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    // fornecedor_id, numero_nota and usuario_cadastro_id are typed Int here, while
                    // most flags and text codes are NVarChar and the amounts are Decimal without
                    // precision or scale, so SqlClient infers those from the value.
                    cmdInsert.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    cmdInsert.Parameters.Add("@chavenfe", SqlDbType.NVarChar).Value = model.chavenfe;
                    cmdInsert.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    cmdInsert.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    cmdInsert.Parameters.Add("@subserie", SqlDbType.NVarChar).Value = model.subserie;
                    cmdInsert.Parameters.Add("@valor_produtos", SqlDbType.Decimal).Value = model.valor_produtos;
                    cmdInsert.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmdInsert.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmdInsert.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmdInsert.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmdInsert.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmdInsert.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmdInsert.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmdInsert.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.valor_iss;
                    cmdInsert.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmdInsert.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    cmdInsert.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.valor_inss;
                    cmdInsert.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    cmdInsert.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.valor_despesa_financeira;
                    cmdInsert.Parameters.Add("@valor_diferenca", SqlDbType.Decimal).Value = model.valor_diferenca;
                    cmdInsert.Parameters.Add("@valor_nf", SqlDbType.Decimal).Value = model.valor_nf;
                    cmdInsert.Parameters.Add("@base_icms", SqlDbType.Decimal).Value = model.base_icms;
                    cmdInsert.Parameters.Add("@base_icms_st", SqlDbType.Decimal).Value = model.base_icms_st;
                    cmdInsert.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.base_pis;
                    cmdInsert.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.base_cofins;
                    cmdInsert.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmdInsert.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmdInsert.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmdInsert.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.seguro_naoincluso_nf;
                    cmdInsert.Parameters.Add("@desconto_naoincluso_nf", SqlDbType.NVarChar).Value = model.desconto_naoincluso_nf;
                    cmdInsert.Parameters.Add("@ipi_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.ipi_naoincluso_baseicms;
                    cmdInsert.Parameters.Add("@frete_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.frete_naoincluso_baseicms;
                    cmdInsert.Parameters.Add("@despesa_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.despesa_naoincluso_baseicms;
                    cmdInsert.Parameters.Add("@nf_importada", SqlDbType.NVarChar).Value = model.nf_importada;
                    cmdInsert.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cmdInsert.Parameters.Add("@status_nf_entrada", SqlDbType.NVarChar).Value = model.status_nf_entrada;
                    cmdInsert.Parameters.Add("@usuario_cadastro_id", SqlDbType.Int).Value = model.usuario_cadastro_id;
                    cmdInsert.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    // Output parameter that receives SCOPE_IDENTITY(). AddWithValue with 0 gives
                    // it an Int type, which is enough for the identity value to come back; its
                    // starting value is overwritten by the batch.
                    cmdInsert.Parameters.AddWithValue("@id", 0).Direction = ParameterDirection.Output;
                    // Assigning the transaction makes the command take part in it. A command
                    // without it on a connection that has a pending local transaction is rejected
                    // by SqlClient, so a caller inside a transaction must pass it.
                    if (tran != null) { cmdInsert.Transaction = tran; }
                    // Output parameter values are only available after the command has executed,
                    // which is why the id is read on the next step and not before.
                    cmdInsert.ExecuteNonQuery();


                    // Convert.ToInt32 turns the returned numeric identity into an int; for
                    // example, if the insert produced identity 1534, model.nf_entrada_id becomes
                    // 1534 and the caller can use it to insert the note's items.
                    model.nf_entrada_id = Convert.ToInt32(cmdInsert.Parameters["@id"].Value);
                }
            }
            catch (Exception ex)
            {
                // Any database or conversion error is passed back to the caller unchanged in type;
                // nothing is rolled back here, so the owner of the transaction decides what to
                // undo.
                throw ex;
            }
            // Reached only after a successful insert, so a returned model always carries the new
            // id.
            return model;
        }
        /// <summary>
        /// Sets the cfop of one nf_entrada_itens row, found by its nf_entrada_itens_id. It takes no
        /// transaction, so it commits on its own and can only be used while the connection has no
        /// pending local transaction.
        /// </summary>
        public void atualizaCfop(int IdNfEntradaItens, string Valor)
        {
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    // If no item row has that id, the UPDATE changes nothing and no error is
                    // raised; the method does not report how many rows changed.
                    string QUERY_UPDATE = "UPDATE nf_entrada_itens SET cfop = @cfop " +
                        "  where nf_entrada_itens_id = @nf_entrada_itens_id";
                    cmd.CommandText = QUERY_UPDATE;
                    cmd.Parameters.Add("@cfop", SqlDbType.NVarChar).Value = Valor;
                    cmd.Parameters.Add("@nf_entrada_itens_id", SqlDbType.Int).Value = IdNfEntradaItens;
                    // Only one row can match, assuming nf_entrada_itens_id is unique in the table.
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Changes only status_nf_entrada of one header. Status is stored as given, with no check
        /// of allowed values; other methods here filter on the value 'F' (LocalizarDadosCusto,
        /// LocalizarDadosCustoPrecoVendaSugerido and AtualizaDataAlteracaoProduto).
        /// </summary>
        public void AtualizaStatus(string Status, int IdNfentrda, SqlTransaction Tran)
        {
            try
            {
                using (SqlCommand cmdUpdateNfEntrada = _connection.CreateCommand())
                {
                    cmdUpdateNfEntrada.CommandType = System.Data.CommandType.Text;
                    cmdUpdateNfEntrada.CommandText =
                        " UPDATE nf_entrada " +
                        "  SET status_nf_entrada = @status_nf_entrada " +
                        "  WHERE nf_entrada_id = @nf_entrada_id";
                    cmdUpdateNfEntrada.Parameters.Add("@status_nf_entrada", SqlDbType.NVarChar).Value = Status;
                    cmdUpdateNfEntrada.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfentrda;
                    // Unlike the other write methods, the transaction is assigned without a null
                    // check; passing null leaves the command outside any transaction, which works
                    // only if the connection has none pending.
                    cmdUpdateNfEntrada.Transaction = Tran;
                    cmdUpdateNfEntrada.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Rewrites almost every column of the header identified by model.nf_entrada_id from the
        /// model. empresaid, nf_saida_id, tipo_emitente, usuario_cadastro_id and data_cadastro are
        /// not in the SET list, so they keep the values written at insert; every other listed
        /// column is overwritten, so a model loaded only partly would blank or zero the fields it
        /// lacks.
        /// </summary>
        public void AtualizarRegistro(NfEntrada model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmdAtualizarNfEntrada = _connection.CreateCommand())
                {
                    cmdAtualizarNfEntrada.CommandType = System.Data.CommandType.Text;
                    // usuario_alteracao_id and data_ultima_alteracao are stamped from the model,
                    // not generated by the server, so the caller must fill them before calling or
                    // they are written as whatever the model holds.
                    cmdAtualizarNfEntrada.CommandText =
                        " UPDATE nf_entrada " +
                        "  SET   natureza_operacao_id = @natureza_operacao_id ," +
                        "  data_emissao = @data_emissao ," +
                        "  data_entrada = @data_entrada ," +
                        "  fornecedor_id = @fornecedor_id ," +
                        "  chavenfe\t = @chavenfe ," +
                        "  numero_nota = @numero_nota ," +
                        "  serie = @serie ," +
                        "  subserie = @subserie ," +
                        "  valor_produtos = @valor_produtos ," +
                        "  valor_frete = @valor_frete ," +
                        "  valor_ipi = @valor_ipi ," +
                        "  valor_despesas = @valor_despesas ," +
                        "  valor_seguro = @valor_seguro ," +
                        "  valor_desconto = @valor_desconto ," +
                        "  valor_icms = @valor_icms ," +
                        "  valor_icms_st = @valor_icms_st ," +
                        "  valor_iss = @valor_iss ," +
                        "  valor_pis = @valor_pis ," +
                        "  valor_cofins = @valor_cofins ," +
                        "  valor_inss = @valor_inss ," +
                        "  valor_bonificacao = @valor_bonificacao ," +
                        "  valor_despesa_financeira = @valor_despesa_financeira ," +
                        "  valor_diferenca = @valor_diferenca ," +
                        "  valor_nf = @valor_nf ," +
                        "  base_icms = @base_icms ," +
                        "  base_icms_st = @base_icms_st ," +
                        "  base_pis = @base_pis ," +
                        "  base_cofins = @base_cofins ," +
                        "  substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf ," +
                        "  frete_naoincluso_nf = @frete_naoincluso_nf ," +
                        "  despesa_naoincluso_nf = @despesa_naoincluso_nf ," +
                        "  seguro_naoincluso_nf = @seguro_naoincluso_nf ," +
                        "  desconto_naoincluso_nf = @desconto_naoincluso_nf ," +
                        "  ipi_naoincluso_baseicms = @ipi_naoincluso_baseicms ," +
                        "  frete_naoincluso_baseicms = @frete_naoincluso_baseicms ," +
                        "  despesa_naoincluso_baseicms = @despesa_naoincluso_baseicms ," +
                        "  nf_importada = @nf_importada ," +
                       "  observacao = @observacao ," +
                        "  status_nf_entrada = @status_nf_entrada ," +
                        "   " +
                        "  modelo = @modelo ," +
                        "  valor_frete_digitado = @valor_frete_digitado ," +
                        "  valor_despesas_digitado = @valor_despesas_digitado ," +
                        "   " +
                        "  valor_icms_st_digitado = @valor_icms_st_digitado ," +
                         "   " +
                        "  valor_seguro_digitado = @valor_seguro_digitado ," +
                        "  valor_frete_nao_incluso = @valor_frete_nao_incluso ," +
                        " valor_despesa_nao_incluso = @valor_despesa_nao_incluso ," +
                                    "   " +
                        "  valor_seguro_nao_incluso = @valor_seguro_nao_incluso ," +
                        "  valor_icms_st_nao_incluso = @valor_icms_st_nao_incluso ," +
                        "   " +
                        "  usuario_alteracao_id = @usuario_alteracao_id ," +
                        "  data_ultima_alteracao = @data_ultima_alteracao ," +
                        "  valor_desconto_digitado = @valor_desconto_digitado" +
                        "  , valor_FCP = @valor_FCP" +
                        "  , valor_FCP_ST = @valor_FCP_ST" +
                        "  , base_FCP = @base_FCP" +
                        "  , valor_icms_desonerado = @valor_icms_desonerado" +
                        "  , descontar_icms_desonerado = @descontar_icms_desonerado" +
                        "  , base_FCP_ST = @base_FCP_ST " +
                        "  , nao_atualiza_preco_custo = @nao_atualiza_preco_custo " +
                        "  WHERE nf_entrada_id = @nf_entrada_id";

                    // As in InserirRegistro, the parameter order does not matter because SqlClient
                    // matches them to the SET list by name.
                    cmdAtualizarNfEntrada.Parameters.Add("@nao_atualiza_preco_custo", SqlDbType.NVarChar).Value = model.nao_atualiza_preco_custo;
                    cmdAtualizarNfEntrada.Parameters.Add("@descontar_icms_desonerado", SqlDbType.NVarChar).Value = model.descontar_icms_desonerado;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_icms_st_digitado", SqlDbType.Decimal).Value = model.valor_icms_st_digitado;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_icms_st_nao_incluso", SqlDbType.Decimal).Value = model.valor_icms_st_nao_incluso;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_frete_nao_incluso", SqlDbType.Decimal).Value = model.valor_frete_nao_incluso;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_despesa_nao_incluso", SqlDbType.Decimal).Value = model.valor_despesas_nao_incluso;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_seguro_nao_incluso", SqlDbType.Decimal).Value = model.valor_seguro_nao_incluso;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_icms_desonerado", SqlDbType.Decimal).Value = model.valor_icms_desonerado;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_FCP", SqlDbType.Decimal).Value = model.valor_FCP;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_FCP_ST", SqlDbType.Decimal).Value = model.valor_FCP_ST;
                    cmdAtualizarNfEntrada.Parameters.Add("@base_FCP", SqlDbType.Decimal).Value = model.base_FCP;
                    cmdAtualizarNfEntrada.Parameters.Add("@base_FCP_ST", SqlDbType.Decimal).Value = model.base_FCP_ST;
                    // data_ultima_alteracao is passed directly, with no DBNull substitution,
                    // unlike the two dates further down.
                    cmdAtualizarNfEntrada.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmdAtualizarNfEntrada.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_frete_digitado", SqlDbType.Decimal).Value = model.valor_frete_digitado;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_despesas_digitado", SqlDbType.Decimal).Value = model.valor_despesas_digitado;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_seguro_digitado", SqlDbType.Decimal).Value = model.valor_seguro_digitado;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_desconto_digitado", SqlDbType.Decimal).Value = model.valor_desconto_digitado;
                    cmdAtualizarNfEntrada.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.natureza_operacao_id;
                    if (model.data_emissao != null)
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_entrada != null)
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_entrada", SqlDbType.DateTime).Value = model.data_entrada;
                    }
                    else
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_entrada", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmdAtualizarNfEntrada.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    cmdAtualizarNfEntrada.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    cmdAtualizarNfEntrada.Parameters.Add("@chavenfe", SqlDbType.NVarChar).Value = model.chavenfe;
                    cmdAtualizarNfEntrada.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    cmdAtualizarNfEntrada.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    cmdAtualizarNfEntrada.Parameters.Add("@subserie", SqlDbType.NVarChar).Value = model.subserie;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_produtos", SqlDbType.Decimal).Value = model.valor_produtos;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_frete", SqlDbType.Decimal).Value = model.valor_frete;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_ipi", SqlDbType.Decimal).Value = model.valor_ipi;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_despesas", SqlDbType.Decimal).Value = model.valor_despesas;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_seguro", SqlDbType.Decimal).Value = model.valor_seguro;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_desconto", SqlDbType.Decimal).Value = model.valor_desconto;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_icms", SqlDbType.Decimal).Value = model.valor_icms;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_icms_st", SqlDbType.Decimal).Value = model.valor_icms_st;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_iss", SqlDbType.Decimal).Value = model.valor_iss;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_pis", SqlDbType.Decimal).Value = model.valor_pis;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_cofins", SqlDbType.Decimal).Value = model.valor_cofins;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_inss", SqlDbType.Decimal).Value = model.valor_inss;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_bonificacao", SqlDbType.Decimal).Value = model.valor_bonificacao;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_despesa_financeira", SqlDbType.Decimal).Value = model.valor_despesa_financeira;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_diferenca", SqlDbType.Decimal).Value = model.valor_diferenca;
                    cmdAtualizarNfEntrada.Parameters.Add("@valor_nf", SqlDbType.Decimal).Value = model.valor_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@base_icms", SqlDbType.Decimal).Value = model.base_icms;
                    cmdAtualizarNfEntrada.Parameters.Add("@base_icms_st", SqlDbType.Decimal).Value = model.base_icms_st;
                    cmdAtualizarNfEntrada.Parameters.Add("@base_pis", SqlDbType.Decimal).Value = model.base_pis;
                    cmdAtualizarNfEntrada.Parameters.Add("@base_cofins", SqlDbType.Decimal).Value = model.base_cofins;
                    cmdAtualizarNfEntrada.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.seguro_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@desconto_naoincluso_nf", SqlDbType.NVarChar).Value = model.desconto_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@ipi_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.ipi_naoincluso_baseicms;
                    cmdAtualizarNfEntrada.Parameters.Add("@frete_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.frete_naoincluso_baseicms;
                    cmdAtualizarNfEntrada.Parameters.Add("@despesa_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.despesa_naoincluso_baseicms;
                    cmdAtualizarNfEntrada.Parameters.Add("@nf_importada", SqlDbType.NVarChar).Value = model.nf_importada;
                    cmdAtualizarNfEntrada.Parameters.Add("@observacao", SqlDbType.NVarChar).Value = model.observacao;
                    cmdAtualizarNfEntrada.Parameters.Add("@status_nf_entrada", SqlDbType.NVarChar).Value = model.status_nf_entrada;
                    // The WHERE key; if no row has this id the UPDATE affects zero rows and the
                    // method still returns normally.
                    cmdAtualizarNfEntrada.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    // With a transaction given, the update is only durable once the caller
                    // commits.
                    if (tran != null) { cmdAtualizarNfEntrada.Transaction = tran; }
                    cmdAtualizarNfEntrada.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates only the flag columns that control what is counted in the note total and in the
        /// ICMS base, plus nao_atualiza_preco_custo, on one header, leaving the amounts and
        /// identifying data untouched. AtualizarParametrizacao_itens copies four of these same
        /// flags onto the note's item rows.
        /// </summary>
        public void AtualizarParametrizacao(NfEntrada model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmdAtualizarNfEntrada = _connection.CreateCommand())
                {

                    cmdAtualizarNfEntrada.CommandType = System.Data.CommandType.Text;
                    // Eight of the nine columns set here are also rewritten by AtualizarRegistro,
                    // so whichever of the two runs last decides their stored values.
                    cmdAtualizarNfEntrada.CommandText =
                        " UPDATE nf_entrada " +
                        "  SET   substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf ," +
                        "  frete_naoincluso_nf = @frete_naoincluso_nf ," +
                        "  despesa_naoincluso_nf = @despesa_naoincluso_nf ," +
                        "  seguro_naoincluso_nf = @seguro_naoincluso_nf ," +
                        "  desconto_naoincluso_nf = @desconto_naoincluso_nf ," +
                        "  ipi_naoincluso_baseicms = @ipi_naoincluso_baseicms ," +
                        "  frete_naoincluso_baseicms = @frete_naoincluso_baseicms ," +
                        "  despesa_naoincluso_baseicms = @despesa_naoincluso_baseicms" +
                        "  , nao_atualiza_preco_custo = @nao_atualiza_preco_custo " +
                        "  WHERE nf_entrada_id = @nf_entrada_id";

                    // All flags are sent as NVarChar; the values are stored exactly as the model
                    // holds them.
                    cmdAtualizarNfEntrada.Parameters.Add("@nao_atualiza_preco_custo", SqlDbType.NVarChar).Value = model.nao_atualiza_preco_custo;
                    cmdAtualizarNfEntrada.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.seguro_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@desconto_naoincluso_nf", SqlDbType.NVarChar).Value = model.desconto_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@ipi_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.ipi_naoincluso_baseicms;
                    cmdAtualizarNfEntrada.Parameters.Add("@frete_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.frete_naoincluso_baseicms;
                    cmdAtualizarNfEntrada.Parameters.Add("@despesa_naoincluso_baseicms", SqlDbType.NVarChar).Value = model.despesa_naoincluso_baseicms;
                    cmdAtualizarNfEntrada.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    if (tran != null) { cmdAtualizarNfEntrada.Transaction = tran; }
                    cmdAtualizarNfEntrada.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies four header flags from the model onto every nf_entrada_itens row of the note, so
        /// all items share the header's setting; the desconto and ICMS-base flags that
        /// AtualizarParametrizacao writes are not copied to items.
        /// </summary>
        public void AtualizarParametrizacao_itens(NfEntrada model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmdAtualizarNfEntrada = _connection.CreateCommand())
                {

                    cmdAtualizarNfEntrada.CommandType = System.Data.CommandType.Text;
                    // Filters by nf_entrada_id, not by item id, so a note with 12 items has all 12
                    // rows updated in one statement; a note with no items updates nothing.
                    cmdAtualizarNfEntrada.CommandText =
                        " UPDATE nf_entrada_itens " +
                        "  SET   substituicao_tributacao_nao_incluso_nf = @substituicao_tributacao_nao_incluso_nf ," +
                        "  frete_naoincluso_nf = @frete_naoincluso_nf ," +
                        "  despesa_naoincluso_nf = @despesa_naoincluso_nf ," +
                        "  seguro_naoincluso_nf = @seguro_naoincluso_nf " +
                        "   WHERE nf_entrada_id = @nf_entrada_id";

                    cmdAtualizarNfEntrada.Parameters.Add("@substituicao_tributacao_nao_incluso_nf", SqlDbType.NVarChar).Value = model.substituicao_tributacao_nao_incluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@frete_naoincluso_nf", SqlDbType.NVarChar).Value = model.frete_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@despesa_naoincluso_nf", SqlDbType.NVarChar).Value = model.despesa_naoincluso_nf;
                    cmdAtualizarNfEntrada.Parameters.Add("@seguro_naoincluso_nf", SqlDbType.NVarChar).Value = model.seguro_naoincluso_nf;
                    // Same key as the header update, so the two methods can run in one transaction
                    // to keep header and items in step.
                    cmdAtualizarNfEntrada.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    if (tran != null) { cmdAtualizarNfEntrada.Transaction = tran; }
                    cmdAtualizarNfEntrada.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates only the identifying header fields (operation, dates, supplier, number, series,
        /// subseries, model) plus the change stamp, leaving all amounts, bases and flags as they
        /// are.
        /// </summary>
        public void AtualizaCabecalho(NfEntrada model, SqlTransaction tran)
        {
            try
            {
                using (SqlCommand cmdAtualizarNfEntrada = _connection.CreateCommand())
                {
                    cmdAtualizarNfEntrada.CommandType = System.Data.CommandType.Text;
                    // The change stamp columns are written here too, so this method can be used on
                    // its own as a full edit of the identifying data.
                    cmdAtualizarNfEntrada.CommandText =
                        " UPDATE nf_entrada " +
                        "  SET   natureza_operacao_id = @natureza_operacao_id ," +
                        "  data_emissao = @data_emissao ," +
                        "  data_entrada = @data_entrada ," +
                        "  fornecedor_id = @fornecedor_id ," +
                        "  numero_nota = @numero_nota ," +
                        "  serie = @serie ," +
                        "  subserie = @subserie ," +
                        "  data_ultima_alteracao = @data_ultima_alteracao ," +
                        "  modelo = @modelo ," +
                        "  usuario_alteracao_id = @usuario_alteracao_id " +
                        "  WHERE nf_entrada_id = @nf_entrada_id";

                    // As in AtualizarRegistro, the stamp values come from the model and must be
                    // set by the caller.
                    cmdAtualizarNfEntrada.Parameters.Add("@data_ultima_alteracao", SqlDbType.DateTime).Value = model.data_ultima_alteracao;
                    cmdAtualizarNfEntrada.Parameters.Add("@usuario_alteracao_id", SqlDbType.Int).Value = model.usuario_alteracao_id;
                    cmdAtualizarNfEntrada.Parameters.Add("@natureza_operacao_id", SqlDbType.NVarChar).Value = model.natureza_operacao_id;
                    if (model.data_emissao != null)
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = model.data_emissao;
                    }
                    else
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_emissao", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    if (model.data_entrada != null)
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_entrada", SqlDbType.DateTime).Value = model.data_entrada;
                    }
                    else
                    {
                        cmdAtualizarNfEntrada.Parameters.Add("@data_entrada", SqlDbType.DateTime).Value = DBNull.Value;
                    }
                    cmdAtualizarNfEntrada.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = model.fornecedor_id;
                    cmdAtualizarNfEntrada.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = model.modelo;
                    cmdAtualizarNfEntrada.Parameters.Add("@numero_nota", SqlDbType.Int).Value = model.numero_nota;
                    cmdAtualizarNfEntrada.Parameters.Add("@serie", SqlDbType.NVarChar).Value = model.serie;
                    cmdAtualizarNfEntrada.Parameters.Add("@subserie", SqlDbType.NVarChar).Value = model.subserie;
                    cmdAtualizarNfEntrada.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = model.nf_entrada_id;
                    if (tran != null) { cmdAtualizarNfEntrada.Transaction = tran; }
                    cmdAtualizarNfEntrada.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the fornecedor_id of the latest note, by highest nf_entrada_id, that has an item
        /// for the given product. Returns 0 when the product has no entry items; returns 1 when the
        /// matching header has a NULL fornecedor_id.
        /// </summary>
        public int RetonraUltimoFornecedor(int IdProduto)
        {
            int Ret = 0;
            // Ordering by nf_entrada_id DESC with TOP 1 picks the most recently inserted note, not
            // the one with the latest data_entrada; for example, if product 10 is in notes 5 and
            // 8, the supplier of note 8 is returned even if note 5 has a later entry date.
            string SQL_PESSOA = " select top 1 a.fornecedor_id from nf_entrada a INNER JOIN nf_entrada_itens b ON a.nf_entrada_id = b.nf_entrada_id  WHERE b.produto_id = @produto_id order by a.nf_entrada_id desc ";
            try
            {
                using (SqlCommand cmd = _connection.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandText = SQL_PESSOA;
                    cmd.Parameters.Add("@produto_id", SqlDbType.Int).Value = IdProduto;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        // HasRows is false when no item references the product, leaving Ret at its
                        // starting value of 0.
                        if (reader.HasRows)
                        {
                            reader.Read();
                            // A NULL supplier maps to 1, which is a different result from the 0
                            // returned when nothing is found.
                            Ret = reader.IsDBNull(0) ? 1 : reader.GetInt32(0);
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return Ret;
        }

        #region IDAO Members

        /// <summary>
        /// Deletes the header row with model.nf_entrada_id and returns true when at least one row
        /// was deleted. Item rows are not touched here; ExcluirRegistroNotaServico deletes them,
        /// and if the database enforces a foreign key from nf_entrada_itens, the items must be
        /// removed first in the same transaction.
        /// </summary>
        public bool ExcluirRegistro(NfEntrada model, SqlTransaction tran)
        {
            bool Ret = false;
            try
            {
                using (SqlCommand cmdDeletar = _connection.CreateCommand())
                {
                    cmdDeletar.CommandType = System.Data.CommandType.Text;
                    // Only model.nf_entrada_id is used; every other field of the model is ignored.
                    cmdDeletar.CommandText = "DELETE FROM nf_entrada " + // Monta Instrução SQL para Exclusão
                        " WHERE nf_entrada_id=@Id";
                    cmdDeletar.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_entrada_id;

                    if (tran != null) { cmdDeletar.Transaction = tran; }

                    // ExecuteNonQuery returns the count of rows affected, so a missing id gives 0
                    // and the method returns false instead of throwing.
                    if (cmdDeletar.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Ret;
        }
        /// <summary>
        /// Deletes all nf_entrada_itens rows of the note, leaving the header in place. Returns true
        /// when at least one item row was deleted, so a note that already had no items returns
        /// false.
        /// </summary>
        public bool ExcluirRegistroNotaServico(NfEntrada model, SqlTransaction tran)
        {
            bool Ret = false;
            try
            {
                using (SqlCommand cmdDeletar = _connection.CreateCommand())
                {
                    cmdDeletar.CommandType = System.Data.CommandType.Text;
                    // One statement removes every item row that has this nf_entrada_id; there is
                    // no per-item filter.
                    cmdDeletar.CommandText = "DELETE FROM nf_entrada_itens " + // Monta Instrução SQL para Exclusão
                        " WHERE nf_entrada_id=@Id";
                    cmdDeletar.Parameters.Add("@Id", SqlDbType.Int).Value = model.nf_entrada_id;

                    if (tran != null) { cmdDeletar.Transaction = tran; }

                    if (cmdDeletar.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Ret;
        }
        /// <summary>
        /// Deletes every nf_entrada header whose nf_saida_id equals the given id, so all entry
        /// notes tied to that outgoing note are removed in one statement. Returns true when at
        /// least one was deleted; their item rows are not touched here.
        /// </summary>
        public bool ApagaNotaDevolucao(int IdNfSaida, SqlTransaction tran)
        {
            bool Ret = false;
            try
            {
                using (SqlCommand cmdDeletar = _connection.CreateCommand())
                {
                    cmdDeletar.CommandType = System.Data.CommandType.Text;
                    // Matching by nf_saida_id rather than nf_entrada_id means the count removed
                    // can be more than one.
                    cmdDeletar.CommandText = "DELETE FROM nf_entrada " + // Monta Instrução SQL para Exclusão
                        " WHERE nf_saida_id=@nf_saida_id";
                    cmdDeletar.Parameters.Add("@nf_saida_id", SqlDbType.Int).Value = IdNfSaida;

                    if (tran != null) { cmdDeletar.Transaction = tran; }

                    if (cmdDeletar.ExecuteNonQuery() > 0)
                    {
                        Ret = true;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Ret;
        }

        /// <summary>
        /// Loads one full header by id, including the supplier name, company name, supplier
        /// document and the state of the supplier's city. Returns null when no row matches the id
        /// or when the supplier lacks the address, city or document rows the INNER JOINs need.
        /// </summary>
        public NfEntrada LocalizarRegistro(params object[] Keys)
        {
            NfEntrada ret = null;
            try
            {
                using (SqlCommand cmdLocalizar = _connection.CreateCommand())
                {
                    cmdLocalizar.CommandType = System.Data.CommandType.Text;
                    // The WHERE is appended to sSqlPadrao, so sSqlPadrao must end with a join and
                    // not with a clause that cannot be followed by WHERE.
                    cmdLocalizar.CommandText = sSqlPadrao + " WHERE NE.nf_entrada_id=@Id";
                    // Only Keys[0] is used, as the id; calling with no keys throws
                    // IndexOutOfRangeException before any query runs.
                    cmdLocalizar.Parameters.Add("@Id", SqlDbType.Int).Value = Keys[0];

                    using (SqlDataReader reader = cmdLocalizar.ExecuteReader())
                    {
                        // If several rows match because of duplicate address or document rows,
                        // only the first is read and the rest are left unread until the reader
                        // closes.
                        if (reader.HasRows)
                        {
                            ret = new NfEntrada();
                            reader.Read();
                            // The indices below follow the sSqlPadrao column list; reads without
                            // an IsDBNull check throw SqlNullValueException when that column is
                            // NULL, so they require non-null values in the database.
                            ret.nf_entrada_id = reader.GetInt32(0);
                            ret.numero_nota = reader.GetInt32(1);
                            ret.serie = reader.GetString(2);
                            // Nullable dates map a NULL column to null; amounts below map NULL to
                            // 0 and some flags map NULL to a fixed default.
                            ret.data_entrada = (reader.IsDBNull(3) ? (DateTime?)null : reader.GetDateTime(3));
                            ret.fornecedor_id = reader.GetInt32(4);
                            // Index 5 is P.nome_pessoa and index 7 is E.nome_empresa, which come
                            // from the joined tables, not from nf_entrada.
                            ret.Pessoa = reader.GetString(5);
                            ret.empresaid = reader.GetInt32(6);
                            ret.Empresa = reader.GetString(7);
                            ret.natureza_operacao_id = reader.GetInt32(8);
                            ret.data_emissao = (reader.IsDBNull(9) ? (DateTime?)null : reader.GetDateTime(9));
                            // modelo, chavenfe, cpfcnpj and subserie are read without a NULL
                            // check, so a note saved with any of them NULL cannot be loaded
                            // through this method.
                            ret.modelo = reader.GetString(10);
                            ret.chavenfe = reader.GetString(11);
                            // Index 12 is valor_desconto_digitado, placed early in the SELECT
                            // list, so it is read here and not next to the other digitado amounts
                            // at 56 to 58.
                            ret.valor_desconto_digitado = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0;
                            ret.cpfCnpj = reader.GetString(13);
                            ret.subserie = reader.GetString(14);
                            ret.valor_produtos = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0;
                            ret.valor_frete = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0;
                            ret.valor_ipi = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0;
                            ret.valor_despesas = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0;
                            ret.valor_seguro = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0;
                            ret.valor_desconto = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                            ret.valor_icms = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0;
                            ret.valor_icms_st = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0;
                            ret.valor_iss = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0;
                            ret.valor_pis = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0;
                            ret.valor_cofins = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0;
                            ret.valor_inss = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0;
                            ret.valor_bonificacao = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0;
                            ret.valor_despesa_financeira = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0;
                            ret.valor_diferenca = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0;
                            ret.valor_nf = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0;
                            ret.base_icms = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0;
                            ret.base_icms_st = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0;
                            ret.base_pis = !reader.IsDBNull(33) ? reader.GetDecimal(33) : 0;
                            ret.base_cofins = !reader.IsDBNull(34) ? reader.GetDecimal(34) : 0;
                            // substituicao_tributacao_nao_incluso_nf is the only flag in this
                            // block that maps NULL to null; the other flags at 36 to 42 require a
                            // non-null value.
                            ret.substituicao_tributacao_nao_incluso_nf = !reader.IsDBNull(35) ? reader.GetString(35) : null;
                            // The code goes from index 42 directly to 47, and later from 54 to 56:
                            // the columns at 43 to 46 and at 55 are never read into the model by
                            // this method, but they still take up their positions in the list.
                            ret.frete_naoincluso_nf = reader.GetString(36);
                            ret.despesa_naoincluso_nf = reader.GetString(37);
                            ret.seguro_naoincluso_nf = reader.GetString(38);
                            ret.desconto_naoincluso_nf = reader.GetString(39);
                            ret.ipi_naoincluso_baseicms = reader.GetString(40);
                            ret.frete_naoincluso_baseicms = reader.GetString(41);
                            ret.despesa_naoincluso_baseicms = reader.GetString(42);
                            // observacao at 48 is read with GetString and no NULL check, so a
                            // header whose observation was saved as NULL fails to load.
                            ret.nf_importada = reader.GetString(47);
                            ret.observacao = reader.GetString(48);
                            ret.status_nf_entrada = reader.GetString(49);
                            ret.data_cadastro = (reader.IsDBNull(50) ? (DateTime?)null : reader.GetDateTime(50));
                            ret.usuario_cadastro_id = !reader.IsDBNull(51) ? reader.GetInt32(51) : 0;
                            ret.data_ultima_alteracao = (reader.IsDBNull(52) ? (DateTime?)null : reader.GetDateTime(52));
                            ret.usuario_alteracao_id = !reader.IsDBNull(53) ? reader.GetInt32(53) : 0;
                            // Index 54 is C.estado from the city of the supplier's address.
                            ret.Estado = reader.GetString(54);
                            ret.valor_frete_digitado = !reader.IsDBNull(56) ? reader.GetDecimal(56) : 0;
                            ret.valor_despesas_digitado = !reader.IsDBNull(57) ? reader.GetDecimal(57) : 0;
                            ret.valor_seguro_digitado = !reader.IsDBNull(58) ? reader.GetDecimal(58) : 0;
                            // A NULL nf_saida_id becomes 0, so 0 means the note is not linked to
                            // an outgoing note.
                            ret.nf_saida_id = !reader.IsDBNull(59) ? reader.GetInt32(59) : 0;
                            ret.base_FCP = !reader.IsDBNull(60) ? reader.GetDecimal(60) : 0;
                            ret.base_FCP_ST = !reader.IsDBNull(61) ? reader.GetDecimal(61) : 0;
                            ret.valor_FCP = !reader.IsDBNull(62) ? reader.GetDecimal(62) : 0;
                            ret.valor_FCP_ST = !reader.IsDBNull(63) ? reader.GetDecimal(63) : 0;
                            ret.valor_icms_desonerado = !reader.IsDBNull(64) ? reader.GetDecimal(64) : 0;
                            ret.valor_frete_nao_incluso = !reader.IsDBNull(65) ? reader.GetDecimal(65) : 0;
                            ret.valor_seguro_nao_incluso = !reader.IsDBNull(66) ? reader.GetDecimal(66) : 0;
                            ret.valor_despesas_nao_incluso = !reader.IsDBNull(67) ? reader.GetDecimal(67) : 0;
                            ret.valor_icms_st_nao_incluso = !reader.IsDBNull(68) ? reader.GetDecimal(68) : 0;
                            ret.valor_icms_st_digitado = !reader.IsDBNull(69) ? reader.GetDecimal(69) : 0;
                            // Defaults when the column is NULL: descontar_icms_desonerado becomes
                            // "N", tipo_emitente becomes "1" and nao_atualiza_preco_custo becomes
                            // "N", so older rows written before these columns were filled still
                            // produce usable values.
                            ret.descontar_icms_desonerado = !reader.IsDBNull(70) ? reader.GetString(70) : "N";
                            ret.tipo_emitente = !reader.IsDBNull(71) ? reader.GetString(71) : "1";
                            ret.nao_atualiza_preco_custo = !reader.IsDBNull(72) ? reader.GetString(72) : "N";



                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Checks whether a note with the given chavenfe exists for the given company. Returns null
        /// when none is found, otherwise a model in which only nf_entrada_id is filled.
        /// </summary>
        public NfEntrada LocalizarRegistroChave(params object[] Keys)
        {
            NfEntrada ret = null;
            try
            {
                using (SqlCommand cmdLocalizar = _connection.CreateCommand())
                {
                    cmdLocalizar.CommandType = System.Data.CommandType.Text;
                    // Reuses sSqlPadrao, so the same INNER JOIN rules apply: a matching note whose
                    // supplier lacks an address, city or document row is reported as not found.
                    cmdLocalizar.CommandText = sSqlPadrao + " WHERE NE.chavenfe=@chavenfe AND NE.empresaid=@empresa_id";
                    cmdLocalizar.Parameters.Add("@chavenfe", SqlDbType.NVarChar).Value = Keys[0];
                    // Keys[0] is the chavenfe and Keys[1] the company id; fewer than two keys
                    // throws IndexOutOfRangeException.
                    cmdLocalizar.Parameters.Add("@empresa_id", SqlDbType.Int).Value = Keys[1];

                    using (SqlDataReader reader = cmdLocalizar.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            ret = new NfEntrada();
                            reader.Read();
                            // Only the id is copied; the caller must use LocalizarRegistro to load
                            // the rest of the header.
                            ret.nf_entrada_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Loads a person's name, city state, state id, CPF/CNPJ and IE into a new NfEntrada used
        /// only as a carrier, with no note data. Returns null when the person has no matching
        /// address, city, state and document rows or does not satisfy the extra condition.
        /// </summary>
        public NfEntrada LocalizarPessoa(int CodPessoa, string TipoPessoa)
        {
            NfEntrada Ret = null;
            // TipoPessoa is pasted into the SQL after "AND " as raw text, so the caller must pass
            // a complete boolean condition written against the aliases P, PE, C, E or PD; an empty
            // string leaves a trailing AND and the query fails to parse.
            string SQL_PESSOA = " SELECT P.nome_pessoa , C.estado ,  E.estado_id , PD.cpfcnpj , PD.ie FROM pessoa P (NOLOCK)" +
                "  INNER JOIN pessoa_endereco PE  (NOLOCk) ON (PE.pessoa_id = P.pessoa_id) " +
                "   INNER JOIN cidade C (NOLOCk) ON (C.cod_cidade = PE.codibge) " +
                " INNER JOIN estado E (NOLOCk) ON (E.sigla_estado = C.estado) " +
                "  INNER JOIN pessoa_documento PD (NOLOCk) ON (PD.pessoa_id = PE.pessoa_id) " +
                "  WHERE P.pessoa_id=@Id AND " + TipoPessoa;
            try
            {
                using (SqlCommand cmdSql = _connection.CreateCommand())
                {
                    cmdSql.CommandType = System.Data.CommandType.Text;
                    cmdSql.CommandText = SQL_PESSOA;
                    cmdSql.Parameters.Add("@Id", SqlDbType.Int).Value = CodPessoa;

                    using (SqlDataReader reader = cmdSql.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Ret = new NfEntrada();
                            reader.Read();
                            Ret.Pessoa = reader.GetString(0);
                            Ret.Estado = reader.GetString(1);
                            // estado_id is read as an int and stored as text in CodigoUf.
                            Ret.CodigoUf = reader.GetInt32(2).ToString();
                            // cpfcnpj and ie map NULL to an empty string, while the name and state
                            // at 0 and 1 must be non-null.
                            Ret.cpfCnpj = !reader.IsDBNull(3) ? reader.GetString(3) : "";
                            Ret.IE = !reader.IsDBNull(4) ? reader.GetString(4) : "";
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return Ret;
        }
        /// <summary>
        /// Looks for an existing note by supplier, model, series, subseries and number, so it can
        /// detect a duplicate before an insert. Returns null when none exists, otherwise a model
        /// with only nf_entrada_id, taken from the first match.
        /// </summary>
        public NfEntrada LocalizarNota(int CodFornecedor, string Modelo, string Serie, string SubSerie, string NumNota)
        {
            NfEntrada Ret = null;
            // All five values must match exactly; an empty subserie only matches rows stored with
            // an empty subserie, not rows where the column is NULL, since NULL never equals
            // anything in SQL.
            string SQL_PESSOA = " SELECT nf_entrada_id FROM nf_entrada " +
                "     WHERE fornecedor_id = @fornecedor_id " +
                "     AND modelo = @modelo " +
                "                       AND serie =  @serie " +
                "                        AND subserie =   @subserie " +
                "                 AND numero_nota =  @numero_nota   "
                ;
            try
            {
                using (SqlCommand cmdSql = _connection.CreateCommand())
                {
                    cmdSql.CommandType = System.Data.CommandType.Text;
                    cmdSql.CommandText = SQL_PESSOA;
                    cmdSql.Parameters.Add("@fornecedor_id", SqlDbType.Int).Value = CodFornecedor;
                    cmdSql.Parameters.Add("@modelo", SqlDbType.NVarChar).Value = Modelo;
                    cmdSql.Parameters.Add("@serie", SqlDbType.NVarChar).Value = Serie;
                    cmdSql.Parameters.Add("@subserie", SqlDbType.NVarChar).Value = SubSerie;
                    // The note number is sent as NVarChar; SQL Server converts it to compare with
                    // numero_nota, so text that is not a number makes the query fail instead of
                    // returning null.
                    cmdSql.Parameters.Add("@numero_nota", SqlDbType.NVarChar).Value = NumNota;

                    using (SqlDataReader reader = cmdSql.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Ret = new NfEntrada();
                            reader.Read();
                            // If several notes match, the first row returned decides the id; the
                            // query has no ORDER BY, so which one comes first is not fixed.
                            Ret.nf_entrada_id = reader.GetInt32(0);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return Ret;
        }
        /// <summary>
        /// Finds a note by chavenfe across all companies, unlike LocalizarRegistroChave which also
        /// filters on empresaid. Returns null when none exists, otherwise the id and the stored
        /// valor_nf of the first match.
        /// </summary>
        public NfEntrada LocalizarNotaChave(string ChaveNfe)
        {
            NfEntrada Ret = null;
            // No join is used, so a note is found even if its supplier has no address or document
            // rows.
            string SQL_PESSOA = " SELECT nf_entrada_id, valor_nf FROM nf_entrada " +
                "     WHERE chavenfe = @chavenfe " +
            "   ";
            try
            {
                using (SqlCommand cmdSql = _connection.CreateCommand())
                {
                    cmdSql.CommandType = System.Data.CommandType.Text;
                    cmdSql.CommandText = SQL_PESSOA;
                    cmdSql.Parameters.Add("@chavenfe", SqlDbType.NVarChar).Value = ChaveNfe;

                    using (SqlDataReader reader = cmdSql.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            Ret = new NfEntrada();
                            reader.Read();
                            Ret.nf_entrada_id = reader.GetInt32(0);
                            // valor_nf is read without a NULL check, so a matching row with a NULL
                            // total throws SqlNullValueException.
                            Ret.valor_nf = reader.GetDecimal(1);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return Ret;
        }
        /// <summary>
        /// Runs any SQL text given by the caller and returns all rows as a DataTable. It attaches
        /// no transaction, and SqlDataAdapter.Fill opens the connection if it is closed and closes
        /// it again afterwards, but leaves an already open connection open.
        /// </summary>
        public DataTable getDataTable(string sqlConsulta)
        {
            using (SqlCommand cmdGetTableFlying = _connection.CreateCommand())
            {
                cmdGetTableFlying.CommandType = System.Data.CommandType.Text;
                cmdGetTableFlying.CommandText = sqlConsulta;

                try
                {
                    // The adapter is not disposed here; only the command is disposed by the using
                    // block.
                    SqlDataAdapter dt = new SqlDataAdapter(cmdGetTableFlying);
                    DataTable tabela = new DataTable();
                    // Fill reads every row into memory before returning, unlike the iterator
                    // methods below, which read one row at a time.
                    dt.Fill(tabela);
                    return tabela;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        // QUERIES 

        public IEnumerable<NfEntrada> ListarNotasId(string cWHERE)
        {
            // Returns the ids of notes matched by the caller's filter, as models with only
            // nf_entrada_id. Because this is an iterator, the query runs on the first MoveNext,
            // not when the method is called.
            string cSQL = "SELECT nf_entrada_id from nf_entrada (nolock) ";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // An empty filter returns every note id without an ORDER BY, so the order is
                // whatever the server produces; only a non-empty filter adds ordering by
                // data_entrada.
                if (cWHERE == "")
                {
                    command.CommandText = cSQL;
                }
                else
                {
                    // cWHERE is pasted directly after the table, so it must start with its own
                    // keyword and leading space; for example " WHERE empresaid = 1" gives "...
                    // from nf_entrada (nolock)  WHERE empresaid = 1 order by data_entrada". A null
                    // cWHERE is not equal to "" and so also gets the ORDER BY with no filter.
                    command.CommandText = cSQL + cWHERE + " order by data_entrada";
                }
                // The reader stays open across every yield; without MARS enabled on the
                // connection, SqlClient refuses any other command on the same connection until
                // enumeration finishes or the enumerator is disposed.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            nf_entrada_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                        };
                        // Stopping enumeration early, for example with First(), disposes the
                        // enumerator, which closes the reader and the command through the using
                        // blocks.
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Runs the caller's full SQL text and yields one model per row with only nf_entrada_id,
        /// taken from the first column; a NULL in that column becomes 0.
        /// </summary>
        public IEnumerable<NfEntrada> NotasNaoConsilidadas(string cSQL)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // The whole statement comes from the caller; only the first column is read, so its
                // result must put the note id first.
                command.CommandText = cSQL;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            nf_entrada_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps each row of the caller's query into a note model for a note listing: date, number,
        /// supplier name, total, ICMS base and amount, operation name, document type name, IPI,
        /// freight, ICMS ST and expenses, in that column order from 0 to 11.
        /// </summary>
        public IEnumerable<NfEntrada> RelVendasNotasFiscais(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULL values become null for the date, 0 for numbers and amounts, and ""
                        // for text, so a report row never carries a NULL amount.
                        var r = new NfEntrada()
                        {
                            data_entrada = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            numero_nota = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            Pessoa = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            valor_nf = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            nome_natureza = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                            nome_tipo_documento_fiscal = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            valor_ipi = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_frete = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_icms_st = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_despesas = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Yields pairs of payment form name (column 0) and amount (column 1) from the caller's
        /// query, with NULL mapped to "" and 0.
        /// </summary>
        public IEnumerable<NfEntrada> RelCompraFormaPagamento(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            nome_forma_pagamento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_nf = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the same two-column shape as RelCompraFormaPagamento and stores the first text
        /// column in nome_forma_pagamento, so the caller's query must put its grouping name first
        /// and the amount second.
        /// </summary>
        public IEnumerable<NfEntrada> RelCompraForncedor(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            nome_forma_pagamento = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_nf = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Like RelCompraFormaPagamento with a leading date column: column 0 is the date, 1 the
        /// payment form name and 2 the amount.
        /// </summary>
        public IEnumerable<NfEntrada> RelCompraFormaPagamentoData(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            data_entrada = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            nome_forma_pagamento = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            valor_nf = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps 35 columns of the caller's item query into NfEntradaItens, from the note id at 0 to
        /// produto_id at 34; the query must return them in exactly this order and with matching SQL
        /// types, or Get calls throw InvalidCastException.
        /// </summary>
        public IEnumerable<NfEntradaItens> RelComprasProdutosAnalitico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // NULLs become 0 or "", except marcacao_preco, which becomes "N", and
                        // data_entrada, which becomes null.
                        NfEntradaItens r = new NfEntradaItens()
                        {
                            nf_entrada_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            data_entrada = reader.IsDBNull(1) ? (DateTime?)null : reader.GetDateTime(1),
                            ean_principal = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            nome_produto = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            sigla = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            quantidade = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            quantidade_embalagem = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            preco_custo_fornecedor = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            preco_venda_atual = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            preco_venda_sugerido = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_total = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            preco_custo_liquido = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            preco_custo_final = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            preco_custo_descontado = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            margem_padrao = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            margem_lucro = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            markup = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            percentual_frete = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            percentual_ipi = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            percentual_mva = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            percentual_despesas = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            percentual_desconto = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0,
                            aliquota_icms_credito = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0,
                            marcacao_preco = !reader.IsDBNull(23) ? reader.GetString(23) : "N",
                            cst = !reader.IsDBNull(24) ? reader.GetString(24) : "",
                            despesa_operacional = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0,
                            imposto_federal = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0,
                            valor_frete = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0,
                            valor_ipi = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0,
                            valor_despesas = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0,
                            valor_desconto = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0,
                            valor_icms_st = !reader.IsDBNull(31) ? reader.GetDecimal(31) : 0,
                            aliquota_icms_debito = !reader.IsDBNull(32) ? reader.GetDecimal(32) : 0,
                            cfop = !reader.IsDBNull(33) ? reader.GetString(33) : "",
                            produto_id = !reader.IsDBNull(34) ? reader.GetInt32(34) : 0,

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps the caller's ICMS reversal query into items: date, number, series, EAN, product
        /// name, credit rate, reversed rate, reversed amount and debit rate, at columns 0 to 8.
        /// </summary>
        public IEnumerable<NfEntradaItens> RelComprasProdutosEstornoICMS(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntradaItens r = new NfEntradaItens()
                        {
                            data_entrada = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            numero_nota = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            serie = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            ean_principal = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            nome_produto = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            aliquota_icms_credito = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            aliquota_icms_estornado = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_icms_estornado = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            aliquota_icms_debito = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps each row of the caller's query into RelVendasProduto: product id, name, quantity,
        /// average value, supplier cost and total at columns 0 to 5.
        /// </summary>
        public IEnumerable<RelVendasProduto> RelComprasProdutosSintetico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        RelVendasProduto r = new RelVendasProduto()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            nome_produto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_media = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            custo_fornecedor = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            total = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Same mapping as RelComprasProdutosSintetico plus the supplier name at column 6, so the
        /// caller's query must add that column last.
        /// </summary>
        public IEnumerable<RelVendasProduto> RelComprasProdutosSinteticoQbFornecedor(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        RelVendasProduto r = new RelVendasProduto()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            nome_produto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_media = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            custo_fornecedor = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            total = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            nomeFornecedor = !reader.IsDBNull(6) ? reader.GetString(6) : "",
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps rows grouped by CST: the CST text at column 0, then total, ICMS base, ICMS amount,
        /// COFINS base, COFINS amount and PIS amount at 1 to 6.
        /// </summary>
        public IEnumerable<NfEntrada> RelComprasCst(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            cst = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_nf = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_icms = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_cofins = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_cofins = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_pis = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Like RelComprasCst with CFOP at column 1 and the rate at column 2 inserted after the
        /// CST, moving the amounts to 3 to 8.
        /// </summary>
        public IEnumerable<NfEntrada> RelComprasCstCfopAliquota(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            cst = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cfop = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            aliquota = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_nf = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            base_cofins = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_cofins = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_pis = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Like RelComprasCst with the CFOP at column 0 in place of the CST; the six amounts keep
        /// the same order at 1 to 6.
        /// </summary>
        public IEnumerable<NfEntrada> RelComprasCfop(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntrada r = new NfEntrada()
                        {
                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_nf = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_icms = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_cofins = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_cofins = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_pis = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps rows with product name, group id, group name, total, cost, percentage and quantity
        /// at columns 0 to 6 into RelVendasProduto.
        /// </summary>
        public IEnumerable<RelVendasProduto> RelComprasProdutoAgrupamentoSemFilro(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        RelVendasProduto r = new RelVendasProduto()
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            grupo_id = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            nome_grupo = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            total = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_custo = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            percentual = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            quantidade = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps product name at 0 and a subgroup name at 1, then total, cost, percentage and
        /// quantity at 2 to 5; unlike RelComprasProdutoAgrupamentoSemFilro there is no id column.
        /// </summary>
        public IEnumerable<RelVendasProduto> RelVendasProdutoAgrupamentoGrupo(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        RelVendasProduto r = new RelVendasProduto()
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_subgrupo = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            total = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_custo = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            percentual = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            quantidade = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Same column layout as RelVendasProdutoAgrupamentoGrupo, but column 1 is stored in
        /// nome_categoria instead of nome_subgrupo.
        /// </summary>
        public IEnumerable<RelVendasProduto> RelVendasProdutoAgrupamentoSubGrupo(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        RelVendasProduto r = new RelVendasProduto()
                        {
                            nome_produto = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_categoria = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            total = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_custo = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            percentual = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            quantidade = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps the caller's PIS/COFINS query into items: type name and CST at 0 and 1, then base,
        /// rate and amount for PIS at 2 to 4 and for COFINS at 5 to 7.
        /// </summary>
        public IEnumerable<NfEntradaItens> CompraPisCofins(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntradaItens r = new NfEntradaItens()
                        {
                            nome_tipo_pis_cofins = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cst_pis_cofins = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            base_pis = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            aliquota_pis = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            base_cofins = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            aliquota_cofins = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_cofins = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps rows for a price relabelling list: note number, EAN, product name, suggested sale
        /// price and section name at columns 0 to 4.
        /// </summary>
        public IEnumerable<NfEntradaItens> RelaRemarcacao(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        NfEntradaItens r = new NfEntradaItens()
                        {
                            numero_nota = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            ean_principal = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            nome_produto = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            preco_venda_sugerido = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            nome_secao = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                        };
                        yield return r;
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Maps the caller's header query for the note mirror: number and supplier name at 0 and 1,
        /// ten amounts at 2 to 11, and the issue and entry dates at 12 and 13.
        /// </summary>
        public IEnumerable<NfEntrada> Cabecalho(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The dates are read from the last two columns, not next to the number, so
                        // the caller's SELECT must end with data_emissao and then data_entrada.
                        var r = new NfEntrada()
                        {
                            numero_nota = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            Pessoa = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            data_emissao = reader.IsDBNull(12) ? (DateTime?)null : reader.GetDateTime(12),
                            data_entrada = reader.IsDBNull(13) ? (DateTime?)null : reader.GetDateTime(13),
                            base_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_icms = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            base_icms_st = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms_st = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_frete = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_despesas = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_produtos = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            valor_nf = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_desconto = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            valor_ipi = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,




                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps the caller's item query for the short mirror: EAN, name, unit sigla, quantity,
        /// package quantity, supplier cost, current and suggested sale price, total, net and final
        /// cost at 0 to 10, and the supplier reference text at 11.
        /// </summary>
        public IEnumerable<NfEntradaItens> Itens_Espelho_sintetico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new NfEntradaItens()
                        {
                            ean_principal = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_produto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            sigla = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            quantidade_embalagem = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            preco_custo_fornecedor = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            preco_venda_atual = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            preco_venda_sugerido = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_total = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            preco_custo_liquido = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            preco_custo_final = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            ref_fornecedor = !reader.IsDBNull(11) ? reader.GetString(11) : "",

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps the caller's item query for the detailed mirror into EspenhoNFItens, using the same
        /// layout as RelComprasProdutosAnalitico shifted down by two: it has no note id or date at
        /// the start and no produto_id at the end, so cfop is at column 31.
        /// </summary>
        public IEnumerable<EspenhoNFItens> Itens_Espelho_analitico(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new EspenhoNFItens()
                        {
                            ean_principal = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            nome_produto = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            sigla = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            quantidade = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            quantidade_embalagem = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            preco_custo_fornecedor = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            preco_venda_atual = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            preco_venda_sugerido = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                            valor_total = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            preco_custo_liquido = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            preco_custo_final = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,
                            preco_custo_descontado = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0,
                            margem_padrao = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0,
                            margem_lucro = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0,
                            markup = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0,
                            percentual_frete = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0,
                            percentual_ipi = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0,
                            percentual_mva = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0,
                            percentual_despesas = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0,
                            percentual_desconto = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0,
                            aliquota_icms_credito = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0,
                            marcacao_preco = !reader.IsDBNull(21) ? reader.GetString(21) : "N",
                            cst = !reader.IsDBNull(22) ? reader.GetString(22) : "",
                            despesa_operacional = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0,
                            imposto_federal = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0,
                            valor_frete = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0,
                            valor_ipi = !reader.IsDBNull(26) ? reader.GetDecimal(26) : 0,
                            valor_despesas = !reader.IsDBNull(27) ? reader.GetDecimal(27) : 0,
                            valor_desconto = !reader.IsDBNull(28) ? reader.GetDecimal(28) : 0,
                            valor_icms_st = !reader.IsDBNull(29) ? reader.GetDecimal(29) : 0,
                            aliquota_icms_debito = !reader.IsDBNull(30) ? reader.GetDecimal(30) : 0,
                            cfop = !reader.IsDBNull(31) ? reader.GetString(31) : "",


                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps the caller's ICMS ledger query grouped by CFOP: CFOP, total, ICMS base, rate and
        /// ICMS amount at columns 0 to 4.
        /// </summary>
        public IEnumerable<LivroApuracaoIcmsEntrada> RelLivroApuracaoIcms(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                // From this method on, most commands take their timeout from
                // ConfiguracaoSistema.timeout_consulta; the earlier report methods keep the
                // SqlCommand default of 30 seconds.
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LivroApuracaoIcmsEntrada r = new LivroApuracaoIcmsEntrada()
                        {
                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_calc_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            aliquota = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Like RelLivroApuracaoIcms with the CST added at column 1, moving the amounts to 2 to 5.
        /// </summary>
        public IEnumerable<LivroApuracaoIcmsEntrada> RelLivroApuracaoIcmsCfopCst(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LivroApuracaoIcmsEntrada r = new LivroApuracaoIcmsEntrada()
                        {
                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cst = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            total = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            base_calc_icms = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            aliquota = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_icms = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Like RelLivroApuracaoIcms with the CST at column 0 in place of the CFOP.
        /// </summary>
        public IEnumerable<LivroApuracaoIcmsEntrada> RelLivroApuracaoIcmsCst(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LivroApuracaoIcmsEntrada r = new LivroApuracaoIcmsEntrada()
                        {
                            cst = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_calc_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            aliquota = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps one ledger line per row: entry date, number, UF, model, series, supplier,
        /// accounting value, CFOP, ICMS base, rate and ICMS amount at columns 0 to 10.
        /// </summary>
        public IEnumerable<LivroEntradaIcms> RelLivroEntradaIcms(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LivroEntradaIcms r = new LivroEntradaIcms()
                        {
                            data_entrada = reader.IsDBNull(0) ? (DateTime?)null : reader.GetDateTime(0),
                            numero_nota = !reader.IsDBNull(1) ? reader.GetInt32(1) : 0,
                            uf = !reader.IsDBNull(2) ? reader.GetString(2) : "",
                            modelo = !reader.IsDBNull(3) ? reader.GetString(3) : "",
                            serie = !reader.IsDBNull(4) ? reader.GetString(4) : "",
                            fornecedor = !reader.IsDBNull(5) ? reader.GetString(5) : "",
                            valor_contabil = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            cfop = !reader.IsDBNull(7) ? reader.GetString(7) : "",
                            base_calc_icms = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0,
                            aliquota = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0,
                            valor_icms = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0,


                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps entry ledger totals per CFOP into LivroSaidaIcmsCfop: accounting value, ICMS base,
        /// ICMS amount and the two exempt/other amounts at columns 1 to 5.
        /// </summary>
        public IEnumerable<LivroSaidaIcmsCfop> RelLivroEntradaIcmsCfop(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LivroSaidaIcmsCfop r = new LivroSaidaIcmsCfop()
                        {
                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            valor_contabil = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_calc_icms = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            valor_icms = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_isentas_nao_tributadas = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_isentas_outras = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Same as RelLivroEntradaIcmsCfop with the UF at column 0, shifting the CFOP to 1 and the
        /// amounts to 2 to 6.
        /// </summary>
        public IEnumerable<LivroSaidaIcmsCfopUf> RelLivroEntradaIcmsUf(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        LivroSaidaIcmsCfopUf r = new LivroSaidaIcmsCfopUf()
                        {
                            uf = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            cfop = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            valor_contabil = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            base_calc_icms = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_icms = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            valor_isentas_nao_tributadas = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            valor_isentas_outras = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps rows per CST at column 0 with the total at 1, then PIS base, rate and amount at 2
        /// to 4 and COFINS base, rate and amount at 5 to 7.
        /// </summary>
        public IEnumerable<ApuracaoPisCofinsEntrada> ApuracaoPisCofinsEntrada(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ApuracaoPisCofinsEntrada r = new ApuracaoPisCofinsEntrada()
                        {
                            cst = !reader.IsDBNull(0) ? reader.GetString(0) : "",
                            total = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0,
                            base_pis = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            aliquota_pis = !reader.IsDBNull(3) ? reader.GetDecimal(3) : 0,
                            valor_pis = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0,
                            base_cofins = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0,
                            aliquota_cofins = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0,
                            valor_cofins = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0,
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Yields one Produto per row with only produto_id from column 0; the condition that picks
        /// the products lives entirely in the caller's SQL.
        /// </summary>
        public IEnumerable<Produto> ListaProdutoPrecoVendaDiferentePvSugurido(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new Produto()
                        {
                            produto_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Loads the cost data of the most recent entry, by highest nf_entrada_id, that contains
        /// the product, has status 'F' and a natureza_operacao_id other than 5. Returns null when
        /// the product has no such entry.
        /// </summary>
        public ProdutoCusto LocalizarDadosCusto(int IdProduto, int teste)
        {
            // custo_fornecedor1 is the supplier cost per unit of the package: for example,
            // preco_custo_fornecedor 120 and quantidade_embalagem 12 give 10. With SqlClient's
            // default settings a quantidade_embalagem of 0 on the chosen row raises a
            // divide-by-zero error and fails the whole query, while a NULL gives NULL, which is
            // read as 0.
            string sSql = "SELECT  TOP 1 E.data_emissao , I.quantidade_embalagem  , I.quantidade , E.nf_entrada_id ,  I.preco_custo_fornecedor / I.quantidade_embalagem   AS custo_fornecedor1,  I.preco_custo_descontado AS custo_fornecedor2 , I.percentual_desconto AS desconto ,  I.aliquota_icms_credito , I.percentual_frete , I.percentual_ipi , I.percentual_despesas , " +
                            " I.percentual_seguro , i.valor_antecipacao_parcial , I.valor_icms_st , I.valor_bonificacao , " +
                            " I.preco_custo_liquido , I.preco_custo_final , I.margem_lucro , I.markup , I.percentual_mva , " +
                            " I.reducao_base_caulculo , i.aliquota_icms_st_credito , I.aliquota_icms_st_debito , I.valor_icms_st , " +
                            " I.percentual_despesa_financeira , I.margem_lucro2 , I.produto_id FROM  nf_entrada E (NOLOCK) " +
                            " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                            " WHERE E.natureza_operacao_id not in (5) and E.status_nf_entrada = 'F' AND " +
                            " I.produto_id = @produto_id " +
                            " ORDER BY E.nf_entrada_id DESC ";
            ProdutoCusto OlocalizarCusto = null;
            try
            {
                using (SqlCommand cmdLocalizar = _connection.CreateCommand())
                {
                    cmdLocalizar.CommandType = System.Data.CommandType.Text;
                    // Uses the configured query timeout, since the query scans entry items for the
                    // product without a date limit.
                    cmdLocalizar.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                    cmdLocalizar.CommandText = sSql;
                    cmdLocalizar.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    using (SqlDataReader reader = cmdLocalizar.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            OlocalizarCusto = new ProdutoCusto();
                            reader.Read();
                            // The columns are read by position, so this list must follow the
                            // SELECT order above exactly.
                            OlocalizarCusto.data_compra = ((!reader.IsDBNull(0)) ? reader.GetDateTime(0) : (DateTime?)null);
                            OlocalizarCusto.qte_emb = !reader.IsDBNull(1) ? reader.GetDecimal(1) : 0;
                            OlocalizarCusto.quantidade = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0;
                            OlocalizarCusto.nf_entrada_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0;
                            // Column 5, preco_custo_descontado, goes to custo_fornecedor2, next to
                            // the per-unit cost at 4, which lets the caller compare the two.
                            OlocalizarCusto.custo_fornecedor1 = !reader.IsDBNull(4) ? reader.GetDecimal(4) : 0;
                            OlocalizarCusto.custo_fornecedor2 = !reader.IsDBNull(5) ? reader.GetDecimal(5) : 0;
                            OlocalizarCusto.desconto = !reader.IsDBNull(6) ? reader.GetDecimal(6) : 0;
                            OlocalizarCusto.icms_credito = !reader.IsDBNull(7) ? reader.GetDecimal(7) : 0;
                            // Columns 8 to 11 hold percentages (percentual_frete, percentual_ipi,
                            // percentual_despesas, percentual_seguro) but are stored in the
                            // valor_* properties of ProdutoCusto, so these properties hold rates
                            // here, not amounts.
                            OlocalizarCusto.valor_frete = !reader.IsDBNull(8) ? reader.GetDecimal(8) : 0;
                            OlocalizarCusto.valor_ipi = !reader.IsDBNull(9) ? reader.GetDecimal(9) : 0;
                            OlocalizarCusto.valor_despesas = !reader.IsDBNull(10) ? reader.GetDecimal(10) : 0;
                            OlocalizarCusto.valor_seguro = !reader.IsDBNull(11) ? reader.GetDecimal(11) : 0;
                            OlocalizarCusto.valor_antecipacaoparcial = !reader.IsDBNull(12) ? reader.GetDecimal(12) : 0;
                            OlocalizarCusto.valor_st = !reader.IsDBNull(13) ? reader.GetDecimal(13) : 0;
                            OlocalizarCusto.valor_bonificacao = !reader.IsDBNull(14) ? reader.GetDecimal(14) : 0;
                            OlocalizarCusto.custo_liquido = !reader.IsDBNull(15) ? reader.GetDecimal(15) : 0;
                            OlocalizarCusto.custo_final = !reader.IsDBNull(16) ? reader.GetDecimal(16) : 0;
                            OlocalizarCusto.margem_lucro1 = !reader.IsDBNull(17) ? reader.GetDecimal(17) : 0;
                            OlocalizarCusto.markup = !reader.IsDBNull(18) ? reader.GetDecimal(18) : 0;
                            OlocalizarCusto.mva = !reader.IsDBNull(19) ? reader.GetDecimal(19) : 0;
                            OlocalizarCusto.reducao_base_calculo = !reader.IsDBNull(20) ? reader.GetDecimal(20) : 0;
                            // Columns 21 and 22 are the ST credit and debit rates, stored in
                            // Icms_Credito_Mva and Icms_Debito_Mva.
                            OlocalizarCusto.Icms_Credito_Mva = !reader.IsDBNull(21) ? reader.GetDecimal(21) : 0;
                            OlocalizarCusto.Icms_Debito_Mva = !reader.IsDBNull(22) ? reader.GetDecimal(22) : 0;
                            // valor_icms_st is selected twice, at 13 and 23, so valor_st and
                            // Valor_St_Mva always receive the same value.
                            OlocalizarCusto.Valor_St_Mva = !reader.IsDBNull(23) ? reader.GetDecimal(23) : 0;
                            OlocalizarCusto.despesa_financeira = !reader.IsDBNull(24) ? reader.GetDecimal(24) : 0;
                            OlocalizarCusto.margem_lucro2 = !reader.IsDBNull(25) ? reader.GetDecimal(25) : 0;
                            OlocalizarCusto.produto_id = !reader.IsDBNull(26) ? reader.GetInt32(26) : 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return OlocalizarCusto;
        }
        /// <summary>
        /// Returns the suggested sale price from the latest entry, by highest nf_entrada_id, that
        /// has status 'F', contains the product and has data_entrada in the given range. Returns
        /// null when none matches and a cost object with preco_venda 0 when the price is NULL.
        /// </summary>
        public ProdutoCusto LocalizarDadosCustoPrecoVendaSugerido(int IdProduto, string data_inicial, string data_final)
        {
            // BETWEEN includes both ends; if data_final carries no time part, entries later on
            // that final day fall outside the range.
            string sSql = "SELECT  TOP 1 I.preco_venda_sugerido  FROM  nf_entrada E (NOLOCK) " +
                             " INNER JOIN nf_entrada_itens I(NOLOCK) ON(I.nf_entrada_id = E.nf_entrada_id) " +
                             " WHERE E.status_nf_entrada = 'F' AND " +
                             " I.produto_id = @produto_id AND " +
                             " E.data_entrada between @data_inicial and @data_final " +
                             " ORDER BY E.nf_entrada_id DESC ";
            ProdutoCusto OlocalizarCusto = null;
            try
            {
                using (SqlCommand cmdLocalizar = _connection.CreateCommand())
                {
                    cmdLocalizar.CommandType = System.Data.CommandType.Text;
                    cmdLocalizar.CommandText = sSql;
                    cmdLocalizar.Parameters.Add("@produto_id", System.Data.SqlDbType.Int).Value = IdProduto;
                    // The dates are sent as text and SQL Server converts them using the session's
                    // language and date format settings, so the caller must pass a form the server
                    // reads unambiguously.
                    cmdLocalizar.Parameters.Add("@data_inicial", System.Data.SqlDbType.NVarChar).Value = data_inicial;
                    cmdLocalizar.Parameters.Add("@data_final", System.Data.SqlDbType.NVarChar).Value = data_final;
                    using (SqlDataReader reader = cmdLocalizar.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            OlocalizarCusto = new ProdutoCusto();
                            reader.Read();
                            OlocalizarCusto.preco_venda = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return OlocalizarCusto;
        }
        /// <summary>
        /// Yields the CFOP text from column 0 of each row of the caller's query, one item model per
        /// row, with NULL mapped to "".
        /// </summary>
        public IEnumerable<NfEntradaItens> ValidaCfop(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new NfEntradaItens()
                        {
                            cfop = !reader.IsDBNull(0) ? reader.GetString(0) : "",

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Yields models with only fornecedor_id, from column 0 of the caller's query, with NULL
        /// mapped to 0.
        /// </summary>
        public IEnumerable<NfEntrada> RemoverCreditosPISCofinsPessoaFisical(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new NfEntrada()
                        {
                            fornecedor_id = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Lists each distinct pair of entry date and product for the company's entries with status
        /// 'F' whose data_entrada falls in the given range, ordered by product id. It only reads;
        /// nothing is updated here.
        /// </summary>
        public IEnumerable<NfEntrada> AtualizaDataAlteracaoProduto(string IdEmpresa, string DataInicial, string DataFinal)
        {
            // GROUP BY on both columns removes duplicates, so a product bought twice on the same
            // date appears once, while purchases on two dates appear twice.
            string Sql = " SELECT  E.data_entrada , I.produto_id " +
                    " FROM nf_entrada E(NOLOCK) " +
                    " INNER JOIN nf_entrada_itens I (NOLOCK)ON(I.nf_entrada_id = E.nf_entrada_id) " +
                    " WHERE E.empresaid = @empresaid AND E.status_nf_entrada = 'F' " +
                    " AND E.data_entrada BETWEEN @data_inicial AND @data_final GROUP BY E.data_entrada, I.produto_id " +
                    " ORDER BY I.produto_id ";
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = Sql;
                // The company id and dates are all passed as NVarChar; SQL Server converts them to
                // the column types, so invalid text fails the query when enumeration starts.
                command.Parameters.Add("@empresaid", SqlDbType.NVarChar).Value = IdEmpresa;
                command.Parameters.Add("@data_inicial", SqlDbType.NVarChar).Value = DataInicial;
                command.Parameters.Add("@data_final", SqlDbType.NVarChar).Value = DataFinal;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // GetDateTime and GetInt32 are used without NULL checks, so any NULL
                        // data_entrada or produto_id in the result throws during enumeration.
                        var r = new NfEntrada()
                        {
                            data_entrada = reader.GetDateTime(0),
                            produto_id = reader.GetInt32(1)
                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Maps rows of the caller's query into notes with number, series, total and id at columns
        /// 0 to 3, so the caller can list notes whose header total differs from what its items add
        /// up to.
        /// </summary>
        public IEnumerable<NfEntrada> CompararNfEntradaNfEntradaItens(string Sql)
        {
            using (SqlCommand command = _connection.CreateCommand())
            {
                command.CommandType = System.Data.CommandType.Text;
                command.CommandTimeout = ConfiguracaoSistema.timeout_consulta;
                command.CommandText = Sql;
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var r = new NfEntrada()
                        {
                            numero_nota = !reader.IsDBNull(0) ? reader.GetInt32(0) : 0,
                            serie = !reader.IsDBNull(1) ? reader.GetString(1) : "",
                            valor_nf = !reader.IsDBNull(2) ? reader.GetDecimal(2) : 0,
                            nf_entrada_id = !reader.IsDBNull(3) ? reader.GetInt32(3) : 0,

                        };
                        yield return r;
                    }
                }
            }
        }
        /// <summary>
        /// Adds up the item totals of one note on a new connection of its own, so it can be called
        /// without an instance and outside the caller's transaction. Returns 0 when the note has no
        /// items or every item total is NULL.
        /// </summary>
        public static decimal RetornaValorNfItens(int IdNfEntrada)
        {
            // Each item contributes quantity times supplier cost plus ICMS ST minus discount plus
            // IPI, freight, expenses, insurance and FCP ST, rounded to 2 places before summing.
            // For example, 3 × 10 + 2 − 1 + 0.5 + 1.25 + 0 + 0 + 0.333 = 33.083, which becomes
            // 33.08. An item with any of these columns NULL yields NULL and is left out of the
            // SUM.
            string QUERY = "SELECT  Sum(ROUND(((quantidade * preco_custo_fornecedor) " +
                      "  + valor_icms_st - valor_desconto) " +
                      " +   valor_ipi + valor_frete + valor_despesas + valor_seguro + VALOR_FCP_ST, 2)) " +
                      " FROM nf_entrada_itens (NOLOCK) " +
                      " WHERE nf_entrada_id = @nf_entrada_id ";
            decimal RETORNO;
            RETORNO = 0;
            try
            {
                // The connection comes from DB.ConexaoSql and is disposed at the end of the block;
                // because it is separate from the caller's connection, the NOLOCK hint is what
                // lets it see item rows that another transaction has not committed yet.
                using (SqlConnection con = new DB.ConexaoSql().Open())
                {
                    using (SqlCommand cmdRetorna = con.CreateCommand())
                    {
                        cmdRetorna.CommandType = CommandType.Text;
                        cmdRetorna.CommandText = QUERY;
                        cmdRetorna.Parameters.Add("@nf_entrada_id", SqlDbType.Int).Value = IdNfEntrada;
                        using (SqlDataReader reader = cmdRetorna.ExecuteReader())
                        {
                            // An aggregate query always returns one row, so HasRows is true even
                            // for a note with no items; the NULL check below then turns the empty
                            // SUM into 0.
                            if (reader.HasRows)
                            {
                                reader.Read();
                                // SUM over ROUND of decimal columns comes back as a decimal, which
                                // GetDecimal reads directly.
                                RETORNO = !reader.IsDBNull(0) ? reader.GetDecimal(0) : 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            // The total is rounded per item, so it can differ by a few cents from a total rounded
            // once over the whole note.
            return RETORNO;
        }
    }
}
