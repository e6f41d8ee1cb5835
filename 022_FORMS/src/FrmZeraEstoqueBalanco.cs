/*
 * Zeroes the stock of products at one chosen stock location, either for all products or narrowed
 * by group and subgroup. The load handler fills the combos. The confirm button copies the filter
 * into IdGrupo and IdSubGrupo and starts the background worker. DoWork opens one connection,
 * builds the DAOs on it and begins tran before calling Pesquisa. Pesquisa reads products and
 * balances over separate connections, while AtualizaEstoque and ZeraProdutoEstoque write through
 * tran, so the writes commit together. The worker only writes MensagemProcesando, and timer1
 * copies it to the status bar on the UI thread.
 */
using System;
using System.Data;
using System.Windows.Forms;
using POJOS;
using DAO;
using System.Data.SqlClient;
using UTEIS;
using DB;
using RELATORIOS;

namespace FORMS
{
    public partial class FrmZeraEstoqueBalanco : Form
    {
        #region Variaveis Globais

        //conexao sql
        ConexaoSql conexaoSQL_TRAN;
        /// <summary>
        /// Opened in DoWork and held for the whole job; leaving its using block also ends the
        /// transaction if Commit was never reached.
        /// </summary>
        SqlConnection conn_TRAN;
        SqlTransaction tran;

        //POJOS
        MovimentaEstoque rmMovimentaEstoque;

        //UTEIS
        UteisEstoque rmUteisEstoque;

        /// <summary>
        /// Created in DoWork on conn_TRAN, so they are null until the worker has started.
        /// </summary>
        ProdutoEstoqueDAO rmProdutoEstoqueDao;
        MovimentaEstoqueDAO rmMovimentaEstoqueDao;
        ProdutoDAO rmProdutoDAO;
        #endregion

        #region Variaveis

        /// <summary>
        /// Set only by txtLocalEstoque_SelectedIndexChanged; it stays 0 if no location was ever
        /// selected, and Pesquisa filters by whatever value it holds.
        /// </summary>
        int _idLocalEstoque;


        /// <summary>
        /// Written on the worker thread by Pesquisa and read by timer1_Tick. IdGrupo and IdSubGrupo
        /// hold the selected ids as text, and an empty string means that filter is left out of the
        /// query.
        /// </summary>
        string MensagemProcesando = "";
        string IdGrupo = "";
        string IdSubGrupo = "";

        #endregion

        #region construtor

        public FrmZeraEstoqueBalanco()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Resets both combos with SelectedValue -1 as well as hiding the group box, since
        /// btnFiltarSelecionados_Click reads the combos whether or not the box is visible.
        /// </summary>
        private void ctl_todos_produtos_Click(object sender, EventArgs e)
        {
            this.gbProdutoGrupo.Visible = false;
            ctl_grupo_id.SelectedValue = -1;
            ctl_subgrupo_id.SelectedValue = -1;

        }

        private void ctl_produtos_grupo_Click(object sender, EventArgs e)
        {
            this.gbProdutoGrupo.Visible = true;

        }



        private void FrmZeraEstoqueBalanco_Load(object sender, EventArgs e)
        {
            carregaCombo();
        }



        #endregion

        #region Metodos

        /// <summary>
        /// Loads the group list and the stock locations of the current company; any failure is
        /// shown in a message box and the form stays open with whatever was loaded.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;

                txtLocalEstoque = UteisForms.carregaCombo(" SELECT local_estoque_id , nome  FROM local_estoque (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString(), txtLocalEstoque, "local_estoque_id", "nome");

                // When the configuration names an entry location, it is preselected, which raises
                // txtLocalEstoque_SelectedIndexChanged and fills _idLocalEstoque; otherwise the
                // user must pick one.
                if (ConfiguracaoSistema.IdLocalEstoqueEntrada != "")
                {
                    txtLocalEstoque.SelectedValue = Convert.ToInt32(ConfiguracaoSistema.IdLocalEstoqueEntrada);
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The DataRowView check skips the event raised while the data source is being bound, when
        /// SelectedValue still holds the row object. Once a real id is selected, the subgroup combo
        /// is enabled and reloaded for that group.
        /// </summary>
        private void ctl_grupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            //apenas para carregar o combo caso a opção produto do grupo esteja marcada
            if (ctl_grupo_id.Text != "" && ctl_grupo_id.SelectedIndex != -1 && ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                this.ctl_subgrupo_id.Enabled = true;
                carregaComboSubGrupo(ctl_grupo_id.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Convert.ToInt32 makes a non-numeric id throw before the query is sent; the catch shows
        /// the message and the subgroup combo is not reloaded.
        /// </summary>
        private void carregaComboSubGrupo(String IdGrupo)
        {
            try
            {
                ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo   FROM subgrupo (NOLOCK) WHERE grupo_id =  " + Convert.ToInt32(IdGrupo).ToString(), ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                ctl_subgrupo_id.SelectedValue = -1;

            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This button and button3 clear the subgroup and group selections by setting SelectedValue
        /// to -1.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            ctl_subgrupo_id.SelectedValue = -1;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedValue = -1;
        }

        /// <summary>
        /// Builds the product query for the chosen location and company, adding group and subgroup
        /// conditions only when those strings are non-empty. It then walks the products returned by
        /// ZerarEstoque. For each one, the current balance is read, a nonzero balance is posted as
        /// a movement of its absolute value, and the stock row is zeroed.
        /// </summary>
        private void Pesquisa()
        {
            String Query =
            " SELECT P.produto_id , L.local_estoque_id" +
            "  FROM produto P(NOLOCK)" +
            "  INNER JOIN produto_estoque PE" +
            "  (NOLOCK)ON(PE.produto_id = P.produto_id)" +
            "  INNER JOIN local_estoque L" +
            "  (NOLOCK) ON(L.local_estoque_id = PE.local_estoqueid)" +
            "  WHERE L.local_estoque_id = " + _idLocalEstoque.ToString() +
            " AND L.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            if (IdGrupo != "")
            {
                Query = Query + " AND P.grupo_id =  " + Convert.ToInt32(IdGrupo).ToString();
            }

            if (IdSubGrupo != "")
            {
                Query = Query + " AND P.subgrupo_id =  " + Convert.ToInt32(IdSubGrupo).ToString();
            }


            try
            {
                using (var conexaoFinalizar = new ConexaoSql().Open())
                {
                    ProdutoDAO mProdutoDAO = new ProdutoDAO(conexaoFinalizar);

                    // Only QuantidadeTotal, Operacao, Cfop and IdLocalEstoque change per product;
                    // PrecoVenda, PrecoCusto, IdNfItens, QuantidadeAnterior and IdOperacaoEstorno
                    // are passed to AtualizaEstoque as zero for every movement.
                    var ValorEstoqueatual = new decimal();
                    var QuantidadeTotal = new decimal();
                    var PrecoVenda = new decimal();
                    var IdNfItens = 0;
                    var QuantidadeAnterior = 0;

                    var IdLocalEstoque = _idLocalEstoque;

                    var QuantidadeEmbalagem = QuantidadeTotal;
                    var PrecoCusto = new decimal();
                    var Operacao = 0;
                    var IdOperacaoEstorno = 0;
                    var Cfop = "5102";

                    int count = 1;
                    // count starts at 1, so the status shows 1 while the first product is handled;
                    // it counts products visited, not movements posted.
                    foreach (Produto mProduto in mProdutoDAO.ZerarEstoque(Query))
                    {
                        MensagemProcesando = "Processando... Zerando estoque - Balanço " + count.ToString();


                        ValorEstoqueatual = ValorEstoque(mProduto.produto_id, _idLocalEstoque);

                        //estoque atual do produto, é diferente de 0, realiza a alteração
                        if (ValorEstoqueatual != 0)
                        {
                            //quantidade se for menor que 0 , inverte o sinal
                            if (ValorEstoqueatual < 0)
                            {

                                // A balance of -7 gives QuantidadeTotal 7 with Cfop 1102, while 12
                                // gives 12 with Cfop 5102; Operacao is 14 in both branches.
                                QuantidadeTotal = ValorEstoqueatual * -1;

                                Operacao = 14; //CCREDITO
                                Cfop = "1102";
                            }
                            else
                            {
                                QuantidadeTotal = ValorEstoqueatual;
                                Operacao = 14; //CCREDITO
                                Cfop = "5102";

                            }
                            IdLocalEstoque = _idLocalEstoque;
                            QuantidadeEmbalagem = QuantidadeTotal;

                            String Historico = "Estoque Zerado. Gerado pelo usuário :  " + ConfigRetaguarda.IdUsuario.ToString();

                            AtualizaEstoque(mProduto.produto_id, IdLocalEstoque, QuantidadeTotal, PrecoVenda, Historico, IdNfItens, QuantidadeAnterior, Operacao, IdOperacaoEstorno, Cfop, PrecoCusto);
                        }

                        // Runs for every product, including those whose balance was already zero,
                        // and goes through tran, so it commits or is discarded with the movements.
                        ZeraProdutoEstoque(mProduto.produto_id, IdLocalEstoque);


                        count++;
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        /// <summary>
        /// Depends on rmProdutoDAO and tran that DoWork creates; it is reached only from Pesquisa
        /// on the worker thread.
        /// </summary>
        private void ZeraProdutoEstoque(int idProduto, int idLocalEstoque)
        {
            try
            {
                rmProdutoDAO.ZeraProdutoEstoque(idProduto, idLocalEstoque, 0, tran);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Opens and closes its own connection for each product instead of using conn_TRAN.
        /// </summary>
        private decimal ValorEstoque(int IdProduto, int idLocalEstoque)
        {
            decimal Valor = new decimal();
            try
            {
                using (var conexaoFinalizar = new ConexaoSql().Open())
                {
                    ProdutoDAO mProdutoDAO = new ProdutoDAO(conexaoFinalizar);
                    Valor = mProdutoDAO.ValorEstoque(IdProduto, idLocalEstoque);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return Valor;
        }

        /// <summary>
        /// Fills a new MovimentaEstoque with the company, the login, the given values and the
        /// server date from UteisForms.DataServidor. It then hands the object to rmUteisEstoque
        /// together with tran, so the movement joins the job's transaction.
        /// </summary>
        private void AtualizaEstoque(int IdProduto, int IdLocalEstoque, decimal Quantidade, decimal PrecoVenda, string Historico, int IdNfItens, decimal QuantidadeAnterior, int Operacao, int IdOperacaoEstorno, string Cfop, decimal PrecoCusto)
        {
            try
            {
                rmMovimentaEstoque = new MovimentaEstoque();

                rmMovimentaEstoque.IdEmpresa = UteisEmpresa.IdEmpresa;
                rmMovimentaEstoque.IdLocalEstoque = IdLocalEstoque;
                rmMovimentaEstoque.IdProduto = IdProduto;
                rmMovimentaEstoque.IdOperacaoMovimentaEstoque = Operacao;
                rmMovimentaEstoque.Quantidade = Quantidade;
                rmMovimentaEstoque.PrecoCusto = PrecoCusto;
                rmMovimentaEstoque.Historico = Historico;
                rmMovimentaEstoque.IdUsuarioCadastro = ConfigRetaguarda.IdLogin;

                rmMovimentaEstoque.IdNfItens = IdNfItens;
                rmMovimentaEstoque.QuantidadeAnterior = QuantidadeAnterior;
                rmMovimentaEstoque.IdOperacaoEstorno = IdOperacaoEstorno;
                rmMovimentaEstoque.CFOP = Cfop;
                rmMovimentaEstoque.data_movimento = UteisForms.DataServidor();

                this.rmUteisEstoque.atualizaEstoque(rmMovimentaEstoque, tran);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        /// <summary>
        /// On Yes, starts timer1, copies the group and subgroup ids into strings the worker reads
        /// instead of the combos, and starts the worker. An empty combo text leaves that filter
        /// empty. Calling RunWorkerAsync while a run is still busy throws, and the catch shows that
        /// message.
        /// </summary>
        private void btnFiltarSelecionados_Click(object sender, EventArgs e)
        {

            try
            {
                if (MessageBox.Show("Tem ceerteza que deseja ZERAR o estoque de todos os produtos ? ", "A T E N Ç Ã O !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {

                    //timer para verificar o processo
                    this.timer1.Enabled = true;

                    IdGrupo = "";
                    IdSubGrupo = "";
                    if (ctl_grupo_id.Text != "")
                    {
                        IdGrupo = this.ctl_grupo_id.SelectedValue.ToString();
                    }

                    if (ctl_subgrupo_id.Text != "")
                    {
                        IdSubGrupo = this.ctl_subgrupo_id.SelectedValue.ToString();
                    }

                    backgroundWorker1.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread, which is the only place the status label is updated during the
        /// job.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
        }

        /// <summary>
        /// The DAOs and tran must exist before Pesquisa is called, which is why they are built here
        /// first. Because the catch handles any exception, RunWorkerCompleted receives no error for
        /// it.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                //conexao com o banco de dados
                conexaoSQL_TRAN = new ConexaoSql();
                using (conn_TRAN = conexaoSQL_TRAN.Open())
                {
                    rmUteisEstoque = new UteisEstoque(conn_TRAN);
                    rmMovimentaEstoqueDao = new MovimentaEstoqueDAO(conn_TRAN);
                    rmProdutoEstoqueDao = new ProdutoEstoqueDAO(conn_TRAN);
                    rmProdutoDAO = new ProdutoDAO(conn_TRAN);

                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);

                    //chama metodo principal que zera o estoque dos produtos
                    Pesquisa();

                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (backgroundWorker1.CancellationPending)
            {
                // Setting e.Cancel makes RunWorkerCompleted see Cancelled and take its first
                // branch.
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Each branch turns timer1 off so the progress text stops overwriting the final status
        /// message.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //a operação foi cancelada pelo usuário
            if (e.Cancelled)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
                return;
            }

            //a operação terminou com erro
            if (e.Error != null)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                return;
            }


            //terminou com sucesso
            this.timer1.Enabled = false;
            MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            MensagemProcessada.Text = "";


        }

        /// <summary>
        /// Uses the same DataRowView guard as the group combo.
        /// </summary>
        private void txtLocalEstoque_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtLocalEstoque.Text != "" && txtLocalEstoque.SelectedIndex != -1 && txtLocalEstoque.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                _idLocalEstoque = Convert.ToInt32(txtLocalEstoque.SelectedValue);
            }
        }



    }
}
