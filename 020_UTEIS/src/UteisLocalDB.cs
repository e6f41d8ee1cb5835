/*
 * Keeps a local database in step with the server for the front-end. excluirMovimento deletes sales
 * movement in a date range whose end is at least 90 days before the server date. CargaTXT_Produto
 * reads product ids from a text file and copies each product's record, EANs, kit items and
 * card-discount rows from the server into the local database. Both methods depend on the static
 * DB.ConexaoSql.SetarConexao selector: it is set before each new ConexaoSql so that "2" opens the
 * local database and "1" opens the server.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using POJOS;
using UteisForms = UTEIS.UteisForms;
using DAO;
using System.Management;
using System.Text;
using System.Timers;

namespace UTEIS
{
    public partial class UteisLocalDB
    {
        public static bool excluirMovimento(string dataInicial, string dataFinal)
        {
            // Dates are parsed with the current culture. An unparseable string throws here,
            // outside the try, so the exception reaches the caller.
            System.DateTime di = new System.DateTime();
            di = Convert.ToDateTime(dataInicial);
            System.DateTime df = new System.DateTime();
            df = Convert.ToDateTime(dataFinal);
            TimeSpan diferenca;
            // If the server date is 100 days after dataFinal, TotalDays is 100 and the deletion
            // goes ahead. At 30 days it is refused. A dataFinal later than the server date gives a
            // negative span and is also refused.
            diferenca = UteisForms.DataServidor().Subtract(Convert.ToDateTime(dataFinal));
            if (diferenca.TotalDays < 90)
            {
                MessageBox.Show("A Data final não pode ser superior a " + df.AddDays(-90).ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Formatting to yyyy/MM/dd and converting back drops the time of day, so each bound is
            // passed as midnight of its date.
            string vDataInicial = String.Format("{0:yyyy/MM/dd}", di);
            string vDataFinal = String.Format("{0:yyyy/MM/dd}", df);
            try
            {
                // When Tipo_ConexaoBanco is not 2, the connection uses whatever value the selector
                // already holds.
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                }
                // The using block disposes the connection even when ExcluirMovimento throws.
                using (System.Data.SqlClient.SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    //limpar dados antigos
                    new DAO.NfSaidaDAO(conn).ExcluirMovimento(Convert.ToDateTime(vDataInicial), Convert.ToDateTime(vDataFinal));
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening or deleting is shown to the user and reported as
                // false.
                MessageBox.Show("erro: " + "\n" + "Erro:" + ex.Message.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                if (ConfigFrenteCaixa.Tipo_ConexaoBanco == 2)
                {
                    DB.ConexaoSql.SetarConexao = "2";
                }
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the file to the end with the system default encoding, but the trimmed lines are
        /// discarded. A missing file returns true. Only a read error logs and returns false.
        /// </summary>
        public static Boolean CargaTXT2(String Caminho)
        {
            bool OK = true;
            if (File.Exists(Caminho))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(Caminho, System.Text.Encoding.Default))
                    {
                        // Runs once before the loop, letting the UI process pending messages.
                        Application.DoEvents();
                        string fileContent;
                        while ((fileContent = sr.ReadLine()) != null)
                        {
                            fileContent.ToString().Trim();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    OK = false;
                    UteisForms.ArquivoLog(LogsLocalDbErros, "CargaTxt " + ex.Message.ToString());
                }
            }

            return OK;
        }

        /// <summary>
        /// Each line of the file is expected to hold one numeric product id. A missing file returns
        /// false at once.
        /// </summary>
        public static Boolean CargaTXT_Produto(String Caminho)
        {
            bool OK = true;
            if (!File.Exists(Caminho))
            {
                return false;
            }
            DB.ConexaoSql conexaoSQL = null;
            try
            {
                // Order matters here. The local connection is created under "2" and the server one
                // under "1", because each ConexaoSql is built after its selector value is set.
                DB.ConexaoSql.SetarConexao = "2";
                conexaoSQLLocal = new DB.ConexaoSql();
                using (connLocal = conexaoSQLLocal.Open())
                {
                    rmProduto_local = new DAO.ProdutoDAO(connLocal);
                    rmProdutoEan_local = new DAO.ProdutoEanDao(connLocal);
                    rmProdutoPromocaoDAO_local = new ProdutoPromocaoDAO(connLocal);
                    rmProdutoPromocaoCombo_local = new ProdutoPromocaoComboDAO(connLocal);
                    // One local transaction covers the whole file. Commit is reached only after
                    // every line succeeds. An exception skips it, and disposing the connection
                    // ends the transaction uncommitted.
                    tran_local = connLocal.BeginTransaction();

                    // On success the selector is left at "1".
                    DB.ConexaoSql.SetarConexao = "1";
                    conexaoSQLServer = new DB.ConexaoSql();

                    using (connServer = conexaoSQLServer.Open())
                    {
                        using (StreamReader sr = new StreamReader(Caminho, Encoding.Default))
                        {
                            Application.DoEvents();
                            string fileContent;
                            while ((fileContent = sr.ReadLine()) != null)
                            {
                                // A non-numeric line makes the later Convert.ToInt32 calls throw,
                                // which aborts the whole load.
                                string produtoId = fileContent.ToString().Trim();

                                // A further connection is opened and closed for each line under
                                // selector "1". The product lookup itself runs on connServer.
                                conexaoSQL = new DB.ConexaoSql();
                                using (conexaoSQL.Open())
                                {
                                    // The product is looked up by produto_id, scoped to
                                    // UteisEmpresa.IdEmpresa.
                                    TabProdutos(new DAO.ProdutoDAO(connServer).LocalizarRegistro(produtoId, "produto_id", null, UteisEmpresa.IdEmpresa, false));
                                }
                                conexaoSQL.Close();
                                #region EAN
                                ProdutoEanDao rmEan = new ProdutoEanDao(connServer);
                                string query = "\t   SELECT E.produto_ean_id , E.produto_id , E.ean , E.descricao " +
                                                "             FROM produto P(NOLOCK) " +
                                                "         INNER JOIN produto_ean E (NOLOCK)ON(E.produto_id = p.produto_id) " +
                                                "         WHERE P.produto_id = " + Convert.ToInt32(produtoId) + "  ORDER BY E.produto_ean_id  ";
                                foreach (ProdutoEan item in rmEan.TodosRegistros_LocalDB(query))
                                {
                                    ProdutoEan pEan = new ProdutoEan();
                                    if (item != null)
                                    {
                                        TabProdutosEan(item);
                                    }

                                }
                                #endregion
                                #region Produtos KIT
                                // Kit rows, and the card-discount rows below, are cleared locally
                                // before being reinserted from the server, so rows removed there
                                // disappear locally. EAN rows are not cleared first.
                                LimparProdutoKITLocalDB(Convert.ToInt32(produtoId));
                                ProdutoKitDAO rmKIT = new ProdutoKitDAO(connServer);
                                string where = " WHERE pk.produto_id = " + Convert.ToInt32(produtoId);
                                foreach (ProdutoKit obj in rmKIT.TodosRegistros(where))
                                {
                                    TabProdutoKit(obj);
                                }
                                #endregion
                                #region PRODUTO_CARTAO_DESCONTO
                                LimparProdutoCartaoDescontoLocalDB(Convert.ToInt32(produtoId));
                                ProdutoCartaoDescontoDAO rmPcd = new ProdutoCartaoDescontoDAO(connServer);
                                where = " WHERE pp.produto_id = " + Convert.ToInt32(produtoId);
                                foreach (ProdutoCartaoDesconto obj in rmPcd.TodosRegistros(where))
                                {
                                    TabProdutoCartaoDesconto(obj);
                                }
                                #endregion

                            }
                        }
                    }
                    tran_local.Commit();

                    // Runs after the commit while the local connection is still open.
                    CorrigirProdutoCusto();
                }
            }
            catch (Exception ex)
            {
                // Resets the selector to "1", logs the message and returns false.
                DB.ConexaoSql.SetarConexao = "1";
                OK = false;
                UteisForms.ArquivoLog(LogsLocalDbErros, "CargaTxt " + ex.Message.ToString());
            }
            return OK;
        }
    }
}
