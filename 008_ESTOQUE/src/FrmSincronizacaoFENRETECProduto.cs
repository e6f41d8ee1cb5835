/*
 * Finds products whose own tax fields differ from the values returned by ProdutoTributacaoDAO for
 * the company, shows each difference in a grid, and can write those values back to the products.
 * When the form loads, backgroundWorker2 runs CarregaDivergencias, which builds one grid row per
 * differing field and a list of affected product ids; RunWorkerCompleted then binds the grid. The
 * Sincronizar button runs the same worker in the other mode: it logs the grid rows, then updates
 * each affected product in its own transaction and writes problems to an error log. The Tipo field
 * picks the mode in both DoWork and RunWorkerCompleted, and timer1 copies progress text from the
 * worker into the status bar. The report button prints the current grid rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using UTEIS;
using System.IO;
using System.ComponentModel;

namespace ESTOQUE
{
    public partial class FrmSincronizacaoFENRETECProduto : Form
    {
        /// <summary>
        /// Error log for a sync run. Sincronizar deletes it before each run and RunWorkerCompleted
        /// opens it when tErro is above zero.
        /// </summary>
        private readonly string LogErros = Application.StartupPath + "\\FENRETEC\\LogErrosFENRETEC.txt";

        /// <summary>
        /// Per-product transaction state. Sincronizar replaces these on each loop pass, with a new
        /// connection and a new transaction for each product, so a failure on one product does not
        /// undo products already committed.
        /// </summary>
        private SqlTransaction tran = null;
        private ConexaoSql conexaoSQL_TRAN = null;
        private SqlConnection conn_TRAN = null;
        private ProdutoDAO rmProdutoDAO = null;
        private AliquotaEcfDAO rmAliquotaEcfDAO = null;
        /// <summary>
        /// Scratch object for CarregaDivergencias. A new instance is created for each differing
        /// field before it is added to ListaDivergencia.
        /// </summary>
        private ProdutoSincronizacao rmProdutoSincronizacao = null;
        /// <summary>
        /// Progress text. The worker thread writes it and timer1_Tick copies it into the status
        /// label on the UI thread.
        /// </summary>
        string MensagemProcesando = "";

        /// <summary>
        /// Every divergence row found on load, one per differing field. It becomes the grid's
        /// DataSource, so its objects' property names (Descricao, Ean, Tipo, Atual, Novo) are the
        /// cell names that GeraLog and btnRelatorio_Click read.
        /// </summary>
        ArrayList ListaDivergencia = new ArrayList();
        /// <summary>
        /// Distinct product ids with at least one divergence, in load order. CarregaProdutos turns
        /// them into the SQL id list that Sincronizar uses.
        /// </summary>
        private ArrayList ProdutoDivergencia;
        private readonly List<FormataColunaDataGrid> al_colunas = new List<FormataColunaDataGrid>();
        private readonly List<FormataColunaDataGrid> al_colunasPesquisa = new List<FormataColunaDataGrid>();
        private FormataColunaDataGrid formataColunaDataGrid = null;
        /// <summary>
        /// Count of products or NCMs logged as problems during a sync. RunWorkerCompleted uses it
        /// to choose between the error report and the success message.
        /// </summary>
        private int tErro;

        /// <summary>
        /// Worker mode: "D" loads divergences (set on Load) and "S" synchronizes (set by the
        /// button). DoWork and RunWorkerCompleted both branch on it, so it must be set before
        /// RunWorkerAsync.
        /// </summary>
        string Tipo = "";

        public FrmSincronizacaoFENRETECProduto()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts a sync from the divergences already in the grid. An empty grid means
        /// CarregaDivergencias found nothing to update, so the worker is not started.
        /// </summary>
        private void btnSalvar_Click(object sender, EventArgs e)
        {
            timer1.Enabled = true;
            Tipo = "S";
            if(gridDivergencias.RowCount == 0)
            {
                MessageBox.Show("Não existe atualização a serem feitas nos produtos!", "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. It writes the grid to a dated log, then applies the tax
        /// values to each product whose id is in ProdutoDivergencia.
        /// </summary>
        private void Sincronizar()
        {
            int idEcf = 0;
            int c = 1;
            // Called outside the try, so an exception here leaves DoWork and reaches
            // RunWorkerCompleted as e.Error rather than a message box.
            string Produtos = CarregaProdutos();
            try
            {
                // The log is taken from the grid before any update, so it records the old and new
                // values that are about to be applied.
                GeraLog();

                // Clearing the error file here means the file opened at the end holds only lines
                // written during this run.
                if (File.Exists(LogErros))
                {
                    File.Delete(LogErros);
                }
                tErro = 0;
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    // Any exception inside this loop jumps to the outer catch and stops the loop
                    // there. Products already committed keep their changes, and the remaining ones
                    // are skipped.
                    foreach (var item in new ProdutoTributacaoDAO(cn).TodosRegistros(" WHERE T.produto_id in ( " + Produtos + " ) "))
                    {
                        MensagemProcesando = "Sincronizando Produto: " + item.ean_principal + " " + c.ToString();
                        conexaoSQL_TRAN = new ConexaoSql();
                        using (conn_TRAN = conexaoSQL_TRAN.Open())
                        {
                            rmProdutoDAO = new ProdutoDAO(conn_TRAN);
                            rmAliquotaEcfDAO = new AliquotaEcfDAO(conn_TRAN);
                            // ReadCommitted transaction owned by this product's connection. It is
                            // committed only in the else branch; on the idEcf == 0 path nothing is
                            // written through it before the connection is disposed.
                            tran = conn_TRAN.BeginTransaction(System.Data.IsolationLevel.ReadCommitted);
                            // Resolves the ECF aliquota id from rate, CST and base reduction. A
                            // result of 0 means no match or a failed lookup, and the product is
                            // logged instead of updated.
                            idEcf = RetornaIdEcf(item.aliq_icms_saida, item.cst_icms_saida, item.reducao_base_calculo);
                            if (idEcf == 0)
                            {
                                UteisForms.ArquivoLog(LogErros, "EAN : " + item.ean_principal + " ICMS : " + item.aliq_icms_saida.ToString() + " CST : " + item.cst_icms_saida.ToString() + " RED. BASE : " + item.reducao_base_calculo.ToString() + " - Aliquota de ICMS não cadastrada !");
                                tErro++;
                            }
                            else
                            {
                                //Produto Tributacao
                                rmProdutoDAO.AtualizarDadosProdutoTributacao(
                                    item.ean, item.ncm, item.cest, item.tipo_piscofins_id, item.cod_natureza_receita,
                                    idEcf, item.cst_icms_saida, item.cfop_saida, item.fcp, item.cbenef,
                                    item.cod_ajuste_cbenef, item.motivo_desoneracao,item.aliquota_icms_desoneracao,tran);

                                //valida CST_PIS_COFINS
                                RetornaCst(item.cst_pis_cofins_entrada.ToString());  
                                RetornaCst(item.cst_pis_cofins_saida.ToString());

                                // An unknown NCM is logged and counted, but the tax update above
                                // is still committed on the next line.
                                if (!ValidaNcm(item.ncm))
                                {
                                    UteisForms.ArquivoLog(LogErros, "EAN : " + item.ean_principal + " NCM:" + item.ncm + " - NCM não cadastrado !");
                                    tErro++;
                                }
                                tran.Commit();
                            }
                        }
                        c++;
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Joins ProdutoDivergencia into a comma list for an IN clause. For ids [12, 7, 30], cont
        /// is 1 and 2 for the first two items, which are below Count 3 and get " , ", while the
        /// last does not: "12 , 7 , 30". An empty list gives "".
        /// </summary>
        private string CarregaProdutos()
        {
            string Produtos = "";
            try
            {
                int cont = 1;
                foreach (var item in ProdutoDivergencia)
                {
                    if (cont < ProdutoDivergencia.Count)
                    {
                        Produtos = Produtos + item.ToString() + " , ";
                    }
                    else
                    {
                        Produtos = Produtos + item.ToString();
                    }
                    cont++;
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return Produtos;
        }

        /// <summary>
        /// Writes one line per grid row to a new file under FENRETEC\Log. The name is the first 10
        /// characters of the server date text without "/" and the first 8 of the time text without
        /// ":". A "dd/MM/yyyy" date and an "hh:mm:ss" time give "ddMMyyyy_hhmmss.txt".
        /// </summary>
        private void GeraLog()
        {
            // The folder is created before the file path is built, so ArquivoLog can write into it
            // on the first run.
            UteisForms.CriarPasta(Application.StartupPath + "\\FENRETEC\\Log");
            string arquivo = Application.StartupPath + "\\FENRETEC\\Log\\" + 
                (UteisForms.DataServidor().ToString()).Substring(0,10).Replace("/","") + "_" + 
                (UteisForms.HoraServidor().ToString()).Substring(0, 8).Replace(":", "") + ".txt";

            // Reads cells by the grid column names taken from the bound objects. The local Tipo
            // here is the row's divergence type, not the form's mode field.
            foreach (DataGridViewRow itemLinha in gridDivergencias.Rows)
            {
                var Descricao = itemLinha.Cells["Descricao"].Value;
                var Ean = itemLinha.Cells["Ean"].Value;
                var Tipo = itemLinha.Cells["Tipo"].Value;
                var Atual = itemLinha.Cells["Atual"].Value;
                var Novo = itemLinha.Cells["Novo"].Value;

                // Each line looks like "Produto : X  EAN : Y  Tipo : NCM  Atual : a  Novo : b".
                UteisForms.ArquivoLog(arquivo,
                    "Produto : " +  Descricao.ToString() + 
                    "  EAN : " + Ean.ToString() +
                    "  Tipo : " + Tipo.ToString() + 
                    "  Atual : " + Atual.ToString() + 
                    "  Novo : " + Novo.ToString());

            }
        }

        /// <summary>
        /// Looks up a PIS/COFINS CST through CstPisCofinsDAO on its own connection. Any exception
        /// is shown in a message box and 0 is returned.
        /// </summary>
        private int RetornaCst(string Cst)
        {
            int cst = 0;
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    // Left-pads to two digits so that "1" is looked up as "01".
                    cst = new CstPisCofinsDAO(cn).RetornaCst(Cst.PadLeft(2,'0'));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return cst;
        }
          
        /// <summary>
        /// Finds the ECF aliquota id for an ICMS rate, CST and base reduction on a separate
        /// connection, not the product's transaction. Any exception is shown and leaves the result
        /// at 0.
        /// </summary>
        private int RetornaIdEcf(decimal AliquotaIcms, string CST,decimal ReducaoBase)
        {
            int idEcf = 0;
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    AliquotaEcfDAO rmAliquotaEcfDAO = new AliquotaEcfDAO(cn);
                    // A CST whose first character is "2" is looked up with "0" in its place, so
                    // "220" becomes "020". Substring(1, 2) needs at least three characters; a
                    // shorter CST throws, is caught below, and yields 0.
                    if (CST.Substring(0, 1) == "2")
                    {
                        CST = "0" + CST.Substring(1, 2);
                    }
                    idEcf = rmAliquotaEcfDAO.RetornaIdEcf(AliquotaIcms, CST, ReducaoBase);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return idEcf;
        }

        /// <summary>
        /// Loading divergences starts as soon as the form opens. The grid stays empty until
        /// RunWorkerCompleted binds ListaDivergencia.
        /// </summary>
        private void FrmSincronizacaoFENRETECProduto_Load(object sender, EventArgs e)
        {
            Tipo = "D";
            timer1.Enabled = true;
            backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread. For each product returned for the current company it compares
        /// eleven pairs of product and tributação values: NCM, CEST, CST, base reduction, ICMS,
        /// PIS/COFINS, exemption reason, cBenef, adjustment code, exempt ICMS rate and FCP. Each
        /// unequal pair adds one row to ListaDivergencia. A product with three differences gives
        /// three grid rows but one entry in ProdutoDivergencia.
        /// </summary>
        private void CarregaDivergencias()
        {
            int Contador = 1;
            // True while no difference has been found for the current product. It is set to false
            // by any mismatch and reset after the product id is recorded.
            bool validaninguem = true;
            ProdutoDivergencia = new ArrayList();
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    foreach ( var Item in  new ProdutoTributacaoDAO(cn).CarregaDivergencias(UteisEmpresa.IdEmpresa))
                    {
                        MensagemProcesando = "Gerando Divergências Produto: " + Item.ean_principal + " " + Contador.ToString();

                        if (Item.NcmTributacao != Item.NcmProduto)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "NCM";
                            rmProdutoSincronizacao.Atual = Item.NcmProduto;
                            rmProdutoSincronizacao.Novo= Item.NcmTributacao;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }
                        if (Item.CestTributacao != Item.CestProduto)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "CEST";
                            rmProdutoSincronizacao.Atual = Item.CestProduto;
                            rmProdutoSincronizacao.Novo = Item.CestTributacao;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }
                        if (Item.CstIcmsProduto != Item.CstIcmsTributacao)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "CST";
                            rmProdutoSincronizacao.Atual = Item.CstIcmsProduto;
                            rmProdutoSincronizacao.Novo = Item.CstIcmsTributacao;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }
                        if (Item.reducaobaseTributacao != Item.reducaobaseProduto)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "ReducaoBaseCalculo";
                            // Numeric values are stored as text via ToString so that Atual and
                            // Novo hold strings for every divergence type.
                            rmProdutoSincronizacao.Atual = Item.reducaobaseProduto.ToString();
                            rmProdutoSincronizacao.Novo = Item.reducaobaseTributacao.ToString();
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }
                        if (Item.AliquotaIcmsTributacao !=Item.AliquotaIcmsProduto)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "ICMS";
                            rmProdutoSincronizacao.Atual = Item.AliquotaIcmsProduto.ToString();
                            rmProdutoSincronizacao.Novo = Item.AliquotaIcmsTributacao.ToString();
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        if(Item.TributacaoPisCofins != Item.TributacaoPisCofinsProduto)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "Tributação PIS/COFINS";
                            rmProdutoSincronizacao.Atual = Item.TributacaoPisCofinsProduto;
                            rmProdutoSincronizacao.Novo = Item.TributacaoPisCofins;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        if (Item.motivo_desoneracaoProduto != Item.motivo_desoneracaoTributacao)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "motivo_desoneracao";
                            rmProdutoSincronizacao.Atual = Item.motivo_desoneracaoProduto;
                            rmProdutoSincronizacao.Novo = Item.motivo_desoneracaoTributacao;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        if (Item.cbenefProduto != Item.cbenefTributacao)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "cBenef";
                            rmProdutoSincronizacao.Atual = Item.cbenefProduto;
                            rmProdutoSincronizacao.Novo = Item.cbenefTributacao;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        if (Item.cod_ajuste_cbenefProduto != Item.cod_ajuste_cbenefTributacao)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "cAjuste";
                            rmProdutoSincronizacao.Atual = Item.cod_ajuste_cbenefProduto;
                            rmProdutoSincronizacao.Novo = Item.cod_ajuste_cbenefTributacao;
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        if (Item.aliquota_icms_desoneracaoProduto != Item.aliquota_icms_desoneracaoTributacao)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "aliqIcmsDeson";
                            rmProdutoSincronizacao.Atual = Item.aliquota_icms_desoneracaoProduto.ToString();
                            rmProdutoSincronizacao.Novo = Item.aliquota_icms_desoneracaoTributacao.ToString();
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        if (Item.fcpProduto != Item.fcpTributacao)
                        {
                            rmProdutoSincronizacao = new ProdutoSincronizacao();
                            rmProdutoSincronizacao.Descricao = Item.nome_produto;
                            rmProdutoSincronizacao.Ean = Item.ean_principal;
                            rmProdutoSincronizacao.Tipo = "FCP";
                            rmProdutoSincronizacao.Atual = Item.fcpProduto.ToString();
                            rmProdutoSincronizacao.Novo = Item.fcpTributacao.ToString();
                            ListaDivergencia.Add(rmProdutoSincronizacao);
                            validaninguem = false;
                        }

                        // Records the product id only once, however many fields differed.
                        if (!validaninguem)
                        {
                            ProdutoDivergencia.Add(Item.produto_id);
                            validaninguem = true;
                        }
                       
                        Contador++;
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Aviso", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Describes the five grid columns with widths 300, 120, 150, 150 and 150 and hands them to
        /// UteisForms.formataGrade1. It is called only after the grid has rows.
        /// </summary>
        private void formataDivergencias()
        {
            al_colunas.Clear();

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Descrição";
            formataColunaDataGrid.TamanhoColuna = "300";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Ean";
            formataColunaDataGrid.TamanhoColuna = "120";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Tipo";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Atual";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Novo";
            formataColunaDataGrid.TamanhoColuna = "150";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "x";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            
            UteisForms.formataGrade1(gridDivergencias, al_colunas);
        }

        /// <summary>
        /// timer1 keeps its default interval, so while enabled the status bar trails the worker's
        /// progress text by at most one tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
        }

        /// <summary>
        /// Runs on the UI thread after either mode. Cancel and error only stop the timer and set a
        /// message. In "S" mode it reports the outcome and closes the form; in "D" mode it binds
        /// and counts the grid.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
                return;
            }
            else if (e.Error != null)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                return;
            }
            else
            {
                if (Tipo == "S")
                {
                    // After a sync with errors, the error log is opened so the user can see which
                    // products were skipped or had unknown NCMs.
                    if (tErro > 0)
                    {
                        MessageBox.Show("Total de erros na importação " + tErro.ToString(), "A T E N Ç Ã O ");
                        UteisForms.AbreArquivoLog(LogErros);
                    }
                    else
                    {
                        MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
                    }
                    Close();
                }
            }
            // Still runs after Close in "S" mode; there the "D" branch below is skipped because
            // Tipo is "S".
            MensagemProcessada.Text = "";
            timer1.Enabled = false;

            if (Tipo == "D")
            {
                // Binding here rather than in CarregaDivergencias keeps grid access on the UI
                // thread.
                gridDivergencias.DataSource = ListaDivergencia;
                if (gridDivergencias.RowCount > 0)
                {
                    formataDivergencias();
                    // Shows the number of divergence rows, not the number of distinct products.
                    lblQuatidade.Text = gridDivergencias.RowCount.ToString();
                }
            }
        }

        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Tipo == "D")
            {
                CarregaDivergencias();
            }
            if (Tipo == "S")
            {
                Sincronizar();
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the NCM through IbptDAO on its own connection. Exceptions are rethrown, so inside
        /// Sincronizar they reach its outer catch and end the loop.
        /// </summary>
        private Boolean ValidaNcm(string Ncm)
        {
            Boolean valido = false;
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    valido = new IbptDAO(cn).ncmValido(Ncm);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return valido;
        }

        /// <summary>
        /// Copies every grid row into ImprimeDivergencias objects and opens the standard report
        /// with rptDivergencias.rdlc and dataset DtsDivergencias. Nothing opens when the grid is
        /// empty.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            ImprimeDivergencias rmImprimeDiverg = null;
            ArrayList dadosDivergencias = new ArrayList();

            foreach (DataGridViewRow itemLinha in gridDivergencias.Rows)
            {
                var Descricao = itemLinha.Cells["Descricao"].Value;
                var Ean = itemLinha.Cells["Ean"].Value;
                var Tipo = itemLinha.Cells["Tipo"].Value;
                var Atual = itemLinha.Cells["Atual"].Value;
                var Novo = itemLinha.Cells["Novo"].Value;

                rmImprimeDiverg = new ImprimeDivergencias();
                rmImprimeDiverg.Descricao = Descricao.ToString();
                rmImprimeDiverg.Ean=Ean.ToString();
                rmImprimeDiverg.Tipo = Tipo.ToString();
                rmImprimeDiverg.Atual = Atual.ToString();
                rmImprimeDiverg.Novo = Novo.ToString();

                dadosDivergencias.Add(rmImprimeDiverg);
            }

            if (dadosDivergencias.Count > 0)
            {
                // The report title is set before RelPadrao is created.
                UteisForms.TituloRelatorio = "Divergências  - Consultoria FENRETEC";
                RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, dadosDivergencias, "rptDivergencias.rdlc", "DtsDivergencias", "", "");
                rel.ShowDialog();
            }
        }
    }
}
