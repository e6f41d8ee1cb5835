/*
 * Lists uninvoiced quotes or pre-sales for a grid and turns one of them into an open outgoing
 * invoice. CarregaOrcamentos and CarregaPreVenda pass their table name and client-name expression
 * to Carrega, which builds one query shared by both kinds. gerarNf reads the chosen origin and its
 * items first, then inserts the invoice, its items, the origin's link and an audit entry under one
 * transaction, rolling back and rethrowing on any error.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Lists the quotes (orcamento) or pre-sales (pre_venda) of a period that have no invoice yet
    /// and turns one of them into an open outgoing invoice: header, items and the link back to
    /// the origin, in one transaction. Taxes and CFOP are completed on the invoice screen, as
    /// for any open invoice.
    /// </summary>
    public class ImportaPreVendaOrcBll
    {
        public DataTable CarregaOrcamentos(string DataInicial, string DataFinal, string Consulta, string Coluna)
        {
            // Quotes show an empty client name when no person is linked.
            return Carrega("orcamento", "ISNULL(P.nome_pessoa, '')", DataInicial, DataFinal, Consulta, Coluna);
        }

        public DataTable CarregaPreVenda(string DataInicial, string DataFinal, string Consulta, string Coluna)
        {
            // Pre-sales fall back to the name typed on the pre-sale itself when no person is
            // linked.
            return Carrega("pre_venda", "ISNULL(P.nome_pessoa, O.nome_cliente)", DataInicial, DataFinal, Consulta, Coluna);
        }

        /// <summary>
        /// Columns in the order of the import screen's grid. Coluna is the filter combo index:
        /// 0 client name, 1 code, 2 seller name, 3 status.
        /// </summary>
        private DataTable Carrega(string tabela, string nomeCliente, string DataInicial, string DataFinal, string Consulta, string Coluna)
        {
            // Invalid dates throw instead of returning an empty table, so the caller must catch
            // the exception to show its message.
            if (!UteisForms.IsDate(DataInicial) || !UteisForms.IsDate(DataFinal))
                throw new Exception("Informe um período válido!");

            // Only rows of the current company with no invoice yet (nf_saida_id null or 0) are
            // listed; the column aliases are the grid's headers.
            string sql = " SELECT O." + tabela + "_id AS [Código], O.data_emissao AS [Emissão], ISNULL(O.pessoa_id, 0) AS [Cód. Cliente], " + nomeCliente + " AS Cliente, " +
                         " V.nome_pessoa AS Vendedor, O.subtotal AS [Sub. Total], O.acrescimos AS [Acréscimos], O.descontos AS Desconto, O.total_" + tabela + " AS Total, O.status_" + tabela + " AS Status " +
                         " FROM " + tabela + " O (NOLOCK) LEFT JOIN pessoa P (NOLOCK) ON (P.pessoa_id = O.pessoa_id) LEFT JOIN pessoa V (NOLOCK) ON (V.pessoa_id = O.vendedor_id) " +
                         " WHERE O.empresa_id = @empresa AND O.data_emissao >= @inicio AND O.data_emissao < @fim AND ISNULL(O.nf_saida_id, 0) = 0 ";
            // A null or blank search adds no filter; otherwise text is matched anywhere in the
            // column with LIKE, e.g. "silva" becomes %silva%.
            string consulta = (Consulta ?? "").Trim();
            if (consulta != "")
            {
                // Code search needs an integer: "12" adds a match on id 12, while "12a" adds 1 = 0
                // so the grid comes back empty instead of failing. Any Coluna other than "1", "2"
                // or "3", null included, searches the client name.
                if (Coluna == "1")
                    sql += UteisForms.ValidaConvertStringTOInt(consulta) ? " AND O." + tabela + "_id = @codigo " : " AND 1 = 0 ";
                else if (Coluna == "2")
                    sql += " AND V.nome_pessoa LIKE @consulta ";
                else if (Coluna == "3")
                    sql += " AND O.status_" + tabela + " LIKE @consulta ";
                else
                    sql += " AND " + nomeCliente + " LIKE @consulta ";
            }
            sql += " ORDER BY O." + tabela + "_id ";

            DataTable dt = new DataTable();
            using (SqlConnection conn = new ConexaoSql().Open())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                // All five parameters are always added, even those the chosen filter leaves out of
                // the SQL text.
                cmd.Parameters.Add("@empresa", SqlDbType.Int).Value = UteisEmpresa.IdEmpresa;
                cmd.Parameters.Add("@inicio", SqlDbType.DateTime).Value = Convert.ToDateTime(DataInicial).Date;
                // The end is midnight after DataFinal and is exclusive, so the whole last day
                // counts: a DataFinal on day 10 matches times up to just before day 11 at 00:00.
                // Dates are read in the current culture.
                cmd.Parameters.Add("@fim", SqlDbType.DateTime).Value = Convert.ToDateTime(DataFinal).Date.AddDays(1);
                cmd.Parameters.Add("@consulta", SqlDbType.NVarChar).Value = "%" + consulta + "%";
                cmd.Parameters.Add("@codigo", SqlDbType.Int).Value = UteisForms.ValidaConvertStringTOInt(consulta) ? int.Parse(consulta) : 0;
                new SqlDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// State (UF) of the client's address, used for the invoice's destination.
        /// </summary>
        public string buscaPessoa(string IdPessoa)
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                // int.Parse throws on a non-integer IdPessoa; a missing person or a null state
                // both give an empty string.
                NfSaida pessoa = new NfSaidaDAO(conn).LocalizarPessoa(int.Parse(IdPessoa));
                return pessoa != null ? (pessoa.Estado ?? "") : "";
            }
        }

        /// <summary>
        /// Generates an open invoice ("A") from quote or pre-sale Numero (OrcamentoOuPreVenda "O" or
        /// "P"), with the next number of the model, series and subseries given in nfSaida. The
        /// origin is marked as invoiced ('F' with its nf_saida_id).
        /// </summary>
        public bool gerarNf(NfSaida nfSaida, string NomeForm, int Numero, string OrcamentoOuPreVenda)
        {
            // Guards run in this order, each returning false, all but the first with a message:
            // kind "O" or "P", insert permission, a client, then both model and series.
            if (OrcamentoOuPreVenda != "O" && OrcamentoOuPreVenda != "P")
                return false;
            if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (nfSaida.pessoa_id <= 0)
            {
                MessageBox.Show("Registro " + Numero + " sem cliente informado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (string.IsNullOrEmpty(nfSaida.modelo) || string.IsNullOrEmpty(nfSaida.serie))
            {
                MessageBox.Show("Informe o modelo e a série da nota!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            string tabela = OrcamentoOuPreVenda == "O" ? "orcamento" : "pre_venda";
            // Quotes select a literal 0 in the nature column's position; pre-sales use their own
            // nature, 0 when null.
            string natureza = OrcamentoOuPreVenda == "O" ? "0" : "ISNULL(natureza_operacao_id, 0)";
            DateTime agora = UteisForms.DataServidor();

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                // Columns by position: 0 seller, 1 sale type, 2 subtotal, 3 additions, 4
                // discounts, 5 total, 6 invoice id, 7 nature. Both reads run before
                // BeginTransaction because Consulta's commands carry no transaction.
                DataTable origem = Consulta(conn, " SELECT vendedor_id, ISNULL(tipo_venda_id, 0), subtotal, acrescimos, descontos, total_" + tabela + ", ISNULL(nf_saida_id, 0), " + natureza +
                                                  " FROM " + tabela + " (NOLOCK) WHERE " + tabela + "_id = @id", Numero);
                // A non-zero invoice id means the origin was already invoiced, and it is rejected
                // like a missing record.
                if (origem.Rows.Count == 0 || Convert.ToInt32(origem.Rows[0][6]) != 0)
                {
                    MessageBox.Show("Registro " + Numero + " não encontrado ou já faturado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // Items come in the origin's item-id order, so the invoice's item numbers 1, 2, 3
                // follow that same order.
                DataTable itens = Consulta(conn, " SELECT I.produto_id, P.unidade_medida_id, I.quantidade, I.preco_vendido, I.percentual_desconto, I.descontos, I.percentual_acrescimo, I.acrescimos, I.total_item, I.local_estoque_id, I.data_validade, I.preco_custo " +
                                                 " FROM " + tabela + "_item I (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = I.produto_id) WHERE I." + tabela + "_id = @id ORDER BY I." + tabela + "_item_id", Numero);
                if (itens.Rows.Count == 0)
                {
                    MessageBox.Show("Registro " + Numero + " sem itens!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                DataRow o = origem.Rows[0];
                SqlTransaction tran = conn.BeginTransaction();
                try
                {
                    NfSaidaDAO nfSaidaDAO = new NfSaidaDAO(conn);
                    nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
                    nfSaida.subserie = nfSaida.subserie ?? "";
                    // The next note number is taken inside the transaction for the company,
                    // series, subseries and model; a null subseries is first stored as an empty
                    // string.
                    nfSaida.numero_nota = nfSaidaDAO.retornaNumeroNota(nfSaida.empresa_id, nfSaida.serie, nfSaida.subserie, nfSaida.modelo, tran);
                    // The caller's nfSaida is filled in place: exit date equals its emission date,
                    // and seller, sale type, nature and money totals come from the origin row.
                    nfSaida.data_saida = nfSaida.data_emissao;
                    nfSaida.vendedor_id = Convert.ToInt32(o[0]);
                    nfSaida.tipo_venda_id = Convert.ToInt32(o[1]);
                    nfSaida.natureza_operacao_id = Convert.ToInt32(o[7]);
                    nfSaida.valor_produtos = Convert.ToDecimal(o[2]);
                    nfSaida.valor_despesas = Convert.ToDecimal(o[3]);
                    nfSaida.valor_desconto = Convert.ToDecimal(o[4]);
                    nfSaida.valor_nf = Convert.ToDecimal(o[5]);
                    if (OrcamentoOuPreVenda == "O") nfSaida.orcamento_id = Numero; else nfSaida.pre_venda_id = Numero;
                    nfSaida.status_nf_saida = "A";
                    nfSaida.nf_importada = "N";
                    nfSaida.status_sefaz = 0;
                    nfSaida.data_cadastro = agora;
                    nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                    nfSaidaDAO.InserirRegistro(nfSaida, tran);

                    NfSaidaItensDAO itensDAO = new NfSaidaItensDAO(conn);
                    int numeroItem = 0;
                    foreach (DataRow i in itens.Rows)
                    {
                        NfSaidaItens item = new NfSaidaItens();
                        // Each item takes the nf_saida_id that nfSaida holds after its
                        // InserirRegistro call.
                        item.nf_saida_id = nfSaida.nf_saida_id;
                        item.numero_item = ++numeroItem;
                        item.produto_id = Convert.ToInt32(i[0]);
                        item.unidademedida_id = Convert.ToInt32(i[1]);
                        item.quantidade = Convert.ToDecimal(i[2]);
                        item.preco_venda = Convert.ToDecimal(i[3]);
                        item.percentual_desconto = Convert.ToDecimal(i[4]);
                        item.valor_desconto = Convert.ToDecimal(i[5]);
                        item.percentual_despesas = Convert.ToDecimal(i[6]);
                        item.valor_despesas = Convert.ToDecimal(i[7]);
                        item.valor_total = Convert.ToDecimal(i[8]);
                        // A null stock location or cost becomes 0; a null expiry stays null.
                        item.local_estoque_id = i[9] == DBNull.Value ? 0 : Convert.ToInt32(i[9]);
                        item.data_validade = i[10] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(i[10]);
                        item.valor_custo = i[11] == DBNull.Value ? 0 : Convert.ToDecimal(i[11]);
                        // Tax fields (CFOP, CSTs, revenue nature, origin) start as empty strings
                        // and both item flags as "N".
                        item.cfop = item.cst = item.cst_pis_cofins = item.cod_natureza_receita = item.orig_N11 = "";
                        item.consolida_estoque = "N";
                        item.gerou_nota = "N";
                        itensDAO.InserirRegistro(item, tran);
                    }

                    // Linking the origin to the new invoice inside the same transaction is what
                    // drops it from Carrega's list once committed.
                    if (OrcamentoOuPreVenda == "O")
                        new OrcamentoDAO(conn).AtualizarOrcamento(Numero, nfSaida.nf_saida_id, tran);
                    else
                        new PreVendaDAO(conn).AtualizarPreVenda(Numero, nfSaida.nf_saida_id, tran);

                    // The transactional audit call is undone together with the invoice if a later
                    // step fails.
                    new AuditoriaDAO(conn).InsereRegistroTransacao(ConfigRetaguarda.IdUsuario, agora, "Nota de Saida", "Gerou a nota : " + nfSaida.numero_nota + " série : " + nfSaida.serie +
                        (OrcamentoOuPreVenda == "O" ? " do orçamento : " : " da pré-venda : ") + Numero, NomeForm, "0", UteisEmpresa.IdEmpresa, tran);
                    tran.Commit();
                }
                catch (Exception)
                {
                    // Any failure undoes the number, invoice, items, origin link and audit entry,
                    // then reaches the caller; no error message is shown here.
                    tran.Rollback();
                    throw;
                }
            }
            // Shown only after the commit, once the connection is closed.
            MessageBox.Show("Nota " + nfSaida.numero_nota + " gerada com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private static DataTable Consulta(SqlConnection conn, string sql, int id)
        {
            DataTable dt = new DataTable();
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.Parameters.Add("@id", SqlDbType.Int).Value = id;
                new SqlDataAdapter(cmd).Fill(dt);
            }
            return dt;
        }
    }
}
