/*
 * Records deliveries (entrega) against an outgoing invoice (nf_saida_id). Two read methods return
 * DataTables: the delivery lines with their remaining quantity, and the delivered items within a
 * date range. The write methods GeraEntregaParcial, GeraEntregaTotal and Estornar each open a
 * connection into the conn field and build EntregaDAO and EntregaItemDAO on it. They then start
 * tran and call the private helpers, which read those fields instead of taking parameters. The
 * helpers therefore work only after that setup, and an instance carries the state of one operation
 * at a time. The IBLL members are fixed stubs.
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
    public class EntregaBll : IBLL<EntregaBll>
    {
        /// <summary>
        /// Connection, transaction and DAO fields are replaced at the start of each write method.
        /// insereEntregaItens, EstornarEntregaItens and AtualizaRegistro depend on them being set.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();
        private SqlTransaction tran;
        private SqlConnection conn;

        private EntregaDAO rmEntregaDAO;
        /// <summary>
        /// rmEntrega and rmEntregaItem are rebuilt on every helper call; no value carries over
        /// between calls.
        /// </summary>
        private Entrega rmEntrega;

        private EntregaItemDAO rmEntregaItemDAO;
        private EntregaItem rmEntregaItem;

        public void Dispose()
        {
        }

        /// <summary>
        /// The IBLL members do no database work. ExcluirRegistro, SalvarRegistro and ValidaSalvar
        /// return false, and LocalizarRegistro returns null.
        /// </summary>
        public bool ExcluirRegistro(EntregaBll model, string NomeForm)
        {
            return false;
        }

        public EntregaBll LocalizarRegistro(string Id)
        {
            return null;
        }

        public bool SalvarRegistro(EntregaBll model, string _acao, Form Form, string NomeForm)
        {
            return false;
        }

        public bool ValidaSalvar(EntregaBll model, Form Form)
        {
            return false;
        }

        public DataTable carregaEntrega(int IdNota, string TipoEntrega)
        {
            DataTable dt = null;
            string SQL = "";
            try
            {
                // The last, unnamed column is the remaining quantity per line: 10 ordered with 4
                // delivered gives 6. The invoice id is written into the text as an integer, while
                // tipo_entrega is bound as a parameter.
                SQL = "SELECT " +
                            "    E.entrega_id ," +
                            "    E.produto_id ," +
                            "    P.nome_produto ," +
                            "    E.quantidade ," +
                            "    E.quantidade_entregue ," +
                            "    E.quantidade - E.quantidade_entregue " +
                            "  FROM entrega E " +
                            "    INNER JOIN produto P (NOLOCK) ON (P.produto_id = E.produto_id) " +
                            " WHERE E.tipo_entrega = @tipo_entrega" +
                            "   AND E.nf_saida_id = " + IdNota.ToString();
                dt = new DataTable();
                using (var conSQL = new ConexaoSql().Open())
                using (var cmd = new SqlCommand(SQL, conSQL))
                {
                    cmd.Parameters.AddWithValue("@tipo_entrega", TipoEntrega.ToString());
                    new SqlDataAdapter(cmd).Fill(dt);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public DataTable carregaEntregaItem(int IdNota, string dataEntrega, string dataEntregaFinal, string TipoEntrega)
        {
            DataTable dt = null;
            string SQL = "";
            try
            {
                // Each entrega_item is joined to its parent entrega so it can be filtered by
                // invoice and delivery type. It is also joined to produto and unidade_medida to
                // add the product name and the unit's output sigla. BETWEEN makes the date range
                // inclusive at both ends.
                SQL = "SELECT " +
                            "    E.entrega_item_id , E.data_entrega , " +
                            "    E.produto_id ," +
                            "    P.nome_produto ," +
                            "    E.quantidade , U.sigla_saida as nome_unidade_medida, E.nome_motorista, E.entrega_id " +
                             "  FROM entrega_item E " +
                            " INNER JOIN entrega E1 (NOLOCK) ON (E.entrega_id = E1.entrega_id)" +
                            "    INNER JOIN produto P (NOLOCK) ON (P.produto_id = E.produto_id) " +
                            "    INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                            " WHERE E1.nf_saida_id = " + IdNota.ToString() +
                            " and E1.tipo_entrega = @tipo_entrega" +
                            " and E.data_entrega between @data_inicial and @data_final";
                dt = new DataTable();
                using (var conSQL = new ConexaoSql().Open())
                using (var cmd = new SqlCommand(SQL, conSQL))
                {
                    cmd.Parameters.AddWithValue("@tipo_entrega", TipoEntrega.ToString());
                    // The dates are bound as strings, so the server converts them to the column
                    // type. A null date is sent as an empty string.
                    cmd.Parameters.AddWithValue("@data_inicial", dataEntrega ?? "");
                    cmd.Parameters.AddWithValue("@data_final", dataEntregaFinal ?? "");
                    new SqlDataAdapter(cmd).Fill(dt);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        public bool GeraEntregaParcial(Entrega model, string DataEntrega, string Observacao, string NomeMotorista)
        {
            // Validation runs before any connection is opened, so a rejected request touches no
            // data.
            if (!ValidacoesEntregaParcial(model, DataEntrega))
            {
                return false;
            }

            bool Gerado = false;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmEntregaDAO = new EntregaDAO(conn);
                    rmEntregaItemDAO = new EntregaItemDAO(conn);

                    // The transaction starts after the DAOs are built and is passed to each DAO
                    // call. This makes the item insert and the quantity update commit together. If
                    // either throws, Commit is skipped and disposing the connection discards the
                    // uncommitted work.
                    tran = conn.BeginTransaction();

                    insereEntregaItens(model, DataEntrega, Observacao, NomeMotorista);
                    AtualizaRegistro(model, 0);

                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Gerado;
        }

        /// <summary>
        /// No validation runs before the reversal. The item deletion and the negated quantity
        /// update share one transaction, as in the delivery methods.
        /// </summary>
        public bool Estornar(Entrega model, int idItem)
        {
            bool Gerado = false;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmEntregaDAO = new EntregaDAO(conn);
                    rmEntregaItemDAO = new EntregaItemDAO(conn);

                    tran = conn.BeginTransaction();

                    EstornarEntregaItens(idItem);
                    // A positive model.quantidade takes AtualizaRegistro's negating branch:
                    // quantity 3 sends -3. A value of zero or less falls into the other branch and
                    // is sent unchanged.
                    AtualizaRegistro(model, Convert.ToDecimal(model.quantidade));

                    tran.Commit();
                    MessageBox.Show("Operação realizada com sucesso! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Gerado;
        }

        /// <summary>
        /// Reuses the conn field but starts no transaction. The invoice is loaded by NfSaidaDAO on
        /// a connection that closes when the using ends.
        /// </summary>
        public NfSaida DadosNota(int IdNota)
        {
            NfSaida nfSaida = null;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    nfSaida = new NfSaidaDAO(conn).LocalizarRegistro(IdNota);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return nfSaida;
        }

        /// <summary>
        /// Follows the same steps as GeraEntregaParcial, with only the non-zero quantity check
        /// before them. It shows no success message and logs errors before rethrowing them.
        /// </summary>
        public bool GeraEntregaTotal(Entrega model, string DataEntrega, string Observacao, string NomeMotorista)
        {
            if (!ValidacoesEntregaTotal(model))
            {
                return false;
            }

            bool Gerado = false;
            try
            {
                conexaoSQL = new ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmEntregaDAO = new EntregaDAO(conn);
                    rmEntregaItemDAO = new EntregaItemDAO(conn);

                    tran = conn.BeginTransaction();

                    insereEntregaItens(model, DataEntrega, Observacao, NomeMotorista);
                    AtualizaRegistro(model, 0);

                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EntregaBll.GeraEntregaTotal\n Erro :" + ex.Message);
                throw ex;
            }
            return Gerado;
        }

        private bool ValidacoesEntregaTotal(Entrega model)
        {
            // A zero quantity is read as nothing left to deliver. Negative quantities pass this
            // check.
            if (model.quantidade == 0)
            {
                MessageBox.Show("Entrega já realizada! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure shows its message and returns
        /// false. The order is: a zero Saldo, a quantity not above zero, product_id -1, an invalid
        /// date, then a quantity above Saldo. For example, Saldo 5 with quantity 7 fails only at
        /// the last check, while quantity 5 passes.
        /// </summary>
        private bool ValidacoesEntregaParcial(Entrega model, string DataEntrega)
        {
            if (model.Saldo == 0)
            {
                MessageBox.Show("Entrega já realizada! ", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (model.quantidade <= 0)
            {
                MessageBox.Show("Quantidade tem que ser maior que Zero(0)!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (model.produto_id == -1)
            {
                MessageBox.Show("Tem que existir um produto!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (!UteisForms.IsDate(DataEntrega))
            {
                MessageBox.Show("Tem que existir uma data!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (model.quantidade > model.Saldo)
            {
                MessageBox.Show("Quantidade não pode ser maior que o saldo!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A zero QuantidadeEntregue means a delivery: model.quantidade is sent as delivered, so 4
        /// becomes 4. A positive value means a reversal and is sent negated, so 4 becomes -4. Only
        /// entrega_id, the quantity, the user and the server time are set on the new Entrega.
        /// rmEntregaDAO and tran must already have been set by the calling method.
        /// </summary>
        private void AtualizaRegistro(Entrega model, decimal QuantidadeEntregue)
        {
            try
            {
                rmEntrega = new Entrega();
                if (QuantidadeEntregue > 0)
                {
                    rmEntrega.quantidade_entregue = QuantidadeEntregue * -1;
                }
                else
                {
                    rmEntrega.quantidade_entregue = model.quantidade;
                }
                rmEntrega.usuario_alteracao_id = Convert.ToInt32(ConfigRetaguarda.IdUsuario);
                rmEntrega.data_ultima_alteracao = UteisForms.DataServidor();
                rmEntrega.entrega_id = model.entrega_id;

                rmEntregaDAO.AtualizarQuantidade(rmEntrega, tran);
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EntregaBll.AtualizaRegistro\n Erro :" + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Builds a single item with status "F" from the model's entrega, product and quantity. If
        /// Convert.ToDateTime cannot parse the date it throws here, inside the open transaction, so
        /// nothing is committed. GeraEntregaParcial has already checked the date with IsDate;
        /// GeraEntregaTotal has not.
        /// </summary>
        private void insereEntregaItens(Entrega model, string DataEntrega, string Observacao, string NomeMotorista)
        {
            try
            {
                rmEntregaItem = new EntregaItem();
                rmEntregaItem.entrega_id = model.entrega_id;
                rmEntregaItem.produto_id = model.produto_id;
                rmEntregaItem.quantidade = model.quantidade;
                rmEntregaItem.observacao = Observacao;
                rmEntregaItem.nome_motorista = NomeMotorista;
                rmEntregaItem.data_entrega = Convert.ToDateTime(DataEntrega);
                rmEntregaItem.usuario_cadastro_id = Convert.ToInt32(ConfigRetaguarda.IdUsuario);
                rmEntregaItem.status_entrega = "F";
                rmEntregaItemDAO.InserirRegistro(rmEntregaItem, tran);
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EntregaBll.insereEntregaItens\n Erro :" + ex.Message);
                throw ex;
            }
        }

        private void EstornarEntregaItens(int Id)
        {
            try
            {
                // The id received is stored in the entrega_id field of the item passed to
                // ExcluirRegistro. EntregaItemDAO decides which rows that field selects.
                rmEntregaItem = new EntregaItem();
                rmEntregaItem.entrega_id = Id;
                rmEntregaItemDAO.ExcluirRegistro(rmEntregaItem, tran);
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : EntregaBll.insereEntregaItens\n Erro :" + ex.Message);
                throw ex;
            }
        }
    }
}
