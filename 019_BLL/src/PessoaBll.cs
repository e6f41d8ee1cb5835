/*
 * Business-layer operations on person records and their side tables (representatives, bank data,
 * credit vouchers, loyalty points, commission groups) for a Windows Forms front end. Most public
 * methods open their own connection through ConexaoSql, build a DAO on that connection, make one
 * call and let the using block dispose the connection. Most writes run in this order: a permission
 * check through UteisForms.Permissoes, the DAO call, an audit row through
 * AuditoriaDAO.InsereRegistro, then a MessageBox. The history and statistics methods build their
 * SQL text here and run it through UteisForms.getDataTable or a streaming reader. Every catch
 * block rethrows to the caller.
 */
using DB;
using System.Data.SqlClient;
using POJOS;
using DAO;
using UTEIS;
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// Only SalvarRegistro uses the instance fields below. Every other method works with its own
    /// locals, so those calls share no state through the instance.
    /// </summary>
    public class PessoaBll
    {
        /// <summary>
        /// Assigned by SalvarRegistro's using statement and disposed when that block ends, so
        /// afterwards it refers to a closed connection.
        /// </summary>
        SqlConnection conn;
        /// <summary>
        /// Begun on conn inside SalvarRegistro and handed to the DAO's update or insert. It is
        /// committed only after the chosen branch finishes.
        /// </summary>
        SqlTransaction tran;
        /// <summary>
        /// Recreated on every SalvarRegistro call against that call's new connection.
        /// </summary>
        PessoaDAO rmDAO;
        /// <summary>
        /// SalvarRegistro replaces this instance with a fresh ConexaoSql before opening a
        /// connection, and no other member reads the field.
        /// </summary>
        ConexaoSql conexaoSQL = new ConexaoSql();

        /// <summary>
        /// Deletes a person after checking the "D" permission for the form and the logged-in user.
        /// A denial shows a notice and returns false before any connection is opened. The method
        /// returns whatever the DAO's ExcluirRegistro returns; the audit row and the success
        /// message follow that call while the connection is still open.
        /// </summary>
        public Boolean ExcluirRegistro(Pessoa model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // The using block disposes the connection whether the DAO or the audit call
                // finishes or throws.
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    ret = rmDAO.ExcluirRegistro(model);
                    // The audit is recorded under ConfigRetaguarda.IdUsuario, while the permission
                    // was checked with IdLogin. Across this class the codes "0", "1" and "2" go
                    // with the insert, change and delete texts.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pessoa", "Excluir o registro : " + model.pessoa_id + " com nome : " + model.nome_pessoa, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.pessoa_id + " com nome : " + model.nome_pessoa + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception erp)
            {
                throw erp;

            }
            return ret;
        }

        /// <summary>
        /// Returns null without touching the database when Id is empty or when
        /// UteisForms.ValidaConvertStringTOInt rejects it; otherwise it parses Id and returns the
        /// DAO's lookup. Example: "42" is parsed to 42 and looked up, while "4a" yields null.
        /// </summary>
        public Pessoa LocalizarRegistro(string Id)
        {
            Pessoa rm = null;
            if (Id == "")
                return rm;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql mydb = new ConexaoSql();

                    using (SqlConnection conn = mydb.Open())
                    {
                        PessoaDAO rmDAO = new PessoaDAO(conn);
                        rm = rmDAO.LocalizarRegistro(int.Parse(Id));
                        // Closes through the helper before the using block disposes the connection
                        // that the helper returned.
                        mydb.Close();
                    }

                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Unlike LocalizarRegistro, the text is not checked as numeric. Any non-empty value goes
        /// straight to the DAO's CPF lookup, and only "" short-circuits to null.
        /// </summary>
        public Pessoa LocalizarRegistrocpf(string Id)
        {
            Pessoa rm = null;
            if (Id == "")
                return rm;

            try
            {


                ConexaoSql mydb = new ConexaoSql();

                using (SqlConnection conn = mydb.Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    rm = rmDAO.LocalizarRegistroCPF(Id);
                    mydb.Close();
                }
            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Same flow as LocalizarRegistrocpf, but the text goes to the DAO's phone lookup.
        /// </summary>
        public Pessoa LocalizarRegistroTelefone(string Id)
        {
            Pessoa rm = null;
            if (Id == "")
                return rm;

            try
            {


                ConexaoSql mydb = new ConexaoSql();

                using (SqlConnection conn = mydb.Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    rm = rmDAO.LocalizarRegistroTelefone(Id);
                    mydb.Close();
                }
            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Id is converted with Convert.ToInt32, so non-numeric text throws a FormatException that
        /// is rethrown; it does not return false. A null Id passes the empty-string guard and
        /// converts to 0.
        /// </summary>
        public Boolean PessoaExiste(string Id)
        {
            Boolean ret = false;
            if (Id == "")
                return false;

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    // The DAO's boolean is returned unchanged.
                    ret = rmDAO.PessoaExiste(Convert.ToInt32(Id));

                }

            }
            catch (Exception erp)
            {
                throw erp;

            }
            return ret;
        }

        /// <summary>
        /// TipoPessoa is passed through unchanged. The id follows the same Convert.ToInt32 rules as
        /// in PessoaExiste, and the DAO's result is returned.
        /// </summary>
        public Boolean AtualizaTipoPessoa(string TipoPessoa, string Id)
        {
            Boolean ret = false;
            if (Id == "")
                return false;

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    ret = rmDAO.AtualizarTipoPessoa(TipoPessoa, Convert.ToInt32(Id));

                }

            }
            catch (Exception erp)
            {
                throw erp;

            }
            return ret;
        }

        /// <summary>
        /// Convenience overload that discards the outcome text. A caller that passes false for
        /// MostrarMensagem and still needs that text should use the overload with the out
        /// parameter.
        /// </summary>
        public Boolean SalvarRegistro(Pessoa model, string _acao, Form Form, string NomeForm, Boolean MostrarMensagem)
        {
            string mensagem;
            // All checks, the transaction and the messages live in the overload below.
            return SalvarRegistro(model, _acao, Form, NomeForm, MostrarMensagem, out mensagem);
        }

        /// <summary>
        /// Validates the form, rejects a duplicate name, then updates when _acao is "alterar" and
        /// inserts for any other value, all inside one transaction. On every path except a
        /// ValidaSalvar failure, mensagem ends up holding the notice or success text, whether or
        /// not a dialog is shown. Returns false on a validation, duplicate or permission failure
        /// and true after the commit.
        /// </summary>
        public Boolean SalvarRegistro(Pessoa model, string _acao, Form Form, string NomeForm, Boolean MostrarMensagem, out string mensagem)
        {
            mensagem = string.Empty;
            if (!ValidaSalvar(model, Form))
                return false;

            // Duplicate check on nome_pessoa in table pessoa, given the key column and this
            // model's pessoa_id. It runs before any connection is opened here.
            if (UteisForms.ValidarDuplicidade("pessoa_id", model.pessoa_id.ToString(), "nome_pessoa", "pessoa", model.nome_pessoa))
            {
                mensagem = "Nome : " + model.nome_pessoa + " já existe!";
                if (MostrarMensagem)
                    MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Boolean ret = false;
            try
            {
                conexaoSQL = new ConexaoSql();
                // The connection is opened and the transaction started before the permission
                // check, so a user who is then refused still causes both to be created.
                using (conn = conexaoSQL.Open())
                {
                    // The transaction is passed to the DAO's write call; the audit call takes no
                    // transaction argument.
                    tran = conn.BeginTransaction();
                    rmDAO = new PessoaDAO(conn);

                    // Only the exact lowercase text "alterar" selects the update; "Alterar", "" or
                    // "incluir" all fall through to the insert branch.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            mensagem = "Usuário sem acesso a atualizar dados!";
                            if (MostrarMensagem)
                                MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here leaves the using block without reaching Commit.
                            return false;
                        }

                        rmDAO.AtualizarRegistro(model, tran);
                        // This audit uses model.usuario_alteracao_id, not the session user
                        // ConfigRetaguarda.IdUsuario that most other methods pass.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pessoa", "Alterou o registro : " + model.pessoa_id + " com descrição : " + model.nome_pessoa, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        mensagem = "Registro : " + model.pessoa_id + " com descrição : " + model.nome_pessoa + " alterado com sucesso!";
                        if (MostrarMensagem)
                            MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            mensagem = "Usuário sem acesso a incluir dados!";
                            if (MostrarMensagem)
                                MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        rmDAO.InserirRegistro(model, tran);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pessoa", "Inseriu o registro : " + model.pessoa_id + " com descrição : " + model.nome_pessoa, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        mensagem = "Registro : " + model.pessoa_id + " com descrição : " + model.nome_pessoa + " inserido com sucesso!";
                        if (MostrarMensagem)
                            MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;

                    }
                    // Reached only after one branch has finished without throwing. An exception
                    // anywhere earlier jumps to the catch with the transaction uncommitted.
                    tran.Commit();

                }

            }
            catch (Exception erp)
            {
                // The error is reported through MsgErroException with the method name prefixed,
                // then rethrown.
                MsgErroException.GeraMsgException("Metodo : PessoaBll.SalvarRegistro\n Erro :" + erp.Message);
                throw erp;
            }
            return ret;
        }

        /// <summary>
        /// Only checks that a form was supplied. The model is never inspected, so any Pessoa passes
        /// when NomeForm is not null.
        /// </summary>
        public Boolean ValidaSalvar(Pessoa model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists one supplier's entry notes from data_inicial to data_final, both ends included
        /// because of BETWEEN, newest first, joined to pessoa for the supplier name. The dates
        /// become text through Convert.ToString and are quoted through TrataAspas; pessoa_id is
        /// appended as it stands. NOLOCK reads without waiting on shared locks, so rows from
        /// uncommitted writes can appear.
        /// </summary>
        public DataTable CarregaHistoricoCompraNotas(HistoricoCompraVenda model)
        {
            DataTable dt = null;
            string sql = "SELECT E.nf_entrada_id " +
                        "  ,   E.numero_nota " +
                        "  , E.data_entrada " +
                        "  , P.nome_pessoa " +
                        "  , E.valor_nf " +
                        "  FROM nf_entrada E(NOLOCK) " +
                        " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = E.fornecedor_id) " +
                        " WHERE " +
                        " E.data_entrada BETWEEN '" + TrataAspas(Convert.ToString(model.data_inicial)) + "' AND '" + TrataAspas(Convert.ToString(model.data_final)) + "'  " +
                        " AND E.fornecedor_id = " + model.pessoa_id + " " +
                        " ORDER BY E.data_entrada DESC";
            try
            {
                // getDataTable runs the finished SQL text; its exceptions are rethrown.
                dt = UteisForms.getDataTable(sql);
            }
            catch (Exception er)
            {
                throw er;
            }

            return dt;
        }
        /// <summary>
        /// Returns the item lines of one entry note with product name, barcode and the cost
        /// breakdown columns, filtered only by the given note id.
        /// </summary>
        public DataTable CarregaHistoricoCompraItens(int IdNfEntrada)
        {
            DataTable dt = null;
            string sql = "        SELECT P.produto_id , P.nome_produto , P.ean_principal , I.quantidade , I.preco_custo_fornecedor , " +
                        " I.valor_desconto , I.valor_ipi , I.valor_frete , I.valor_icms_st , I.valor_despesas , I.preco_custo_liquido , I.valor_total " +
                        " FROM nf_entrada_itens I " +
                        " INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id) " +
                        "  WHERE I.nf_entrada_id = " + IdNfEntrada + "";
            try
            {
                dt = UteisForms.getDataTable(sql);
            }
            catch (Exception er)
            {
                throw er;
            }

            return dt;
        }

        /// <summary>
        /// Enumerating GeraEstatisticaCompra to the end here makes its query run, and its
        /// connection close, inside this call. The ArrayList holds PessoaEstatistica items.
        /// </summary>
        public ArrayList CarregaEstatisticaCompra(HistoricoCompraVenda model)
        {
            var result = new ArrayList();
            var moeda = GeraEstatisticaCompra(model);
            foreach (var acc in moeda)
            {
                result.Add(acc);
            }
            return result;
        }

        /// <summary>
        /// Iterator: no SQL runs until the first MoveNext, and the connection and reader stay open
        /// until enumeration ends or the enumerator is disposed. Notes are summed per month and
        /// year, and the CASE turns each month number into a Portuguese month name followed by "/"
        /// and the year. For example, month 3 yields "Março/" plus the year digits. The query has
        /// no ORDER BY, so the server decides the order of the months.
        /// </summary>
        IEnumerable<PessoaEstatistica> GeraEstatisticaCompra(HistoricoCompraVenda model)
        {
            string sql = " SELECT CASE MONTH(data_entrada)  " +
                         " WHEN 1  THEN 'Janeiro/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 2  THEN 'Fevereiro/' +   CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 3  THEN 'Março/' + CAST(YEAR(data_entrada) AS VARCHAR)   " +
                         " WHEN 4  THEN 'Abril/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 5  THEN 'Maio/' + CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 6  THEN 'Junho/' +  CAST(YEAR(data_entrada) AS VARCHAR)   " +
                         " WHEN 7  THEN 'Julho/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 8  THEN 'Agosto/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 9  THEN 'Setembro/' +  CAST(YEAR(data_entrada) AS VARCHAR)   " +
                         " WHEN 10 THEN 'Outubro/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 11 THEN 'Novembro/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " WHEN 12 THEN 'Dezembro/' +  CAST(YEAR(data_entrada) AS VARCHAR)  " +
                         " END AS mes,\t SUM(valor_nf) AS valor_nf " +
                         " FROM nf_entrada (NOLOCK)  " +
                         " WHERE " +
                         " data_entrada BETWEEN '" + TrataAspas(Convert.ToString(model.data_inicial)) + "' AND '" + TrataAspas(Convert.ToString(model.data_final)) + "'  " +
                         " AND fornecedor_id = " + model.pessoa_id + " " +
                         " GROUP BY   " +
                         " MONTH(data_entrada)  " +
                         " , YEAR(data_entrada) ";
            ConexaoSql mydb = new ConexaoSql();
            using (SqlConnection conn = mydb.Open())
            using (SqlCommand command = conn.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;

                // The reader is disposed before the command and the connection, in the reverse
                // order of the using statements.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Column 0 is read as a string and column 1 as a decimal. If SUM(valor_nf)
                        // had any other SQL type, GetDecimal would throw InvalidCastException.
                        yield return new PessoaEstatistica
                        {
                            MesAno = reader.GetString(0),
                            Total = reader.GetDecimal(1)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Lists sale notes in the date range, skipping those whose status_sefaz is 3 or 101. Tipo
        /// "Cliente" or "Funcionario" filters by the note's pessoa_id, and "Vendedor" filters by
        /// vendedor_id; the comparison is case-sensitive. Any other Tipo adds neither a filter nor
        /// the ORDER BY, so the notes of every person in the range come back in no set order.
        /// </summary>
        public DataTable CarregaHistoricoVendaNotas(HistoricoCompraVenda model, string Tipo)
        {
            DataTable dt = null;
            string sql = "SELECT E.nf_saida_id " +
                        "  ,   E.numero_nota " +
                        "  , E.data_emissao " +
                        "  , P.nome_pessoa " +
                        "  , E.valor_nf " +
                        "  FROM nf_saida E(NOLOCK) " +
                        " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = E.pessoa_id) " +
                        " WHERE E.status_sefaz not in (3,101) AND " +
                        " E.data_emissao BETWEEN '" + TrataAspas(Convert.ToString(model.data_inicial)) + "' AND '" + TrataAspas(Convert.ToString(model.data_final)) + "' ";

            if (Tipo == "Cliente" || Tipo == "Funcionario")
            {
                // The person filter and the ORDER BY are appended together, so each recognised
                // Tipo gets both.
                sql = sql + "  AND E.pessoa_id = " + model.pessoa_id + " " +
                        " ORDER BY E.data_emissao DESC";
            }

            if (Tipo == "Vendedor")
            {
                sql = sql + "  AND E.vendedor_id = " + model.pessoa_id + " " +
                        " ORDER BY E.data_emissao DESC";
            }

            try
            {
                dt = UteisForms.getDataTable(sql);
            }
            catch (Exception er)
            {
                throw er;
            }

            return dt;
        }

        /// <summary>
        /// Item lines of one sale note with sale price, discount and total.
        /// </summary>
        public DataTable CarregaHistoricoVendaItens(int IdNfSaida)
        {
            DataTable dt = null;
            string sql = " SELECT P.produto_id , P.nome_produto , P.ean_principal , I.quantidade , I.preco_venda , " +
                        "       I.valor_desconto , I.valor_total " +
                        "   FROM nf_saida_itens I " +
                        "                                               INNER JOIN produto P (NOLOCK)ON(P.produto_id = I.produto_id) " +
                        "    WHERE I.nf_saida_id = " + IdNfSaida + "";
            try
            {
                dt = UteisForms.getDataTable(sql);
            }
            catch (Exception er)
            {
                throw er;
            }

            return dt;
        }

        /// <summary>
        /// Same materialisation as CarregaEstatisticaCompra, passing Tipo through to choose the
        /// person column.
        /// </summary>
        public ArrayList CarregaEstatisticaVenda(HistoricoCompraVenda model, string Tipo)
        {
            var result = new ArrayList();
            var moeda = GeraEstatisticaVenda(model, Tipo);
            foreach (var acc in moeda)
            {
                result.Add(acc);
            }
            return result;

        }

        /// <summary>
        /// Sale-side counterpart of GeraEstatisticaCompra, with the same month labels and reader
        /// mapping. The person filter is appended before GROUP BY, so it limits which notes are
        /// summed. With a Tipo other than the three recognised values, every note in the range is
        /// totalled per month. This query applies no status_sefaz condition.
        /// </summary>
        IEnumerable<PessoaEstatistica> GeraEstatisticaVenda(HistoricoCompraVenda model, string Tipo)
        {
            string sql = " SELECT CASE MONTH(data_emissao)  " +
                         " WHEN 1  THEN 'Janeiro/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 2  THEN 'Fevereiro/' +   CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 3  THEN 'Março/' + CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 4  THEN 'Abril/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 5  THEN 'Maio/' + CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 6  THEN 'Junho/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 7  THEN 'Julho/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 8  THEN 'Agosto/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 9  THEN 'Setembro/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 10 THEN 'Outubro/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 11 THEN 'Novembro/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " WHEN 12 THEN 'Dezembro/' +  CAST(YEAR(data_emissao) AS VARCHAR)  " +
                         " END AS mes,\t SUM(valor_nf) AS valor_nf " +
                         " FROM nf_saida (NOLOCK)  " +
                         " WHERE " +
                         " data_emissao BETWEEN '" + TrataAspas(Convert.ToString(model.data_inicial)) + "' AND '" + TrataAspas(Convert.ToString(model.data_final)) + "' ";
            if (Tipo == "Cliente" || Tipo == "Funcionario")
            {
                // pessoa_id is concatenated as it stands, with no quoting.
                sql = sql + "  AND pessoa_id = " + model.pessoa_id;
            }
            if (Tipo == "Vendedor")
            {
                sql = sql + "  AND vendedor_id = " + model.pessoa_id;
            }

            // GROUP BY has to follow every WHERE condition, which is why it is appended last.
            sql = sql + " GROUP BY   " +
                        " MONTH(data_emissao)  " +
                        " , YEAR(data_emissao) ";
            ConexaoSql mydb = new ConexaoSql();
            using (SqlConnection conn = mydb.Open())
            using (SqlCommand command = conn.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = sql;

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        yield return new PessoaEstatistica
                        {
                            MesAno = reader.GetString(0),
                            Total = reader.GetDecimal(1)
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Returns the CaminhoFoto value of the parameters loaded by UteisForms.carregaParametro.
        /// That call is made while a ConexaoSql connection is open and a UteisForms instance has
        /// been built on it.
        /// </summary>
        public string CarregaCaminhoBanco()
        {
            string _ret = "";

            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    UteisForms utils = new UteisForms(conn);
                    Parametro parametro = new Parametro();
                    // The Parametro created on the line above is replaced by this result.
                    parametro = UteisForms.carregaParametro();

                    _ret = parametro.CaminhoFoto;
                }
            }
            catch (Exception)
            {

                // The bare throw rethrows with the original stack trace.
                throw;
            }
            return _ret;
        }

        /// <summary>
        /// Bank data rows for one person, as returned by the DAO's getDataTable.
        /// </summary>
        public DataTable CarregaDadoBancario(int IdPessoa)
        {
            DataTable dt = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDadoBancarioDAO rmDAO = new PessoaDadoBancarioDAO(conn);
                    dt = rmDAO.getDataTable(IdPessoa);
                }

            }
            catch (Exception)
            {
                throw;

            }
            return dt;
        }

        /// <summary>
        /// Commission-group rows for one person, as returned by the DAO's getDataTable.
        /// </summary>
        public DataTable CarregaGrupoComissao(int IdPessoa)
        {
            DataTable dt = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaGrupoComissaoDAO rmDAO = new PessoaGrupoComissaoDAO(conn);
                    dt = rmDAO.getDataTable(IdPessoa);
                }

            }
            catch (Exception)
            {
                throw;

            }
            return dt;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is pasted
        /// into. A null value comes back as null, which concatenates as an empty string. Example:
        /// "d'água" becomes "d''água".
        /// </summary>
        static string TrataAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// An empty DataInicial drops the date filter, and DataFinal is then ignored. Otherwise
        /// both strings are quoted into a BETWEEN on data_movimento and read by the server as the
        /// date text they hold.
        /// </summary>
        public DataTable CarregaDadoValeCredito(int IdPessoa, string DataInicial, string DataFinal)
        {
            DataTable dt = null;
            string sql = "";
            if (DataInicial == "")
            {
                // The int id is appended directly, so no quoting is needed for it.
                sql = "SELECT pessoa_vale_credito_id, data_movimento, nf_saida_id, valor , observacao FROM pessoa_vale_credito  (NOLOCK)   WHERE  pessoa_id = " + IdPessoa.ToString();
            }
            else
            {
                sql = "SELECT pessoa_vale_credito_id, data_movimento, nf_saida_id, valor , observacao FROM pessoa_vale_credito  (NOLOCK)   WHERE  pessoa_id = " + IdPessoa.ToString() + " and data_movimento BETWEEN '" + TrataAspas(DataInicial) + "' AND '" + TrataAspas(DataFinal) + "'";
            }
            try
            {
                dt = UteisForms.getDataTable(sql);
            }
            catch (Exception er)
            {
                throw er;
            }

            return dt;
        }

        /// <summary>
        /// Loyalty-point entries of one person. The LEFT JOIN keeps entries that have no sale note,
        /// and no column of b is selected. An empty DataInicial returns all entries of the person.
        /// </summary>
        public DataTable CarregaDadoCartaoFilidade(int IdPessoa, string DataInicial, string DataFinal)
        {
            DataTable dt = null;
            string sql = "";
            if (DataInicial == "")
            {
                sql = "SELECT a.pessoa_cartao_fidelidade_id, a.data_cadastro, a.nf_saida_id, a.quantidade_ponto FROM pessoa_cartao_fidelidade a (NOLOCK) LEFT JOIN nf_saida b (NOLOCK) on a.nf_saida_id = b.nf_saida_id   WHERE  a.pessoa_id = " + IdPessoa.ToString();
            }
            else
            {
                // Casting data_cadastro to date drops the time of day, so an entry registered late
                // on the DataFinal day still falls inside the range.
                sql = "SELECT a.pessoa_cartao_fidelidade_id, a.data_cadastro, a.nf_saida_id, a.quantidade_ponto FROM pessoa_cartao_fidelidade a (NOLOCK) LEFT JOIN nf_saida b (NOLOCK) on a.nf_saida_id = b.nf_saida_id   WHERE  a.pessoa_id = " + IdPessoa.ToString() + " and cast(a.data_cadastro as date) BETWEEN '" + TrataAspas(DataInicial) + "' AND '" + TrataAspas(DataFinal) + "'";
            }
            try
            {
                dt = UteisForms.getDataTable(sql);
            }
            catch (Exception er)
            {
                throw er;
            }

            return dt;
        }

        /// <summary>
        /// An empty cpf returns null without a query. Otherwise the new TipoPessoa is replaced by
        /// whatever the DAO's carregaTipoPessoa returns for the cpf and the name.
        /// </summary>
        public TipoPessoa LocalizaRegistroTipoPessoa(string cpf, string NomePessoa)
        {
            if (cpf == "")
                return null;
            TipoPessoa rm = new TipoPessoa();

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    rm = rmDAO.carregaTipoPessoa(cpf, NomePessoa);
                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Takes an int id, so there is no empty-string guard. Returns the DAO's LocalizarRegistro
        /// result in place of the placeholder Pessoa.
        /// </summary>
        public Pessoa LocalizaRegistroPessoaAlteraGrupo(int IdPessoa)
        {
            Pessoa rm = new Pessoa();

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO rmDAO = new PessoaDAO(conn);
                    rm = rmDAO.LocalizarRegistro(IdPessoa);
                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Updates when _acao is "alterar" and inserts otherwise, checking the permission after the
        /// connection is open. No duplicate check and no transaction are used. The audit row and
        /// the message follow the DAO call, and the helper is closed before the using block
        /// disposes the connection.
        /// </summary>
        public Boolean SalvarRegistroRepresentante(PessoaRepresentante model, string _acao, Form Form, string NomeForm)
        {

            Boolean ret = false;
            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    PessoaRepresentanteDAO _representanteDAO = new PessoaRepresentanteDAO(conn);


                    // Same exact, case-sensitive "alterar" test as SalvarRegistro.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _representanteDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Representante", "Alterou o registro : " + model.pessoa_representante_id + " nome : " + model.nome_representante, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pessoa_representante_id + " nome : " + model.nome_representante + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _representanteDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Representante", "Inseriu o registro : " + model.pessoa_representante_id + " nome : " + model.nome_representante, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pessoa_representante_id + " com descrição : " + model.nome_representante + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;

                    }
                    mydb.Close();

                }

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// Representatives of one person as a DataTable.
        /// </summary>
        public DataTable CarregaDadosRepresenatante(int IdPessoa)
        {
            DataTable dt = null;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaRepresentanteDAO _representanteDAO = new PessoaRepresentanteDAO(conn);
                    dt = _representanteDAO.getDataTable(IdPessoa);
                }

            }
            catch (Exception erp)
            {
                throw erp;

            }
            return dt;
        }

        /// <summary>
        /// Same sequence as ExcluirRegistro, applied to a representative: the "D" permission first,
        /// then the DAO delete, an audit row with code "2" and the message.
        /// </summary>
        public Boolean ExcluirRegistroRepresentante(PessoaRepresentante model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaRepresentanteDAO _representanteDAO = new PessoaRepresentanteDAO(conn);
                    ret = _representanteDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Representante", "Excluir o registro : " + model.pessoa_representante_id + " nome : " + model.nome_representante, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.pessoa_representante_id + "  nome : " + model.nome_representante + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception erp)
            {
                throw erp;

            }
            return ret;
        }

        /// <summary>
        /// Deletes one commission-group link with no permission check and no audit row; only the
        /// message follows the DAO call.
        /// </summary>
        public Boolean ExcluirRegistroGrupoComissao(PessoaGrupoComissao model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaGrupoComissaoDAO _grupoComissao = new PessoaGrupoComissaoDAO(conn);
                    ret = _grupoComissao.ExcluirRegistro(model);
                    MessageBox.Show("Registro excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// Returns the DAO's result for the representative id, replacing the placeholder created
        /// first.
        /// </summary>
        public PessoaRepresentante LocalizaRegistroRepresentante(int IdRepresentante)
        {
            PessoaRepresentante rm = new PessoaRepresentante();

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaRepresentanteDAO _representanteDAO = new PessoaRepresentanteDAO(conn);
                    rm = _representanteDAO.LocalizarRegistro(IdRepresentante);
                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Rejects a duplicate conta_bancaria before opening any connection. It then splits into
        /// update or insert on "alterar", as SalvarRegistroRepresentante does, with the audit area
        /// "Conta Bancária".
        /// </summary>
        public Boolean SalvarRegistroDadosBancarios(PessoaDadoBancario model, string _acao, Form Form, string NomeForm)
        {
            if (UteisForms.ValidarDuplicidade("pessoa_dado_bancario_id", model.pessoa_dado_bancario_id.ToString(), "conta_bancaria", "pessoa_dado_bancario", model.conta_bancaria))
            {
                MessageBox.Show("Conta Bancária : " + model.conta_bancaria + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Boolean ret = false;
            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    PessoaDadoBancarioDAO _dadoBancarioDAO = new PessoaDadoBancarioDAO(conn);


                    // An update needs the "A" permission and an insert needs "I", both checked on
                    // an already open connection.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dadoBancarioDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conta Bancária", "Alterou o registro : " + model.pessoa_dado_bancario_id + " conta : " + model.conta_bancaria, NomeForm, "1",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pessoa_dado_bancario_id + " conta : " + model.conta_bancaria + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dadoBancarioDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conta Bancária", "Inseriu o registro : " + model.pessoa_dado_bancario_id + " conta : " + model.conta_bancaria, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pessoa_dado_bancario_id + " conta : " + model.conta_bancaria + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;

                    }
                    mydb.Close();

                }

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// An update uses the back-office permission check. An insert picks its check by NomeForm:
        /// from FrmSangriaSuprimentoRecebimento it asks LoginDAO.verificaAcesso with the front-till
        /// login and module; from any other form it uses the back-office Permissoes with "I". On
        /// both insert paths the audit row is written before the DAO insert.
        /// </summary>
        public Boolean SalvarRegistroDadosValeCredito(Pessoa_ValeCredito model, string _acao, Form Form, string NomeForm)
        {

            Boolean ret = false;
            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    Pessoa_ValeCreditoDAO _dadoValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);


                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dadoValeCreditoDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Pessoa Vale Crédito", "Alterou o registro : " + model.pessoa_vale_credito_id + " pessoa : " + model.pessoa_id, NomeForm, "1",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.pessoa_vale_credito_id + " pessoa : " + model.pessoa_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        // Exact name comparison: only this form takes the front-till path.
                        if (NomeForm == "FrmSangriaSuprimentoRecebimento")
                        {
                            POJOS.PermissaoNFEC objPer = DAO.LoginDAO.verificaAcesso(ConfigFrenteCaixa.IdLogin, "VALE CREDITO", 1, ConfigFrenteCaixa.Modulo);
                            // A missing permission record is treated as a denial, and a record
                            // with Permitir "N" is also denied. Any other Permitir value lets the
                            // insert go on. Example: null is refused, "N" is refused, "S" is
                            // allowed.
                            if (objPer != null)
                            {
                                if (objPer.Permitir == "N")
                                {
                                    MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    return false;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            // Front-till inserts are audited under ConfigFrenteCaixa.IdOperador,
                            // not the back-office user.
                            AuditoriaDAO.InsereRegistro(ConfigFrenteCaixa.IdOperador, UteisForms.DataServidor(), "Vale Credito", "Inseriu o registro : " + model.pessoa_vale_credito_id + " conta : " + model.pessoa_id, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        }
                        else
                        {
                            if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                            {
                                MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return false;
                            }
                            AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Vale Credito", "Inseriu o registro : " + model.pessoa_vale_credito_id + " conta : " + model.pessoa_id, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        }
                        // The insert runs only after the chosen permission path has passed and
                        // written its audit row.
                        _dadoValeCreditoDAO.InserirRegistro(model);
                       
                        MessageBox.Show("Registro : " + model.pessoa_vale_credito_id + " data : " + model.pessoa_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;

                    }
                    mydb.Close();

                }

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// Every call inserts a manual loyalty credit; there is no update branch and _acao is not
        /// read. The "I" permission is required, and the audit row is written before the DAO
        /// insert.
        /// </summary>
        public Boolean SalvarRegistroPontos(PessoaCartaoFidelidade model, string _acao, Form Form, string NomeForm)
        {

            Boolean ret = false;
            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    var dao = new PessoaCartaoFidelidadeDAO(conn);
                    if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cartao Fidelidade - Credito Manual", "Inseriu o registro : " + model.pessoa_cartao_fidelidade_id + " conta : " + model.pessoa_id, NomeForm, "0", UteisEmpresa.IdEmpresa);
                    dao.InserirRegistro(model);
                    MessageBox.Show("Registro : " + model.pessoa_cartao_fidelidade_id + " data : " + model.pessoa_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ret = true;

                }
                // This Close runs after the using block has already disposed the connection.
                mydb.Close();

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// Inserts a commission-group link with no permission check, audit row or message. Returns
        /// true once the DAO returns without throwing.
        /// </summary>
        public Boolean SalvarRegistroGrupoComissao(PessoaGrupoComissao model, string _acao, Form Form, string NomeForm)
        {

            Boolean ret = false;
            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    PessoaGrupoComissaoDAO dao = new PessoaGrupoComissaoDAO(conn);


                    // Only the insert runs; _acao, Form and NomeForm do not affect the outcome.
                    dao.InserirRegistro(model);
                    ret = true;

                    mydb.Close();

                }

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// Calls the DAO's ExcluirRegistroPessoa with the given model and returns true whenever
        /// that call does not throw.
        /// </summary>
        public Boolean ExcluirGrupoComissaoTodos(PessoaGrupoComissao rm)
        {

            Boolean ret = false;
            try
            {
                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    PessoaGrupoComissaoDAO dao = new PessoaGrupoComissaoDAO(conn);


                    dao.ExcluirRegistroPessoa(rm);
                    ret = true;

                    mydb.Close();

                }

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// True when the DAO's LocalizarRegistro for the person and group pair returns a value
        /// above zero. Example: 0 gives false, while 1 or 3 give true.
        /// </summary>
        public Boolean LocalizarPessoaGrupoComissao(int pessoaId, int grupoId)
        {
            Boolean ret = false;
            try
            {

                ConexaoSql mydb = new ConexaoSql();
                using (SqlConnection conn = mydb.Open())
                {
                    PessoaGrupoComissaoDAO dao = new PessoaGrupoComissaoDAO(conn);

                    if (dao.LocalizarRegistro(pessoaId, grupoId) > 0)
                    {
                        ret = true;
                    }
                    mydb.Close();

                }

            }
            catch (Exception er)
            {
                throw er;
            }
            return ret;
        }

        /// <summary>
        /// Bank record looked up by its own id, not by the person id.
        /// </summary>
        public PessoaDadoBancario LocalizaRegistroDadosBancarios(int IdPessoaDadoBancario)
        {
            PessoaDadoBancario rm = new PessoaDadoBancario();

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDadoBancarioDAO _dadoBancarioDAO = new PessoaDadoBancarioDAO(conn);
                    rm = _dadoBancarioDAO.LocalizarRegistro(IdPessoaDadoBancario);
                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Voucher record looked up by its own id; the placeholder is replaced by the DAO's result.
        /// </summary>
        public Pessoa_ValeCredito LocalizaRegistroDadosValeCredito(int IdPessoaValeCredito)
        {
            Pessoa_ValeCredito rm = new Pessoa_ValeCredito();

            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    Pessoa_ValeCreditoDAO _dadoValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                    rm = _dadoValeCreditoDAO.LocalizarRegistro(IdPessoaValeCredito);
                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }


        /// <summary>
        /// Same delete sequence as ExcluirRegistro, applied to bank data, with the audit area
        /// "Conta Bancária" and code "2".
        /// </summary>
        public Boolean ExcluirRegistroDadosBancarios(PessoaDadoBancario model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDadoBancarioDAO _dadoBancarioDAO = new PessoaDadoBancarioDAO(conn);
                    ret = _dadoBancarioDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conta Bancária", "Excluir o registro : " + model.pessoa_dado_bancario_id + " conta bancária: " + model.conta_bancaria, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.pessoa_dado_bancario_id + "  conta bancária : " + model.conta_bancaria + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception erp)
            {
                throw erp;

            }
            return ret;
        }

        /// <summary>
        /// Builds a complete client Pessoa from loose address values. Only tipo_cliente is "S";
        /// every other role flag is "N". The document, contact, information and sales sub-objects
        /// are filled with empty strings, zeros and nulls, except for the supplied cpfcnpj. Returns
        /// the object that the DAO's InserirRegistro returns.
        /// </summary>
        public Pessoa InsereClienteEntrega(string Nome, string RazaoSocial, string Logradouro, string numero, string bairro, string complemento, string referencia, string cep, string cidade, string uf, string telfone, string cpfcnpj, string codibge)
        {
            Pessoa rm = null;
            try
            {
                rm = new Pessoa();
                rm.nome_pessoa = Nome;
                rm.razao_social = RazaoSocial;
                rm.tipo_cliente = "S";
                rm.tipo_fornecedor = "N";
                rm.tipo_fabricante = "N";
                rm.tipo_funcionario = "N";
                rm.tipo_transportador = "N";
                rm.tipo_emitente = "N";
                rm.tipo_vendedor = "N";
                rm.tipo_tecnico = "N";
                rm.tipo_entregador = "N";
                rm.codigo_migracao = "";
                // Ties the new person to the current company from UteisEmpresa.
                rm.empresa_id = UteisEmpresa.IdEmpresa;


                PessoaEndereco endereco = new PessoaEndereco();
                endereco.logradouro = Logradouro;
                endereco.numero = numero;
                endereco.complemento = complemento;
                endereco.referencia = referencia;
                endereco.bairro = bairro;
                endereco.cep = cep;
                endereco.codibge = codibge;
                endereco.codigo_pais = 1058; //codigo Brasil
                rm.EnderecoPessoa = endereco;

                PessoaDocumento doc = new PessoaDocumento();
                doc.ie = "";
                doc.im = "";
                doc.cpfCnpj = cpfcnpj;
                doc.rg = "";
                doc.orgao_emissor_rg = "";
                doc.data_emissao_rg = null;
                doc.pis = "";
                doc.cnh = "";
                doc.ctps = "";
                doc.titulo_eleitor = "";
                doc.titulo_zona = "";
                doc.titulo_secao = "";
                rm.DocumentoPessoa = doc;

                PessoaContato pc = new PessoaContato();
                pc.nome_contato = "";
                pc.telefone_celular = "";
                pc.telefone_residencial = "";
                pc.telefone_comercial = "";
                pc.facebook = "";
                pc.whatsapp = "";
                pc.email = "";
                pc.site = "";
                pc.linkedin = "";
                pc.skype = "";
                rm.ContatoPessoa = pc;

                PessoaInformacao pi = new PessoaInformacao();
                pi.foto = null;
                pi.data_ultimavenda = null;
                pi.data_ultimacompra = null;
                pi.data_nascimento = null;
                pi.nome_pai = "";
                pi.nome_mae = "";
                pi.local_trabalho = "";
                pi.renda_mensal = 0;
                pi.cargo_id = 0;
                pi.data_admissao = null;
                pi.data_demissao = null;
                pi.tipo_sanguineo = "";
                pi.naturalidade = "";
                pi.escolaridade = "";
                pi.nome_conjuge = "";
                pi.quantidade_filhos = 0;
                pi.observacao = "";
                pi.foto_caminho = null;
                rm.InformacaoPessoa = pi;

                PessoaVenda pv = new PessoaVenda();
                pv.rota_id = 0;
                pv.vendedor_id = 0;
                pv.planoconta_id = 0;
                pv.tipo_venda_id = 0;
                pv.departamento_id = 0;
                pv.descontomaximo = 0;
                pv.limitecredito = 0;
                pv.saldo_credor = 0;
                pv.saldo_devedor = 0;
                pv.vendedor = "N";
                pv.bloqueio = "";
                pv.motivo_bloqueio = "";
                pv.tipo_bloqueio = "";
                pv.senha_farmacia_popular = "";
                pv.senha_palm = "";
                pv.login_palm = "";
                pv.comissao_venda = 0;
                pv.condicao_pagamento_id = 0;
                rm.VendaPessoa = pv;


                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO PessoaDAO = new PessoaDAO(conn);
                    // Reassigning rm makes the caller receive the Pessoa returned by the DAO, not
                    // the one built above.
                    rm = PessoaDAO.InserirRegistro(rm);
                }

            }
            catch (Exception er)
            {
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Same construction as InsereClienteEntrega, taken from a CadastroCliente, with text
        /// fields upper-cased and passed through removeCaracteresEspeciais. A null name, street,
        /// number, reference or neighbourhood makes ToUpper throw NullReferenceException, which
        /// reaches the catch, is logged and is rethrown.
        /// </summary>
        public Pessoa InsereCliente(CadastroCliente obj)
        {
            Pessoa rm = null;
            try
            {
                rm = new Pessoa();
                // Name and company name get the same cleaned, upper-cased value.
                rm.nome_pessoa = UteisForms.removeCaracteresEspeciais(obj.nome.ToUpper());
                rm.razao_social = UteisForms.removeCaracteresEspeciais(obj.nome.ToUpper());
                rm.tipo_cliente = "S";
                rm.tipo_fornecedor = "N";
                rm.tipo_fabricante = "N";
                rm.tipo_funcionario = "N";
                rm.tipo_transportador = "N";
                rm.tipo_emitente = "N";
                rm.tipo_vendedor = "N";
                rm.tipo_tecnico = "N";
                rm.tipo_entregador = "N";
                rm.codigo_migracao = "";
                rm.empresa_id = UteisEmpresa.IdEmpresa;


                PessoaEndereco endereco = new PessoaEndereco();
                endereco.logradouro = UteisForms.removeCaracteresEspeciais(obj.endereco.ToUpper());
                endereco.numero = UteisForms.removeCaracteresEspeciais(obj.numero.ToUpper());
                endereco.complemento = "";
                endereco.referencia = UteisForms.removeCaracteresEspeciais(obj.referencia.ToUpper());
                endereco.bairro = UteisForms.removeCaracteresEspeciais(obj.bairro.ToUpper());
                endereco.cep = obj.cep;
                // The IBGE code comes from the current company, not from the client input.
                endereco.codibge = UteisEmpresa.CodIbge;
                endereco.codigo_pais = 1058; //codigo Brasil
                rm.EnderecoPessoa = endereco;

                PessoaDocumento doc = new PessoaDocumento();
                doc.ie = "";
                doc.im = "";
                doc.cpfCnpj = obj.cpf;

                doc.rg = "";
                doc.orgao_emissor_rg = "";
                doc.data_emissao_rg = null;
                doc.pis = "";
                doc.cnh = "";
                doc.ctps = "";
                doc.titulo_eleitor = "";
                doc.titulo_zona = "";
                doc.titulo_secao = "";
                rm.DocumentoPessoa = doc;

                PessoaContato pc = new PessoaContato();
                pc.nome_contato = "";
                // The single phone number supplied is stored as the mobile number.
                pc.telefone_celular = obj.telefone;
                pc.telefone_residencial = "";
                pc.telefone_comercial = "";
                pc.facebook = "";
                pc.whatsapp = "";
                pc.email = "";
                pc.site = "";
                pc.linkedin = "";
                pc.skype = "";
                rm.ContatoPessoa = pc;

                PessoaInformacao pi = new PessoaInformacao();
                pi.foto = null;
                pi.data_ultimavenda = null;
                pi.data_ultimacompra = null;
                pi.data_nascimento = null;
                pi.nome_pai = "";
                pi.nome_mae = "";
                pi.local_trabalho = "";
                pi.renda_mensal = 0;
                pi.cargo_id = 0;
                pi.data_admissao = null;
                pi.data_demissao = null;
                pi.tipo_sanguineo = "";
                pi.naturalidade = "";
                pi.escolaridade = "";
                pi.nome_conjuge = "";
                pi.quantidade_filhos = 0;
                pi.observacao = "";
                pi.foto_caminho = null;
                rm.InformacaoPessoa = pi;

                PessoaVenda pv = new PessoaVenda();
                pv.rota_id = 0;
                pv.vendedor_id = 0;
                pv.planoconta_id = 0;
                pv.tipo_venda_id = 0;
                pv.departamento_id = 0;
                pv.descontomaximo = 0;
                pv.limitecredito = 0;
                pv.saldo_credor = 0;
                pv.saldo_devedor = 0;
                pv.vendedor = "N";
                pv.bloqueio = "";
                pv.motivo_bloqueio = "";
                pv.tipo_bloqueio = "";
                pv.senha_farmacia_popular = "";
                pv.senha_palm = "";
                pv.login_palm = "";
                pv.comissao_venda = 0;
                pv.condicao_pagamento_id = 0;
                rm.VendaPessoa = pv;


                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    PessoaDAO PessoaDAO = new PessoaDAO(conn);
                    // The DAO's return value is not kept; the method returns the locally built
                    // object.
                    PessoaDAO.InserirRegistro(rm);
                }

            }
            catch (Exception er)
            {
                // Writes the message to the error log file before rethrowing.
                UteisForms.ArquivoLogErros("PessoaBll", "INSERECLIENTE", er.Message);
                throw er;

            }
            return rm;
        }

        /// <summary>
        /// Same delete sequence as ExcluirRegistro, applied to a credit voucher. The audit text
        /// identifies the voucher id and its pessoa_id.
        /// </summary>
        public Boolean ExcluirRegistroDadosValeCredito(Pessoa_ValeCredito model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    Pessoa_ValeCreditoDAO _dadoValeCreditoDAO = new Pessoa_ValeCreditoDAO(conn);
                    ret = _dadoValeCreditoDAO.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Conta Bancária", "Excluir o registro : " + model.pessoa_vale_credito_id + " pessoa_id: " + model.pessoa_id, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.pessoa_vale_credito_id + "  pessoa_id  : " + model.pessoa_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception erp)
            {
                throw erp;

            }
            return ret;
        }


    }
}
