/*
 * Reads and writes outgoing invoice headers in nf_saida and their XML row in nf_saida_xml. On
 * delete it also removes their items, their payments and the return invoices generated from them.
 * Insert and update build their column lists from the static Colunas array and read each value by
 * reflection from the NfSaida property of the same name. Most queries go through the private
 * wrappers around ComandoSql, which take parameters as alternating name and value arguments;
 * passing a transaction makes a call part of the caller's unit of work. The two static methods
 * open their own connection instead of using _connection.
 */
using POJOS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace DAO
{
    /// <summary>
    /// Outgoing invoice header (table nf_saida). The connection is shared and must already be open.
    /// Report methods run the SQL the caller builds and fill the POJO through ComandoSql.Lista.
    /// </summary>
    public class NfSaidaDAO
    {
        /// <summary>
        /// Set only by the constructor that takes a connection; the parameterless constructor
        /// leaves it null, and every instance query passes it to ComandoSql as it is.
        /// </summary>
        SqlConnection _connection;

        // Stored columns written by InserirRegistro/AtualizarRegistro (the POJO property of the same name).
        static readonly string[] Colunas = {
            "empresa_id", "natureza_operacao_id", "data_emissao", "data_saida", "pessoa_id", "chavenfe", "numero_nota", "serie", "subserie",
            "valor_produtos", "valor_frete", "valor_ipi", "valor_despesas", "valor_seguro", "valor_desconto", "valor_icms", "valor_icms_st",
            "valor_iss", "valor_pis", "valor_cofins", "valor_diferenca", "valor_nf", "base_icms", "base_icms_st", "base_pis", "base_cofins",
            "observacao", "status_nf_saida", "nf_importada", "modelo", "status_sefaz", "recibo_sefaz", "protocolo_sefaz", "tpEmis", "finNFe",
            "indFinal", "indPres", "xJust", "dhCont", "data_cadastro", "data_ultima_alteracao", "usuario_cadastro_id", "usuario_alteracao_id",
            "ipi_naoincluso_baseicms", "frete_naoincluso_baseicms", "despesa_naoincluso_baseicms", "seguro_naoincluso_baseicms",
            "valor_frete_digitado", "valor_despesas_digitado", "valor_seguro_digitado", "valor_desconto_digitado", "tipo_frete",
            "FCPUFDest", "ICMSUFDest", "ICMSUFRemet", "terminal_id", "cpfcnpj", "vendedor_id", "rota_id", "orcamento_id", "pre_venda_id",
            "tipo_venda_id", "xml_cancelamento", "modelo_importado", "lista_notas_importada", "valor_fcp_st",
            "substituicao_tributacao_nao_incluso_nf", "frete_naoincluso_nf", "despesa_naoincluso_nf", "seguro_naoincluso_nf",
            "descontar_icms_desonerado", "nota_devolvida", "valor_fcp", "clube_desconto_transacao_id", "clube_desconto_sincronizado",
            "clube_desconto_client_id" };

        // Header read without the XML payloads, with the person's name and the operation's name and type.
        static readonly string sCamposPadrao = string.Join(", ", Colunas.Where(c => !c.StartsWith("xml_")).Select(c => "NS." + c)) +
            ", NS.nf_saida_id, P.nome_pessoa AS Pessoa, N.nome_natureza, N.tipo AS Tipo ";
        /// <summary>
        /// The LEFT JOINs keep invoices whose person or operation row is missing, with Pessoa and
        /// nome_natureza null. sCamposPadrao must stay declared after Colunas, because static
        /// initialisers run in text order and an earlier position would read Colunas as null.
        /// </summary>
        static readonly string sFromPadrao = " FROM nf_saida NS (NOLOCK) " +
            " LEFT JOIN pessoa P (NOLOCK) ON (P.pessoa_id = NS.pessoa_id) " +
            " LEFT JOIN natureza_operacao N (NOLOCK) ON (N.natureza_operacao_id = NS.natureza_operacao_id) ";
        /// <summary>
        /// An instance field built from the two statics, which are already initialised when any
        /// constructor runs. It ends in a space, so callers can append a clause that starts
        /// directly with WHERE or ORDER.
        /// </summary>
        string sSqlPadrao = "SELECT " + sCamposPadrao + sFromPadrao;

        /// <summary>
        /// Leaves _connection unset; only the static methods RetornaNotasNaoEmitidas and
        /// RetornaValorNfItens can work without it.
        /// </summary>
        public NfSaidaDAO()
        {
        }

        /// <summary>
        /// Keeps the given connection for every instance call; this class never opens, closes or
        /// disposes it.
        /// </summary>
        public NfSaidaDAO(SqlConnection connection)
        {
            _connection = connection;
        }

        #region << Comandos >>

        /// <summary>
        /// Takes an object[] rather than params so that callers can hand over a prepared name/value
        /// array; the command is returned, and the callers here dispose it with using.
        /// </summary>
        SqlCommand Comando(string sql, SqlTransaction tran, object[] parametros) { return ComandoSql.Comando(_connection, sql, tran, parametros); }
        int Executar(string sql, SqlTransaction tran, params object[] parametros) { return ComandoSql.Executar(_connection, sql, tran, parametros); }
        object Escalar(string sql, SqlTransaction tran, params object[] parametros) { return ComandoSql.Escalar(_connection, sql, tran, parametros); }
        List<T> Lista<T>(string sql, SqlTransaction tran, params object[] parametros) where T : new() { return ComandoSql.Lista<T>(_connection, sql, tran, parametros); }
        /// <summary>
        /// Runs the full list query and keeps the first row, so several matching rows yield the
        /// first in the query's order, and no row yields null.
        /// </summary>
        T Primeiro<T>(string sql, SqlTransaction tran, params object[] parametros) where T : class, new() { return Lista<T>(sql, tran, parametros).FirstOrDefault(); }

        /// <summary>
        /// Looks up the property by its exact name, so every entry of Colunas must be a public
        /// NfSaida property, otherwise GetProperty returns null and the call throws
        /// NullReferenceException. Value-type properties box and are never null, so only reference
        /// or empty nullable properties can be dropped by the null filters below.
        /// </summary>
        static object Valor(NfSaida model, string coluna)
        {
            return typeof(NfSaida).GetProperty(coluna).GetValue(model, null);
        }

        #endregion

        #region << Registro >>

        /// <summary>
        /// Inserts the header. Text columns left null in the model are not sent, so the table's
        /// defaults apply to them. The new id is written back to model.nf_saida_id.
        /// </summary>
        public NfSaida InserirRegistro(NfSaida model, SqlTransaction tran)
        {
            // The column list and the parameter list both come from cols, so each @column
            // placeholder has exactly one parameter. With only empresa_id and numero_nota
            // non-null, the statement becomes INSERT INTO nf_saida (empresa_id, numero_nota)
            // VALUES (@empresa_id, @numero_nota).
            var cols = Colunas.Where(c => Valor(model, c) != null).ToList();
            // @id is seeded with 0 only so that the parameter exists; its direction is switched to
            // Output before execution, and SET @id = SCOPE_IDENTITY() in the same batch fills it
            // with the new key.
            var pars = new List<object> { "@id", 0 };
            foreach (var c in cols) { pars.Add("@" + c); pars.Add(Valor(model, c)); }
            using (SqlCommand command = Comando("INSERT INTO nf_saida (" + string.Join(", ", cols) + ") VALUES (" +
                string.Join(", ", cols.Select(c => "@" + c)) + ") SET @id = SCOPE_IDENTITY()", tran, pars.ToArray()))
            {
                command.Parameters["@id"].Direction = ParameterDirection.Output;
                command.ExecuteNonQuery();
                // The identity is read back as an int into the same model object, which the method
                // then returns with its key set.
                model.nf_saida_id = Convert.ToInt32(command.Parameters["@id"].Value);
            }
            return model;
        }

        /// <summary>
        /// Updates the header. Text columns left null in the model keep their stored value.
        /// </summary>
        public void AtualizarRegistro(NfSaida model, SqlTransaction tran)
        {
            // data_cadastro and usuario_cadastro_id are always excluded, so the creation date and
            // the creating user written at insert never change here.
            var cols = Colunas.Where(c => c != "data_cadastro" && c != "usuario_cadastro_id" && Valor(model, c) != null).ToList();
            // The key parameter is named @nf_saida_id, which is not in Colunas, so it cannot clash
            // with any SET parameter.
            var pars = new List<object> { "@nf_saida_id", model.nf_saida_id };
            foreach (var c in cols) { pars.Add("@" + c); pars.Add(Valor(model, c)); }
            // The return count is ignored, so a model whose nf_saida_id matches no row changes
            // nothing and raises no error.
            Executar("UPDATE nf_saida SET " + string.Join(", ", cols.Select(c => c + " = @" + c)) + " WHERE nf_saida_id = @nf_saida_id", tran, pars.ToArray());
        }

        /// <summary>
        /// Deletes the invoice with its items and payments.
        /// </summary>
        public bool ExcluirRegistro(NfSaida model, SqlTransaction tran)
        {
            // Items and payments are deleted first, then the header, all in the caller's
            // transaction so that the three can be rolled back together. The result is true only
            // when the header row itself was deleted.
            Executar("DELETE FROM nf_saida_itens WHERE nf_saida_id = @id", tran, "@id", model.nf_saida_id);
            Executar("DELETE FROM nf_saida_pagamentos WHERE nf_saida_id = @id", tran, "@id", model.nf_saida_id);
            return Executar("DELETE FROM nf_saida WHERE nf_saida_id = @id", tran, "@id", model.nf_saida_id) > 0;
        }

        /// <summary>
        /// Deletes the incoming return invoice generated from this outgoing one.
        /// </summary>
        public bool ExcluirRegistroDevolucao(int IdNfSaida, SqlTransaction tran)
        {
            // The return's items go before its header, because the subquery finds them through
            // nf_entrada.nf_saida_id, which is gone once the header is deleted. Returns false when
            // no return invoice exists.
            Executar("DELETE FROM nf_entrada_itens WHERE nf_entrada_id IN (SELECT nf_entrada_id FROM nf_entrada WHERE nf_saida_id = @id)", tran, "@id", IdNfSaida);
            return Executar("DELETE FROM nf_entrada WHERE nf_saida_id = @id", tran, "@id", IdNfSaida) > 0;
        }

        /// <summary>
        /// Keys[0] is the nf_saida_id (int or text), Keys[1] an optional transaction.
        /// </summary>
        public NfSaida LocalizarRegistro(params object[] Keys)
        {
            // Keys[1] is optional, and a value that is not a SqlTransaction becomes null. Keys[0]
            // goes through Convert.ToInt32, so 15 and "15" both find invoice 15, while an empty
            // Keys array throws IndexOutOfRangeException.
            SqlTransaction tran = Keys.Length > 1 ? Keys[1] as SqlTransaction : null;
            // Unlike sSqlPadrao, this adds the three XML columns from nf_saida_xml; the LEFT JOIN
            // keeps invoices that have no XML row, with those fields null.
            return Primeiro<NfSaida>("SELECT " + sCamposPadrao + ", X.xml_envio, X.xml_retorno, X.xml_cancelamento " + sFromPadrao +
                " LEFT JOIN nf_saida_xml X (NOLOCK) ON (X.nf_saida_id = NS.nf_saida_id) WHERE NS.nf_saida_id = @id", tran, "@id", Convert.ToInt32(Keys[0]));
        }

        public NfSaida LocalizarRegistroChave(string ChaveNfe)
        {
            // There is no ORDER BY, so when the key repeats, any one of the invoices is returned;
            // ConsultaNf_chavenfe lists them all.
            return Primeiro<NfSaida>(sSqlPadrao + " WHERE NS.chavenfe = @chave", null, "@chave", ChaveNfe);
        }

        public NfSaida LocalizarRegistroByIdNfSaida(int IdNfSaida, List<string> colunas)
        {
            // Names outside Colunas (plus nf_saida_id) are dropped before being pasted into the
            // SELECT. For example, ["numero_nota", "x"] selects only numero_nota, and a list with
            // no valid name returns null without querying.
            var validas = colunas.Where(c => Colunas.Contains(c) || c == "nf_saida_id").ToList();
            if (validas.Count == 0) return null;
            return Primeiro<NfSaida>("SELECT " + string.Join(", ", validas) + " FROM nf_saida (NOLOCK) WHERE nf_saida_id = @id", null, "@id", IdNfSaida);
        }

        public NfSaida LocalizarPreVenda(int IdPreVenda)
        {
            // A pre-sale can have more than one invoice; ordering by nf_saida_id descending
            // returns the newest of them.
            return Primeiro<NfSaida>(sSqlPadrao + " WHERE NS.pre_venda_id = @id ORDER BY NS.nf_saida_id DESC", null, "@id", IdPreVenda);
        }

        public NfSaida LocalizarNota(string Modelo, string Serie, string SubSerie, string NumNota, int IdEmpresa)
        {
            // ISNULL on the stored subserie and SubSerie ?? "" make a null subseries and an empty
            // one match each other. NumNota goes through Convert.ToInt32, so null gives 0 and
            // non-numeric text throws FormatException.
            return Primeiro<NfSaida>(sSqlPadrao + " WHERE NS.modelo = @modelo AND NS.serie = @serie AND ISNULL(NS.subserie, '') = @subserie " +
                " AND NS.numero_nota = @numero AND NS.empresa_id = @empresa", null,
                "@modelo", Modelo, "@serie", Serie, "@subserie", SubSerie ?? "", "@numero", Convert.ToInt32(NumNota), "@empresa", IdEmpresa);
        }

        public NfSaida LocalizarNota(string Serie, int NumeroNota, string Modelo, int IdEmpresa)
        {
            // This overload does not filter by subseries, so when several subseries share the
            // number, any one matching row is returned.
            return Primeiro<NfSaida>(sSqlPadrao + " WHERE NS.modelo = @modelo AND NS.serie = @serie AND NS.numero_nota = @numero AND NS.empresa_id = @empresa",
                null, "@modelo", Modelo, "@serie", Serie, "@numero", NumeroNota, "@empresa", IdEmpresa);
        }

        /// <summary>
        /// Person data for the invoice: name, state, state code, document and IE.
        /// TipoPessoa names the pessoa flag column that must be 'S' (e.g. "tipo_transportador").
        /// </summary>
        public NfSaida LocalizarPessoa(int CodPessoa, string TipoPessoa = "tipo_cliente")
        {
            // TipoPessoa is pasted into the SQL as a column name, so it is limited to letters and
            // underscores; null, or a value such as "tipo-cliente", throws ArgumentException.
            if (!Regex.IsMatch(TipoPessoa ?? "", "^[A-Za-z_]+$")) throw new ArgumentException("TipoPessoa");
            // The LEFT JOINs keep a person with no address, city, state or document, with those
            // fields null. With several addresses or documents, Primeiro keeps the first joined
            // row. A person whose flag column is not 'S' gives null.
            return Primeiro<NfSaida>("SELECT P.pessoa_id, P.nome_pessoa AS Pessoa, C.estado AS Estado, CAST(E.estado_id AS varchar(10)) AS CodigoUf, PD.cpfcnpj, PD.ie AS IE " +
                " FROM pessoa P (NOLOCK) " +
                " LEFT JOIN pessoa_endereco PE (NOLOCK) ON (PE.pessoa_id = P.pessoa_id) " +
                " LEFT JOIN cidade C (NOLOCK) ON (C.cod_cidade = PE.codibge) " +
                " LEFT JOIN estado E (NOLOCK) ON (E.sigla_estado = C.estado) " +
                " LEFT JOIN pessoa_documento PD (NOLOCK) ON (PD.pessoa_id = P.pessoa_id) " +
                " WHERE P.pessoa_id = @id AND P." + TipoPessoa + " = 'S'", null, "@id", CodPessoa);
        }

        public IEnumerable<NfSaida> TodosRegistros(string cWHERE)
        {
            // cWHERE is appended as it is after the FROM clause, which already ends in a space. It
            // may refer to the aliases NS, P and N, and an empty string lists every invoice.
            return Lista<NfSaida>(sSqlPadrao + cWHERE, null);
        }

        /// <summary>
        /// Sales of the local database; the filter may name nf_saida columns without the alias.
        /// </summary>
        public IEnumerable<NfSaida> TodosRegistrosVendasLocalDB(string cWHERE)
        {
            // Uses the same column set as sCamposPadrao but without the person and operation
            // joins, so only the NS alias exists, and Pessoa, nome_natureza and Tipo are not
            // selected.
            return Lista<NfSaida>("SELECT " + string.Join(", ", Colunas.Where(c => !c.StartsWith("xml_")).Select(c => "NS." + c)) + ", NS.nf_saida_id FROM nf_saida NS (NOLOCK) " + cWHERE, null);
        }

        public IEnumerable<NfSaida> ListarNotasId(string cWHERE)
        {
            return Lista<NfSaida>("SELECT NS.nf_saida_id, NS.numero_nota, NS.serie, NS.modelo, NS.data_saida FROM nf_saida NS (NOLOCK) " + cWHERE, null);
        }

        public IEnumerable<NfSaida> ListaXmlRetorno(string cWHERE)
        {
            // The LEFT JOIN also returns invoices that have no nf_saida_xml row, with xml_retorno
            // null; cWHERE may use the aliases NS and X.
            return Lista<NfSaida>("SELECT NS.nf_saida_id, NS.chavenfe, NS.data_emissao, X.xml_retorno FROM nf_saida NS (NOLOCK)  LEFT JOIN nf_saida_xml X (NOLOCK) ON (X.nf_saida_id = NS.nf_saida_id) " + cWHERE, null);
        }

        public IEnumerable<NfSaida> DataEmissaoXmlRetorno(string cWHERE)
        {
            return Lista<NfSaida>("SELECT NS.nf_saida_id, NS.data_emissao, X.xml_retorno FROM nf_saida NS (NOLOCK)  LEFT JOIN nf_saida_xml X (NOLOCK) ON (X.nf_saida_id = NS.nf_saida_id) " + cWHERE, null);
        }

        public IEnumerable<NfSaida> ConsultaNf_chavenfe(string ChaveNfe)
        {
            // Unlike LocalizarRegistroChave, this returns every invoice that shares the key,
            // lowest id first.
            return Lista<NfSaida>(sSqlPadrao + " WHERE NS.chavenfe = @chave ORDER BY NS.nf_saida_id", null, "@chave", ChaveNfe);
        }

        /// <summary>
        /// Invoices of the company whose access key is used by more than one invoice.
        /// </summary>
        public IEnumerable<NfSaida> TodosRegistros_ChaveNFeDuplicada(int IdEmpresa)
        {
            // The subquery groups the company's non-empty keys and keeps those counted more than
            // once. Ordering by key, then id, puts the copies of each key together, e.g. invoices
            // 10 and 14 sharing key K come out as K/10, then K/14.
            return Lista<NfSaida>(sSqlPadrao + " WHERE NS.empresa_id = @empresa AND NS.chavenfe IN (SELECT chavenfe FROM nf_saida (NOLOCK) " +
                " WHERE empresa_id = @empresa AND ISNULL(chavenfe, '') <> '' GROUP BY chavenfe HAVING COUNT(*) > 1) ORDER BY NS.chavenfe, NS.nf_saida_id",
                null, "@empresa", IdEmpresa);
        }

        /// <summary>
        /// Invoices listed in Notas, a comma-separated list of nf_saida_id.
        /// </summary>
        public IList<NfSaida> NotasReferenciadasModelo55(string Notas)
        {
            // Splits on commas, semicolons and spaces and drops the empty pieces, so "12, 15;20"
            // gives [12, 15, 20]; any non-numeric piece makes int.Parse throw FormatException.
            var ids = (Notas ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s.Trim())).ToList();
            // A null or empty list returns an empty result without touching the database, so no IN
            // () with nothing inside is ever built.
            if (ids.Count == 0) return new List<NfSaida>();
            var pars = new List<object>();
            // Each id gets its own parameter, @id0, @id1 and so on, and the IN list names the same
            // placeholders in the same order, so [12, 15] becomes IN (@id0, @id1).
            for (int i = 0; i < ids.Count; i++) { pars.Add("@id" + i); pars.Add(ids[i]); }
            return Lista<NfSaida>(sSqlPadrao + " WHERE NS.nf_saida_id IN (" + string.Join(", ", ids.Select((x, i) => "@id" + i)) + ")", null, pars.ToArray());
        }

        /// <summary>
        /// Next invoice number for company, series, subseries and model (1 when there is none yet).
        /// </summary>
        public int retornaNumeroNota(int IdEmpresa, string Serie, string SubSerie, string Modelo, SqlTransaction tran)
        {
            // Reads inside the given transaction; with notes 1 to 57 stored for that series, the
            // result is 58. A null subseries and an empty one count as the same, as in
            // LocalizarNota.
            return Convert.ToInt32(Escalar("SELECT ISNULL(MAX(numero_nota), 0) + 1 FROM nf_saida WHERE empresa_id = @empresa AND serie = @serie " +
                " AND ISNULL(subserie, '') = @subserie AND modelo = @modelo", tran,
                "@empresa", IdEmpresa, "@serie", Serie, "@subserie", SubSerie ?? "", "@modelo", Modelo));
        }

        /// <summary>
        /// Item totals of the invoice, in this order: 0 products, 1 discount, 2 ICMS, 3 PIS, 4 COFINS,
        /// 5 ISS, 6 insurance, 7 expenses, 8 ICMS base, 9 PIS base, 10 COFINS base, 11 freight, 12 IPI,
        /// 13 ICMS ST, 14 ICMS ST base, 15 ICMS sender share, 16 ICMS destination share,
        /// 17 FCP destination, 18 FCP ST, 19 FCP.
        /// </summary>
        public ArrayList TotaisNfSaida(SqlTransaction tran, int IdNfSaida)
        {
            // Each entry's position is its index in the returned list, so reordering the array
            // changes what callers read at each index. Products are rounded per item before
            // summing: 3 × 1.335 = 4.005 counts as 4.01.
            string[] somas = { "ROUND(quantidade * preco_venda, 2)", "valor_desconto", "valor_icms", "valor_pis", "valor_cofins", "valor_iss",
                "valor_seguro", "valor_despesas", "base_calc_icms", "base_pis", "base_cofins", "valor_frete", "valor_ipi", "valor_icms_st",
                "base_calc_icms_st", "valor_icms_rem", "valor_icms_dest", "vFCPUFDest", "valor_FCP_ST", "valor_fcp" };
            var array = new ArrayList();
            // Every expression becomes ISNULL(SUM(x), 0). An aggregate with no GROUP BY always
            // yields one row, so an invoice without items returns twenty zeros.
            using (SqlCommand command = Comando("SELECT " + string.Join(", ", somas.Select(s => "ISNULL(SUM(" + s + "), 0)")) +
                " FROM nf_saida_itens WHERE nf_saida_id = @id", tran, new object[] { "@id", IdNfSaida }))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                if (reader.Read())
                    for (int i = 0; i < somas.Length; i++) array.Add(reader.IsDBNull(i) ? 0m : Convert.ToDecimal(reader.GetValue(i)));
            }
            return array;
        }

        public void AtualizaTotaisSaida(NfSaida model, SqlTransaction tran)
        {
            // Writes the recomputed totals. observacao and data_ultima_alteracao keep their stored
            // values when the model's are null; every other listed column is overwritten as given.
            Executar("UPDATE nf_saida SET valor_produtos = @valor_produtos, valor_desconto = @valor_desconto, base_icms = @base_icms, valor_icms = @valor_icms, " +
                " valor_despesas = @valor_despesas, valor_frete = @valor_frete, valor_ipi = @valor_ipi, valor_seguro = @valor_seguro, base_icms_st = @base_icms_st, " +
                " valor_icms_st = @valor_icms_st, base_cofins = @base_cofins, valor_cofins = @valor_cofins, base_pis = @base_pis, valor_pis = @valor_pis, " +
                " ICMSUFDest = @ICMSUFDest, ICMSUFRemet = @ICMSUFRemet, FCPUFDest = @FCPUFDest, valor_fcp_st = @valor_fcp_st, valor_fcp = @valor_fcp, " +
                " valor_nf = @valor_nf, observacao = ISNULL(@observacao, observacao), data_ultima_alteracao = ISNULL(@data_ultima_alteracao, data_ultima_alteracao), " +
                " usuario_alteracao_id = @usuario_alteracao_id WHERE nf_saida_id = @nf_saida_id", tran,
                "@valor_produtos", model.valor_produtos, "@valor_desconto", model.valor_desconto, "@base_icms", model.base_icms, "@valor_icms", model.valor_icms,
                "@valor_despesas", model.valor_despesas, "@valor_frete", model.valor_frete, "@valor_ipi", model.valor_ipi, "@valor_seguro", model.valor_seguro,
                "@base_icms_st", model.base_icms_st, "@valor_icms_st", model.valor_icms_st, "@base_cofins", model.base_cofins, "@valor_cofins", model.valor_cofins,
                "@base_pis", model.base_pis, "@valor_pis", model.valor_pis, "@ICMSUFDest", model.ICMSUFDest, "@ICMSUFRemet", model.ICMSUFRemet,
                "@FCPUFDest", model.FCPUFDest, "@valor_fcp_st", model.valor_fcp_st, "@valor_fcp", model.valor_fcp, "@valor_nf", model.valor_nf,
                "@observacao", model.observacao, "@data_ultima_alteracao", model.data_ultima_alteracao, "@usuario_alteracao_id", model.usuario_cadastro_id,
                "@nf_saida_id", model.nf_saida_id);
        }

        /// <summary>
        /// Header fields edited on the header form: person, operation, number, dates, seller and NF-e flags.
        /// </summary>
        public void AtualizaCabecalho(NfSaida model, SqlTransaction tran)
        {
            // indPres, cpfcnpj, tipo_frete, finNFe and indFinal keep their stored values when the
            // model's are null; the other listed columns, subserie included, take the model's
            // value even when it is null.
            Executar("UPDATE nf_saida SET pessoa_id = @pessoa_id, natureza_operacao_id = @natureza_operacao_id, modelo = @modelo, serie = @serie, " +
                " subserie = @subserie, numero_nota = @numero_nota, data_saida = @data_saida, data_emissao = @data_emissao, " +
                " data_ultima_alteracao = @data_ultima_alteracao, usuario_alteracao_id = @usuario_alteracao_id, vendedor_id = @vendedor_id, " +
                " indPres = ISNULL(@indPres, indPres), cpfcnpj = ISNULL(@cpfcnpj, cpfcnpj), tipo_frete = ISNULL(@tipo_frete, tipo_frete), " +
                " finNFe = ISNULL(@finNFe, finNFe), indFinal = ISNULL(@indFinal, indFinal) WHERE nf_saida_id = @nf_saida_id", tran,
                "@pessoa_id", model.pessoa_id, "@natureza_operacao_id", model.natureza_operacao_id, "@modelo", model.modelo, "@serie", model.serie,
                "@subserie", model.subserie, "@numero_nota", model.numero_nota, "@data_saida", model.data_saida, "@data_emissao", model.data_emissao,
                "@data_ultima_alteracao", model.data_ultima_alteracao, "@usuario_alteracao_id", model.usuario_alteracao_id, "@vendedor_id", model.vendedor_id,
                "@indPres", model.indPres, "@cpfcnpj", model.cpfcnpj, "@tipo_frete", model.tipo_frete, "@finNFe", model.finNFe, "@indFinal", model.indFinal,
                "@nf_saida_id", model.nf_saida_id);
        }

        public void AlteraModeloSerieNumeroNota(NfSaida model, SqlTransaction tran)
        {
            // Writes only these three columns; subserie is left as stored.
            Executar("UPDATE nf_saida SET modelo = @modelo, serie = @serie, numero_nota = @numero_nota WHERE nf_saida_id = @id", tran,
                "@modelo", model.modelo, "@serie", model.serie, "@numero_nota", model.numero_nota, "@id", model.nf_saida_id);
        }

        public void AtualizaDataEmissao(NfSaida model, SqlTransaction tran)
        {
            Executar("UPDATE nf_saida SET data_emissao = @data WHERE nf_saida_id = @id", tran, "@data", model.data_emissao, "@id", model.nf_saida_id);
        }

        public void AtualizarEmissao(int IdNfSaida, SqlTransaction tran)
        {
            // Uses the database server's clock, not the application's, and the stored value
            // includes the time of day.
            Executar("UPDATE nf_saida SET data_emissao = GETDATE() WHERE nf_saida_id = @id", tran, "@id", IdNfSaida);
        }

        void AtualizaCampo(string campo, object valor, int IdNfSaida, SqlTransaction tran)
        {
            // campo is pasted into the SQL as the column name; every caller in this class passes a
            // fixed literal, and the value itself goes in as @valor.
            Executar("UPDATE nf_saida SET " + campo + " = @valor WHERE nf_saida_id = @id", tran, "@valor", valor, "@id", IdNfSaida);
        }

        public void AtualizaStatus(int IdNfSaida, string Status, SqlTransaction tran) { AtualizaCampo("status_nf_saida", Status, IdNfSaida, tran); }

        public void AtualizaStatusSefaz(int IdNfSaida, int StatusSefaz, SqlTransaction tran) { AtualizaCampo("status_sefaz", StatusSefaz, IdNfSaida, tran); }

        public void AtualizaStatusNf(int IdNfSaida, string Status, int StatusSefaz, SqlTransaction tran)
        {
            // Writes both status columns in one statement, so they change together, not through
            // two separate AtualizaCampo calls.
            Executar("UPDATE nf_saida SET status_nf_saida = @status, status_sefaz = @sefaz WHERE nf_saida_id = @id", tran,
                "@status", Status, "@sefaz", StatusSefaz, "@id", IdNfSaida);
        }

        public void AtualizaObsevacao(int IdNfSaida, string Observacao, SqlTransaction tran) { AtualizaCampo("observacao", Observacao, IdNfSaida, tran); }

        public void AtualizaValorNF(int IdNfSaida, decimal ValorNF, SqlTransaction tran) { AtualizaCampo("valor_nf", ValorNF, IdNfSaida, tran); }

        /// <summary>
        /// chavenfe is also copied into nf_saida_xml by AtualizarXml and InserirNfSaidaXml when
        /// they create that row; changing it here leaves an existing XML row as it was.
        /// </summary>
        public void AtualizarChaveNfe(int IdNfSaida, string ChaveNfe, SqlTransaction tran) { AtualizaCampo("chavenfe", ChaveNfe, IdNfSaida, tran); }

        /// <summary>The invoice's XMLs are kept in nf_saida_xml, one row per invoice, made here when missing.</summary>
        public void AtualizarXml(int IdNfSaida, string Xml, SqlTransaction tran)
        {
            // The UPDATE runs first. If it touched no row, @@ROWCOUNT is 0 and a row is inserted
            // with xml_retorno plus the key, date and company copied from nf_saida. If the invoice
            // itself does not exist, the INSERT ... SELECT finds nothing and no row is made.
            Executar("UPDATE nf_saida_xml SET xml_retorno = @xml WHERE nf_saida_id = @id " +
                " IF @@ROWCOUNT = 0 INSERT INTO nf_saida_xml (nf_saida_id, xml_retorno, chavenfe, data_emissao, empresa_id) " +
                " SELECT nf_saida_id, @xml, chavenfe, data_emissao, empresa_id FROM nf_saida WHERE nf_saida_id = @id", tran, "@xml", Xml, "@id", IdNfSaida);
        }

        /// <summary>
        /// Unlike AtualizarXml, this writes the xml_cancelamento column of nf_saida itself, not of
        /// nf_saida_xml.
        /// </summary>
        public void AtualizarXmlCancelado(int IdNfSaida, string Xml, SqlTransaction tran) { AtualizaCampo("xml_cancelamento", Xml, IdNfSaida, tran); }

        public void AtualizarNotaDevolvida(int IdNfSaida, string Devolvida, SqlTransaction tran) { AtualizaCampo("nota_devolvida", Devolvida, IdNfSaida, tran); }

        /// <summary>
        /// sincronizado is not in Colunas, so InserirRegistro and AtualizarRegistro never write it;
        /// ExcluirMovimento deletes only rows where it is 'S'.
        /// </summary>
        public void AtualizaSincronizacao(int IdNfSaida, string Sincronizado, SqlTransaction tran) { AtualizaCampo("sincronizado", Sincronizado, IdNfSaida, tran); }

        public void AtualizaSincronizacaoClubeDescontos(int IdNfSaida, SqlTransaction tran) { AtualizaCampo("clube_desconto_sincronizado", "S", IdNfSaida, tran); }

        public void AtualizaPromocao_scantech(int IdNfSaida, SqlTransaction tran) { AtualizaCampo("promocao_scantech", "S", IdNfSaida, tran); }

        /// <summary>
        /// guid_pos is not in Colunas; within this class it is written only here and read by
        /// BuscarNfSaidaIdPorGuidPOS.
        /// </summary>
        public void GravarGuidPOS(int IdNfSaida, string GuidPOS, SqlTransaction tran) { AtualizaCampo("guid_pos", GuidPOS, IdNfSaida, tran); }

        public void AtualizarNfeAutorizada(int IdNfSaida, string Recibo, string Protocolo, int StatusSefaz, SqlTransaction tran)
        {
            Executar("UPDATE nf_saida SET recibo_sefaz = @recibo, protocolo_sefaz = @protocolo, status_sefaz = @sefaz WHERE nf_saida_id = @id", tran,
                "@recibo", Recibo, "@protocolo", Protocolo, "@sefaz", StatusSefaz, "@id", IdNfSaida);
        }

        /// <summary>
        /// Id of the invoice imported from the POS sale with this guid, 0 when none.
        /// </summary>
        public int BuscarNfSaidaIdPorGuidPOS(string GuidPOS)
        {
            // TOP 1 with no ORDER BY returns any one id when several invoices share the guid; a
            // null scalar becomes 0 through ?? 0.
            return Convert.ToInt32(Escalar("SELECT TOP 1 nf_saida_id FROM nf_saida (NOLOCK) WHERE guid_pos = @guid", null, "@guid", GuidPOS) ?? 0);
        }

        /// <summary>
        /// Id of one payment row of the invoice, 0 when it has none.
        /// </summary>
        public int LocalizarNotaPagamentos(int IdNfSaida)
        {
            // TOP 1 with no ORDER BY, so with several payment rows, any one id comes back; a
            // non-zero result means the invoice has at least one payment.
            return Convert.ToInt32(Escalar("SELECT TOP 1 saida_pagamentos_id FROM nf_saida_pagamentos (NOLOCK) WHERE nf_saida_id = @id", null, "@id", IdNfSaida) ?? 0);
        }

        /// <summary>
        /// Unit price of the product in its latest finished sale; null when it was never sold.
        /// </summary>
        public ProdutoCusto LocalizarDadosUltimoPrecoVendido(int IdProduto)
        {
            // Only finished invoices (status 'F') whose status_sefaz is neither 3 nor 101 count.
            // Latest here means the highest nf_saida_id, not the latest date, and the quantity is
            // returned along with the price.
            return Primeiro<ProdutoCusto>("SELECT TOP 1 I.produto_id, I.preco_venda, I.quantidade FROM nf_saida S (NOLOCK) " +
                " INNER JOIN nf_saida_itens I (NOLOCK) ON (I.nf_saida_id = S.nf_saida_id) " +
                " WHERE S.status_nf_saida = 'F' AND S.status_sefaz NOT IN (3, 101) AND I.produto_id = @id ORDER BY S.nf_saida_id DESC", null, "@id", IdProduto);
        }

        /// <summary>
        /// Deletes the invoices, items and payments already synchronised, sold between the dates.
        /// </summary>
        public void ExcluirMovimento(DateTime DataInicial, DateTime DataFinal)
        {
            // BETWEEN includes both ends, so a DataFinal at midnight leaves out sales made later
            // that day. The three statements run with no transaction.
            string notas = "SELECT nf_saida_id FROM nf_saida WHERE data_saida BETWEEN @di AND @df AND sincronizado = 'S'";
            // Items and payments are deleted before the headers, because each statement finds its
            // rows through the same subquery on nf_saida, which finds nothing once the headers are
            // gone.
            Executar("DELETE FROM nf_saida_itens WHERE nf_saida_id IN (" + notas + ")", null, "@di", DataInicial, "@df", DataFinal);
            Executar("DELETE FROM nf_saida_pagamentos WHERE nf_saida_id IN (" + notas + ")", null, "@di", DataInicial, "@df", DataFinal);
            Executar("DELETE FROM nf_saida WHERE nf_saida_id IN (" + notas + ")", null, "@di", DataInicial, "@df", DataFinal);
        }

        public void AlteraTerminalNf(int IdTerminal, int IdNfSaida, SqlTransaction tran) { AtualizaCampo("terminal_id", IdTerminal, IdNfSaida, tran); }

        /// <summary>
        /// caixa_turnos_id is not in Colunas, so within this class the till shift is set only
        /// through this method.
        /// </summary>
        public void AlteraTurnoNf(int IdCaixaTurnos, int IdNfSaida, SqlTransaction tran) { AtualizaCampo("caixa_turnos_id", IdCaixaTurnos, IdNfSaida, tran); }

        /// <summary>
        /// Marks a sale imported from the POS as taken over by the till (status_pos 'S').
        /// </summary>
        public void AlteraStatusPOS(int IdNfSaida, SqlTransaction tran) { AtualizaCampo("status_pos", "S", IdNfSaida, tran); }

        /// <summary>
        /// Route of the customer (pessoa_venda.rota_id), 0 when none.
        /// </summary>
        public int RetornaRota(int IdPessoa, SqlTransaction tran)
        {
            // TOP 1 with no ORDER BY takes any one row when the person has several pessoa_venda
            // rows.
            return Convert.ToInt32(Escalar("SELECT TOP 1 rota_id FROM pessoa_venda (NOLOCK) WHERE pessoa_id = @id", tran, "@id", IdPessoa) ?? 0);
        }

        /// <summary>
        /// Number of finished invoices of the company (of the model, when given) still to be sent
        /// to SEFAZ (status_sefaz 1 or 2). Opens its own connection.
        /// </summary>
        public static int RetornaNotasNaoEmitidas(int IdEmpresa, string Modelo = "")
        {
            // Opens a new connection from DB.ConexaoSql and disposes it through using, independent
            // of any instance. @modelo = '' makes the model filter optional: Modelo "65" counts
            // only that model, while "" or null counts all of them.
            using (SqlConnection con = new DB.ConexaoSql().Open())
                return Convert.ToInt32(ComandoSql.Escalar(con, "SELECT COUNT(*) FROM nf_saida (NOLOCK) WHERE empresa_id = @empresa AND status_nf_saida = 'F' " +
                    " AND status_sefaz IN (1, 2) AND (@modelo = '' OR modelo = @modelo)", null, "@empresa", IdEmpresa, "@modelo", Modelo ?? ""));
        }

        /// <summary>
        /// Total of the invoice computed from its items, as valor_nf is: products less discount plus
        /// ICMS ST, IPI, freight, expenses, insurance and FCP ST. Opens its own connection.
        /// </summary>
        public static decimal RetornaValorNfItens(int IdNfSaida)
        {
            // Rounds each item's total to two places before summing; for example, 2 × 10.00 with a
            // 1.00 discount and 0.50 IPI gives 19.50.
            using (SqlConnection con = new DB.ConexaoSql().Open())
                return Convert.ToDecimal(ComandoSql.Escalar(con, "SELECT SUM(ROUND((quantidade * preco_venda) - valor_desconto + valor_icms_st + valor_ipi + valor_frete " +
                    " + valor_despesas + valor_seguro + valor_FCP_ST, 2)) FROM nf_saida_itens (NOLOCK) WHERE nf_saida_id = @id", null, "@id", IdNfSaida) ?? 0m);
        }

        #endregion

        #region << XML >>

        public NfSaida LocalizarRegistroNfSaidaXml(int IdNfSaida, SqlTransaction tran)
        {
            // Reads only nf_saida_xml, with no join to nf_saida; an invoice without an XML row
            // gives null.
            return Primeiro<NfSaida>("SELECT nf_saida_id, empresa_id, data_emissao, chavenfe, xml_envio, xml_retorno, xml_cancelamento FROM nf_saida_xml " +
                " WHERE nf_saida_id = @id", tran, "@id", IdNfSaida);
        }

        /// <summary>
        /// Copies the invoice's company, date and key with the given XMLs into nf_saida_xml.
        /// </summary>
        public void InserirNfSaidaXml(NfSaida model, SqlTransaction tran)
        {
            // INSERT ... SELECT copies empresa_id, data_emissao and chavenfe from the invoice's
            // current header, so nothing is inserted when the header is missing; null XMLs are
            // stored as empty strings.
            Executar("INSERT INTO nf_saida_xml (empresa_id, nf_saida_id, data_emissao, chavenfe, xml_envio, xml_retorno, xml_cancelamento) " +
                " SELECT empresa_id, nf_saida_id, data_emissao, chavenfe, @envio, @retorno, @cancelamento FROM nf_saida WHERE nf_saida_id = @id", tran,
                "@envio", model.xml_envio ?? "", "@retorno", model.xml_retorno ?? "", "@cancelamento", model.xml_cancelamento ?? "", "@id", model.nf_saida_id);
        }

        /// <summary>
        /// Clears the invoice's XML payloads kept in nf_saida_xml.
        /// </summary>
        public void LimpaXml(int IdNfSaida, SqlTransaction tran)
        {
            // Sets the three payloads to NULL but keeps the row, so a later AtualizarXml updates
            // it instead of inserting a new one.
            Executar("UPDATE nf_saida_xml SET xml_envio = NULL, xml_retorno = NULL, xml_cancelamento = NULL WHERE nf_saida_id = @id", tran, "@id", IdNfSaida);
        }

        public NfSaidaXmlNuvem BuscarParaXmlApi(int IdNfSaida)
        {
            // The LEFT JOIN keeps an invoice without an XML row, with both XML fields null; the
            // result is null when the invoice does not exist.
            return Primeiro<NfSaidaXmlNuvem>("SELECT NS.nf_saida_id, NS.chavenfe, NS.data_emissao, NS.valor_nf, X.xml_retorno, X.xml_cancelamento FROM nf_saida NS (NOLOCK) " +
                " LEFT JOIN nf_saida_xml X (NOLOCK) ON (X.nf_saida_id = NS.nf_saida_id) WHERE NS.nf_saida_id = @id", null, "@id", IdNfSaida);
        }

        /// <summary>
        /// Authorised or cancelled invoices with a key, issued in the period.
        /// </summary>
        public List<NfSaidaXmlNuvem> ListarParaXmlApi(int IdEmpresa, DateTime Inicio, DateTime Fim)
        {
            // BETWEEN includes both dates; invoices with a null or empty key are skipped, and the
            // rest come in id order.
            return Lista<NfSaidaXmlNuvem>("SELECT nf_saida_id, chavenfe, data_emissao, valor_nf, xml_retorno, xml_cancelamento FROM nf_saida (NOLOCK) " +
                " WHERE empresa_id = @empresa AND data_emissao BETWEEN @inicio AND @fim AND ISNULL(chavenfe, '') <> '' AND status_sefaz IN (100, 101) " +
                " ORDER BY nf_saida_id", null, "@empresa", IdEmpresa, "@inicio", Inicio, "@fim", Fim);
        }

        #endregion

        #region << Integrações >>

        public IEnumerable<NfSaidaItens> ListaVendasItensNeoGrid(string DataInicial, string DataFinal, int IdEmpresa)
        {
            // The two dates are parsed with Convert.ToDateTime under the current culture, so text
            // in another format throws FormatException. Only finished invoices whose status_sefaz
            // is neither 3 nor 101 are listed, items in item-number order.
            return Lista<NfSaidaItens>("SELECT S.numero_nota, S.serie, S.data_saida, P.ean_principal AS EAN, P.nome_produto AS NomeProduto, I.quantidade, " +
                " I.preco_venda, I.valor_total FROM nf_saida S (NOLOCK) INNER JOIN nf_saida_itens I (NOLOCK) ON (I.nf_saida_id = S.nf_saida_id) " +
                " INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id) " +
                " WHERE S.empresa_id = @empresa AND S.data_saida BETWEEN @di AND @df AND S.status_nf_saida = 'F' AND S.status_sefaz NOT IN (3, 101) " +
                " ORDER BY S.nf_saida_id, I.numero_item", null, "@empresa", IdEmpresa, "@di", Convert.ToDateTime(DataInicial), "@df", Convert.ToDateTime(DataFinal));
        }

        public IEnumerable<VendaNeoGrid> ListaVendasNfNeoGrid(string DataInicial, string DataFinal, int IdEmpresa)
        {
            // NULLIF turns an empty invoice cpfcnpj into NULL, so ISNULL falls back to the
            // customer's document; the seller's document comes from a second join on vendedor_id.
            return Lista<VendaNeoGrid>("SELECT S.numero_nota, S.serie, S.data_emissao, ISNULL(NULLIF(S.cpfcnpj, ''), DC.cpfcnpj) AS cpfcnpj_cliente, " +
                " DV.cpfcnpj AS cpfcnpj_vendedor FROM nf_saida S (NOLOCK) " +
                " LEFT JOIN pessoa_documento DC (NOLOCK) ON (DC.pessoa_id = S.pessoa_id) " +
                " LEFT JOIN pessoa_documento DV (NOLOCK) ON (DV.pessoa_id = S.vendedor_id) " +
                " WHERE S.empresa_id = @empresa AND S.data_saida BETWEEN @di AND @df AND S.status_nf_saida = 'F' AND S.status_sefaz NOT IN (3, 101) " +
                " ORDER BY S.nf_saida_id", null, "@empresa", IdEmpresa, "@di", Convert.ToDateTime(DataInicial), "@df", Convert.ToDateTime(DataFinal));
        }

        /// <summary>
        /// Runs the caller's query, which returns numero_nota and nf_saida_id of invoices to resend.
        /// </summary>
        public IEnumerable<NfSaida> EnviarItens(string Sql, SqlTransaction tran) { return Lista<NfSaida>(Sql, tran); }

        #endregion

        #region << Consultas e relatórios montados pelo chamador >>

        /// <summary>
        /// Each method from here runs the caller's complete SQL unchanged, outside any transaction.
        /// The result columns must be named after the target type's properties, unlike the
        /// position-mapped ListaScanTech methods below.
        /// </summary>
        public IEnumerable<NfSaida> Cabecalho(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaidaItens> Itens_Espelho_sintetico(string Sql) { return Lista<NfSaidaItens>(Sql, null); }
        public IEnumerable<NfSaidaFaturas> faturas_Espelho_sintetico(string Sql) { return Lista<NfSaidaFaturas>(Sql, null); }
        public IEnumerable<NfSaidaPagamento> pagamentos_Espelho_sintetico(string Sql) { return Lista<NfSaidaPagamento>(Sql, null); }
        public IEnumerable<NfSaida> CompararNfSaidaNfSaidaItens(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> ComparaNfSaidaNfSaidaPagamentos(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> ListarProdutosTipoVenda(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> ListaNotasReprocessaDespesa(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> ReprocessaXmlSaida(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> NotasNaoConsilidadas(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> ListaVendaMercaFacilPDV(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaida> RelVendasNotasFiscais(string Sql) { return Lista<NfSaida>(Sql, null); }
        public IEnumerable<NfSaidaItens> VendasPisCofins(string Sql) { return Lista<NfSaidaItens>(Sql, null); }
        public IEnumerable<ApuracaoPisCofinsSaida> ApuracaoPisCofinsSaida(string Sql) { return Lista<ApuracaoPisCofinsSaida>(Sql, null); }
        public IEnumerable<InfoVendasMobile> CargaMobilibleInfoVendas(string Sql) { return Lista<InfoVendasMobile>(Sql, null); }
        public IEnumerable<CargaContaCorrenteMobile> CargaMobilibleContaCorrente(string Sql) { return Lista<CargaContaCorrenteMobile>(Sql, null); }
        /// <summary>
        /// The five DRE methods share one result type; only the caller's SQL decides which block
        /// each one fills.
        /// </summary>
        public IEnumerable<DRE> DRE_Receitas(string Sql) { return Lista<DRE>(Sql, null); }
        public IEnumerable<DRE> DRE_Devolucoes(string Sql) { return Lista<DRE>(Sql, null); }
        public IEnumerable<DRE> DRE_IMPOSTOS(string Sql) { return Lista<DRE>(Sql, null); }
        public IEnumerable<DRE> DRE_ICMS(string Sql) { return Lista<DRE>(Sql, null); }
        public IEnumerable<DRE> DRE_CMV(string Sql) { return Lista<DRE>(Sql, null); }
        public IEnumerable<MapaResumo> MapaResumoData(string Sql) { return Lista<MapaResumo>(Sql, null); }
        public IEnumerable<MapaResumo> MapaResumoModelo(string Sql) { return Lista<MapaResumo>(Sql, null); }
        public IEnumerable<MapaResumo> MapaResumoSerie(string Sql) { return Lista<MapaResumo>(Sql, null); }
        public IEnumerable<ResumoFinanceiro> RelComprasVendasFormaPagamento(string Sql) { return Lista<ResumoFinanceiro>(Sql, null); }
        public IEnumerable<CurvaABC> RelCurvaABC(string Sql) { return Lista<CurvaABC>(Sql, null); }
        public IEnumerable<CurvaABC> RelCurvaABC_Generico(string Sql) { return Lista<CurvaABC>(Sql, null); }
        public IEnumerable<CurvaABC> RelCurvaABCProdutoTop10(string Sql) { return Lista<CurvaABC>(Sql, null); }
        public IEnumerable<LivroApuracaoIcmsSaida> RelLivroApuracaoIcms(string Sql) { return Lista<LivroApuracaoIcmsSaida>(Sql, null); }
        public IEnumerable<LivroSaidaIcms> RelLivroSaidaIcms(string Sql) { return Lista<LivroSaidaIcms>(Sql, null); }
        public IEnumerable<LivroSaidaIcmsCfop> RelLivroSaidaIcmsCfop(string Sql) { return Lista<LivroSaidaIcmsCfop>(Sql, null); }
        public IEnumerable<LivroSaidaIcmsCfopUf> RelLivroSaidaIcmsUf(string Sql) { return Lista<LivroSaidaIcmsCfopUf>(Sql, null); }
        public IEnumerable<VendaAnual> RelVendaAnual(string Sql) { return Lista<VendaAnual>(Sql, null); }
        public IEnumerable<VendasComissaAnalitico> RelVendasComissaoAnalitico(string Sql) { return Lista<VendasComissaAnalitico>(Sql, null); }
        public IEnumerable<VendasComissaPedido> RelVendasComissaoPedido(string Sql) { return Lista<VendasComissaPedido>(Sql, null); }
        public IEnumerable<VendasComissaSinteticoGrupo> RelVendasComissaoSinteticoGrupo(string Sql) { return Lista<VendasComissaSinteticoGrupo>(Sql, null); }
        public IEnumerable<VendasComissaSinteticoNota> RelVendasComissaoSinteticoNota(string Sql) { return Lista<VendasComissaSinteticoNota>(Sql, null); }
        public IEnumerable<RelVendaPdvAnalitico> RelVendasPdvAnalitico(string Sql) { return Lista<RelVendaPdvAnalitico>(Sql, null); }
        /// <summary>
        /// Returns the same row type as RelVendasPdvAnalitico; only the caller's SQL differs.
        /// </summary>
        public IEnumerable<RelVendaPdvAnalitico> ListaIdNotaFerramentaArrasto(string Sql) { return Lista<RelVendaPdvAnalitico>(Sql, null); }
        public IEnumerable<RelVendasProduto> RelVendasProdutoArrasto(string Sql) { return Lista<RelVendasProduto>(Sql, null); }
        public IEnumerable<VendasResumoPDV> RelVendasResumoPDV(string Sql) { return Lista<VendasResumoPDV>(Sql, null); }
        public IEnumerable<RelVendasProduto> RelVendasProdutoTributacao(string Sql) { return Lista<RelVendasProduto>(Sql, null); }
        public IEnumerable<RelVendasFormaPagamentoData> RelVendasFormaPagamentoMensal(string Sql) { return Lista<RelVendasFormaPagamentoData>(Sql, null); }
        public IEnumerable<RelLucroLiquido> RelVendasLucroLiquidoAnualValviRia(string Sql) { return Lista<RelLucroLiquido>(Sql, null); }
        public IEnumerable<ValviRiaReceitaDespesa> RelReceitasDespesasValviRia(string Sql) { return Lista<ValviRiaReceitaDespesa>(Sql, null); }
        /// <summary>The Scantech selects name their columns otherwise than the POJO: mapped by position.</summary>
        public List<ScanTechEnvioVenda> ListaScanTechEnvioVendas(string Sql) { return ComandoSql.ListaPorPosicao<ScanTechEnvioVenda>(_connection, Sql, null, "data_saida", "numero", "valor_desconto", "valor_despesas", "cotacao", "valor_nf", "cancelacion", "codigoMoeda", "cpfcnpj", "nf_saida_id", "terminal_id", "status_sefaz", "data_cadastro"); }
        /// <summary>
        /// The six names are assigned to the result columns by position, so the caller's SELECT
        /// must list them in this order, montoVentaLiquida first and terminal_id last.
        /// </summary>
        public List<ScanTechFechamentoDiario> ListaScanTechEnviFechamentoDiario(string Sql) { return ComandoSql.ListaPorPosicao<ScanTechFechamentoDiario>(_connection, Sql, null, "montoVentaLiquida", "qte_cancelamento", "valor_cancelamento", "qte_cupons", "data_saida", "terminal_id"); }

        #endregion
    }
}
