/*
 * Compares product tax data fetched page by page through MixFiscalBLL with the local database, and
 * writes the fetched values back. button1 sets opcao to 0 and starts the background worker. The
 * worker pulls the ICMS and PIS/COFINS divergence pages, merges them per produto_id into lista,
 * checks each item with ConsultaDivergencias and puts the mismatches in listaDivergencias; when it
 * finishes, CarregaGrid binds both lists to the two grids. btnAtualizar sets opcao to 1 and runs
 * the worker again, which walks the rows of gridDivergencia and updates each product inside one
 * transaction that is committed only after the last row. During either job the worker loops
 * publish progress text in ConfigRetaguarda.MensagemLoop, and timer1 copies it to the status bar.
 * Products rejected during an update are counted in tErros and written to LogImportacaoErros,
 * which is opened when the run ends.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmAtualizaTributacaoMixFiscal : Form
    {
        #region variaveis
        /// <summary>
        /// Selects the job the background worker runs: 0 fetches and compares data (button1), 1
        /// writes the divergent rows to the database (btnAtualizar). It must be set before
        /// RunWorkerAsync, because DoWork and RunWorkerCompleted both read it.
        /// </summary>
        int opcao;
        bool BuscarNuvem;
        string link = "";
        readonly ProdutoBll produtoBll = new ProdutoBll();
        readonly GrupoBll bll = new GrupoBll();
        /// <summary>
        /// Start time of the current run, taken from the first eight characters of the server time
        /// text. The progress code reads hours, minutes and seconds at positions 0, 3 and 6, so it
        /// expects hh:mm:ss. The initializer runs when the form is constructed, and both buttons
        /// overwrite the value before starting the worker.
        /// </summary>
        string HoraServidorInicial = UteisForms.HoraServidor().ToString().Substring(0, 8);
        /// <summary>
        /// Last progress text built by a worker loop; each loop also copies it into
        /// ConfigRetaguarda.MensagemLoop, which is what timer1 actually shows.
        /// </summary>
        string Mensagem = "";
        readonly AjusteApuracaoBll bllAjusteApuracao = new AjusteApuracaoBll();
        readonly CreditoPisCofinsBll bllTipoCreditoPisCofins = new CreditoPisCofinsBll();
        /// <summary>
        /// Cleared when the form loads, then appended to by UteisForms.ArquivoLog with raw API
        /// responses, entry counts, EAN lookup misses and per-product rejections.
        /// </summary>
        readonly string LogMixFiscal = Application.StartupPath + "\\LogMixFiscal.txt";
        /// <summary>
        /// Receives one line per product rejected in AtualizaProdutoTributacao. It is cleared on
        /// load and before each update run, and opened for the user when tErros ends above zero.
        /// </summary>
        readonly string LogImportacaoErros = Application.StartupPath + "\\LogImportacaoErros.txt";

        readonly string ArqGrupo = Application.StartupPath + "\\tabelas\\tab_grupo.txt";
        readonly string ArqProduto = Application.StartupPath + "\\tabelas\\tab_produto.txt";

        /// <summary>
        /// Connection and transaction shared by one update run. AcertarTributacao opens them,
        /// AtualizaProdutoTributacao passes tran to every write, and the using block in
        /// AcertarTributacao closes the connection at the end of the run.
        /// </summary>
        ConexaoSql conexaoSQL_TRAN;
        SqlConnection conn_TRAN;
        SqlTransaction tran;

        /// <summary>
        /// Filled by CarregaGrid. bindingList1 holds every fetched item and bindingList2 the
        /// divergent ones; the column-header handlers sort copies of these, never the lists
        /// themselves.
        /// </summary>
        BindingList<ValviRiaProdutoTributacao> bindingList1;
        BindingList<ValviRiaProdutoTributacao> bindingList2;

        /// <summary>
        /// Results of the last fetch. lista holds every merged item that has both an NCM and a CST;
        /// listaDivergencias holds the same objects for the items whose stored data differs. Both
        /// are filled on the worker thread and read later on the UI thread.
        /// </summary>
        ArrayList lista;
        ArrayList listaDivergencias;

        /// <summary>
        /// Bound to conn_TRAN for the length of an update run, so every AtualizaTributacaoNuvem
        /// call takes part in the same transaction.
        /// </summary>
        ProdutoDAO rmProdutoDAO;
        /// <summary>
        /// Number of products rejected during an update run. It is reset before the run and read in
        /// RunWorkerCompleted to choose between the error message and the success message.
        /// </summary>
        int tErros;
        #endregion
        public FrmAtualizaTributacaoMixFiscal()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Binds the full product list. RowCount equals the item count because the grid has
        /// AllowUserToAddRows off, so no blank new row is counted.
        /// </summary>
        void carregaDadosItensColeta(BindingList<ValviRiaProdutoTributacao> _lista)
        {
            gridResultadoItens.DataSource = _lista;
            lblTotReg.Text = gridResultadoItens.RowCount.ToString();
            formataGridDadosProduto();
        }
        void OrdenarDataGridView(DataGridView dgw, string NomeColuna, BindingList<ValviRiaProdutoTributacao> _lista)
        {
            var xOrdenado = new BindingList<POJOS.ValviRiaProdutoTributacao>(_lista
            .OrderBy(objeto => objeto.GetType().GetProperty(NomeColuna).GetValue(objeto)).ToList());

            dgw.DataSource = xOrdenado;
        }
        /// <summary>
        /// Binds the divergent items and paints all their cells red. The count label uses RowCount,
        /// which equals the item count for the same reason as in carregaDadosItensColeta.
        /// </summary>
        void carregaDadosDivergencia(BindingList<ValviRiaProdutoTributacao> _lista)
        {
            gridDivergencia.DataSource = _lista;
            gridDivergencia.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;

            lblTotRegDiv.Text = gridDivergencia.RowCount.ToString();
            formataGridDadosProdutoDivergencia();
        }
        /// <summary>
        /// Builds one FormataColunaDataGrid per column, keyed by NomeColuna. Each entry holds a
        /// width, a .NET format string such as N2, and flag fields that contain either "x" or an
        /// empty string. UteisForms.formataGrade2 applies the list to gridResultadoItens. In this
        /// grid "cnpj", "fct" and "divergencias" carry the InvisivelColuna flag.
        /// </summary>
        void formataGridDadosProduto()
        {
            FormataColunaDataGrid formata = null;
            // This local list hides the ArrayList field also named lista, so the Clear at the end
            // empties only the format list and leaves the fetched products untouched.
            System.Collections.Generic.List<FormataColunaDataGrid> lista = new System.Collections.Generic.List<FormataColunaDataGrid>();

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "cnpj";
            formata.TamanhoColuna = "70";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "x";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "x";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "CodProd";
            formata.TamanhoColuna = "70";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "x";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Cod.Barra";
            formata.TamanhoColuna = "120";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Descrição do Produto";
            formata.TamanhoColuna = "350";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "CEST";
            formata.TamanhoColuna = "60";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "NCM";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Aliq.ICMS ";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "cst";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            // N2 displays the value with two decimal places, for example 18 as 18 followed by two
            // zero decimals, using the separator of the current culture.
            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "pICMS";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "N2";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x"; ;
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "RedBaseICMS";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "N2";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x"; ;
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Aliq.PIS/COFINS ";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Cod.Nat ";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "CBENEF";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Motivo CBENEF";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "fct";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "x";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "divergencias";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "x";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            UteisForms.formataGrade2(gridResultadoItens, lista);
            lista.Clear();
        }
        /// <summary>
        /// Uses the same column set as formataGridDadosProduto, but for gridDivergencia. The
        /// differences are that "fcp" is listed with N2 in place of "fct", and "divergencias" has
        /// no InvisivelColuna flag and is 250 wide so the joined list of differing fields fits.
        /// </summary>
        void formataGridDadosProdutoDivergencia()
        {
            FormataColunaDataGrid formata = null;
            System.Collections.Generic.List<FormataColunaDataGrid> lista = new System.Collections.Generic.List<FormataColunaDataGrid>();

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "cnpj";
            formata.TamanhoColuna = "70";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "x";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "x";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "CodProd";
            formata.TamanhoColuna = "70";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "x";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Cod.Barra";
            formata.TamanhoColuna = "120";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Descrição do Produto";
            formata.TamanhoColuna = "350";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "CEST";
            formata.TamanhoColuna = "60";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "NCM";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Aliq.ICMS ";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "cst";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "pICMS";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "N2";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x"; ;
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "RedBaseICMS";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "N2";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "x"; ;
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Aliq.PIS/COFINS ";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Cod.Nat ";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "CBENEF";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "Motivo CBENEF";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "fcp";
            formata.TamanhoColuna = "80";
            formata.FormatoColuna = "N2";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "x";
            lista.Add(formata);

            formata = new FormataColunaDataGrid();
            formata.NomeColuna = "divergencias";
            formata.TamanhoColuna = "250";
            formata.FormatoColuna = "";
            formata.InvisivelColuna = "";
            formata.TravarColuna = "";
            formata.AlinharColuna = "";
            lista.Add(formata);

            UteisForms.formataGrade2(gridDivergencia, lista);
            lista.Clear();
            // Set again after formataGrade2, so red is the last style applied to this grid.
            gridDivergencia.DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
        }
        /// <summary>
        /// Starts an update run. It resets the error count, selects job 1 and restamps the start
        /// time before asking for confirmation. Only on Yes does it clear the error log, start the
        /// status timer, disable Sair and run the worker. RunWorkerAsync throws if the worker is
        /// still busy.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            tErros = 0;
            opcao = 1;
            HoraServidorInicial = UteisForms.HoraServidor().ToString().Substring(0, 8);
            if (MessageBox.Show("Confirma a importação dos registros ? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                UteisForms.ApagaArquivo(LogImportacaoErros);
                timer1.Enabled = true;
                btnSair.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
                backgroundWorker1.RunWorkerAsync(); //thread
            }
        }
        /// <summary>
        /// Runs after DoWork returns. e.Error is set only when an exception escapes DoWork; that
        /// path resets the UI and returns without touching the grids.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Error != null)
            {
                toolStripStatusLabel1.Text = "Aconteceu um erro durante a execução do processo!";
                timer1.Enabled = false;
                BuscarNuvem = false;
                btnSair.Enabled = true;
                this.Cursor = Cursors.Default;
                return;
            }
            else
            {
                toolStripStatusLabel1.Text = "";
                timer1.Enabled = false;
                BuscarNuvem = false;

                // Only a fetch run fills the grids here; after an update run the grids keep the
                // rows that were just written.
                if (opcao == 0)
                {
                    CarregaGrid();
                }

                btnSair.Enabled = true;

                // A count above zero shows the total and opens LogImportacaoErros, where each
                // rejected product has its own line.
                if (tErros > 0)
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Atualizado concluida com ERROS !" + "\n" + "Total de ERROS: " + tErros.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    UteisForms.AbreArquivoLog(LogImportacaoErros);
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread and dispatches on opcao. An exception thrown here is
        /// rethrown and reaches RunWorkerCompleted through e.Error. Both called methods catch their
        /// own errors and show them in a message box instead.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (opcao == 0)
                {
                    RecebeDadosMixFiscal();
                }
                if (opcao == 1)
                {
                    ImportaProduto();
                }

                if (backgroundWorker1.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Fetches divergence pages until the reported page total is reached and merges the ICMS
        /// and PIS/COFINS results per product. It then checks each kept item against the database.
        /// </summary>
        private void RecebeDadosMixFiscal()
        {
            try
            {
                MixFiscalBLL xmixFiscalBLL = new MixFiscalBLL();
                string cnpj = UteisEmpresa.Cnpj;

                var segueLoop = true;
                // New lists on each run, so a second fetch replaces the results of the first
                // instead of adding to them.
                lista = new ArrayList();
                listaDivergencias = new ArrayList();
                int page = 0;
                // The loop below stops only when this value equals the current page number. This
                // method sets it to 0 and never writes it again, so the value must change during
                // the page requests for the loop to end.
                ConfigRetaguarda.TotalPageMixFiscal = 0;
                do
                {
                    // Pages are numbered from 1, and both API requests in one pass use the same
                    // page number.
                    page = page + 1;
                    string Token = ConfiguracaoSistema.token_mix_fiscal;
                    // The scenarios are listed again on every page, and only the first scenario's
                    // id is used. An empty list makes the [0] access throw, which ends the fetch
                    // in the catch below.
                    System.Collections.Generic.List<MixFiscalCenarioRetorno> _listaCenarios = xmixFiscalBLL.ListaCenarios(null);
                    string resultado = xmixFiscalBLL.ConsultarDivergenciaIcmsAPI(_listaCenarios[0].id, 1000, Token, page);
                    UteisForms.ArquivoLog(LogMixFiscal, "resultadoDivergenciasIcms - apos -  page = " + page + "  resultado " + resultado);
                    ArrayList listaIcms = xmixFiscalBLL.ListaProdutosDivergenciaIcms(resultado);
                    UteisForms.ArquivoLog(LogMixFiscal, "resultadoDivergenciaIcms  - apos -  resultado " + listaIcms.Count);

                    string resultado2 = xmixFiscalBLL.ConsultarDivergenciaPisCofinsAPI(_listaCenarios[0].id, 1000, Token, page);
                    UteisForms.ArquivoLog(LogMixFiscal, "resultadoDivergenciasPisCofins - apos -  resultado " + resultado2);
                    ArrayList lista2 = xmixFiscalBLL.ListaProdutosDivergenciaPisCofins(resultado2);
                    UteisForms.ArquivoLog(LogMixFiscal, "resultadoDivergenciaPisCofins  - apos -  resultado " + lista2.Count);

                    // Elapsed time is the difference of two clock readings, each parsed at
                    // positions 0, 3 and 6. Example: a start of 09:58:30 and a current reading of
                    // 10:01:05 give 00:02:35. Only the time of day is used, so a run that crosses
                    // midnight shows a negative span.
                    TimeSpan hora1 = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                    string HoraServidor = UteisForms.HoraServidor().ToString().Substring(0, 8);
                    TimeSpan hora2 = new TimeSpan(Convert.ToInt32(HoraServidor.Substring(0, 2)), Convert.ToInt32(HoraServidor.Substring(3, 2)), Convert.ToInt32(HoraServidor.Substring(6, 2)));
                    TimeSpan diferenca = hora2 - hora1;
                    Mensagem = "Total de Paginas: " + page.ToString() + " / " + ConfigRetaguarda.TotalPageMixFiscal + " Tempo decorrido : " + diferenca;
                    ConfigRetaguarda.MensagemLoop = Mensagem;

                    int cont = 0;
                    foreach (ValviRiaProdutoTributacao item in listaIcms)
                    {

                        // Each ICMS entry is copied into a new object. The product name comes from
                        // the local database by produto_id, not from the API response.
                        ValviRiaProdutoTributacao produto = new ValviRiaProdutoTributacao();
                        produto.produto_id = item.produto_id;
                        produto.cbenef = item.cbenef;
                        produto.cest = item.cest;
                        produto.ncm = item.ncm;
                        produto.ean = item.ean;
                        produto.motivo_cbenef = item.motivo_cbenef;
                        produto.nome_produto = UteisForms.RetornaNomeProdutoPorId(item.produto_id);
                        produto.percentual_icms = item.percentual_icms;
                        produto.reducao_base_icms = item.reducao_base_icms;
                        produto.tipo_aliquota_icms = item.tipo_aliquota_icms;
                        produto.cst_icms = item.cst_icms;
                        produto.aliquota_fcp = item.aliquota_fcp;

                        // Takes the nature code and PIS/COFINS type from the first PIS/COFINS
                        // entry with the same produto_id. This is a linear scan per item, so n
                        // ICMS entries against m PIS/COFINS entries cost up to n × m comparisons.
                        // An item with no match keeps the default values of a new object.
                        foreach (ValviRiaProdutoTributacao item2 in lista2)
                        {
                            if (item.produto_id == item2.produto_id)
                            {
                                produto.cod_natureza_receita = item2.cod_natureza_receita;
                                produto.tipo_pis_cofins = item2.tipo_pis_cofins;
                                break;
                            }
                        }
                        // Keeps only items whose ncm and cst_icms are both non-null and non-empty.
                        // The non-short-circuit & evaluates all four comparisons, which is
                        // harmless because string comparison with null does not throw.
                        if (item.ncm != "" & item.ncm != null & item.cst_icms != "" & item.cst_icms != null)
                        {
                            lista.Add(produto);
                            cont++;
                        }
                    }
                    if (ConfigRetaguarda.TotalPageMixFiscal == page)
                    {
                        segueLoop = false;
                    }
                } while (segueLoop);

                // After the last page, each kept item is compared with its stored record. A
                // non-empty result is stored on the item in obs_divergencia, and the same object
                // is added to listaDivergencias, so both lists share it.
                if (lista.Count > 0)
                {
                    foreach (ValviRiaProdutoTributacao item in lista)
                    {
                        // ConsultaDivergencias opens and closes its own database connection for
                        // every item in this loop.
                        string x = ConsultaDivergencias(item);
                        if (x != "")
                        {
                            item.obs_divergencia = x;
                            listaDivergencias.Add(item);
                        }
                        TimeSpan hora3 = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                        string HoraServidor2 = UteisForms.HoraServidor().ToString().Substring(0, 8);
                        TimeSpan hora4 = new TimeSpan(Convert.ToInt32(HoraServidor2.Substring(0, 2)), Convert.ToInt32(HoraServidor2.Substring(3, 2)), Convert.ToInt32(HoraServidor2.Substring(6, 2)));
                        TimeSpan diferenca2 = hora4 - hora3;
                        Mensagem = "Carregando Dados na Grid / verificando divergências. Tempo decorrido : " + diferenca2;
                        ConfigRetaguarda.MensagemLoop = Mensagem;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown but not rethrown. RunWorkerCompleted therefore
                // sees no e.Error and still binds whatever lista and listaDivergencias hold at
                // that point.
                UteisForms.ArquivoLog(LogMixFiscal, "RecebeDadosMIXFISCAL  - erro " + ex.Message);
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Runs on the UI thread from RunWorkerCompleted. It copies both ArrayLists into the
        /// bindingList fields, which the header-click handlers later sort, and binds each grid.
        /// RunWorkerCompleted resets the cursor afterwards.
        /// </summary>
        private void CarregaGrid()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                bindingList1 = new BindingList<ValviRiaProdutoTributacao>();
                bindingList2 = new BindingList<ValviRiaProdutoTributacao>();

                foreach (ValviRiaProdutoTributacao item in lista)
                {
                    bindingList1.Add(item);
                }
                carregaDadosItensColeta(bindingList1);

                foreach (ValviRiaProdutoTributacao item in listaDivergencias)
                {
                    bindingList2.Add(item);
                }
                carregaDadosDivergencia(bindingList2);
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Recomputes divergences for the items already in lista, synchronously on the UI thread
        /// and without a new fetch. It needs a prior fetch, because a null lista makes the first
        /// foreach throw. It opens one database connection per item through ConsultaDivergencias.
        /// </summary>
        private void CarregaGridDivergencia()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                listaDivergencias = new ArrayList();

                // These locals hide the bindingList fields. The lists bound here are therefore not
                // the ones the column-header handlers sort; those handlers still read the lists
                // from the last CarregaGrid.
                BindingList<ValviRiaProdutoTributacao> bindingList1 = new BindingList<ValviRiaProdutoTributacao>();
                BindingList<ValviRiaProdutoTributacao> bindingList2 = new BindingList<ValviRiaProdutoTributacao>();

                foreach (ValviRiaProdutoTributacao item in lista)
                {
                    bindingList1.Add(item);
                }
                Mensagem = "Carregando Dados na Grid  ...  ";
                ConfigRetaguarda.MensagemLoop = Mensagem;
                carregaDadosItensColeta(bindingList1);

                // obs_divergencia is overwritten only when a difference is found. An item that now
                // matches keeps its earlier text but is left out of listaDivergencias.
                foreach (ValviRiaProdutoTributacao item in lista)
                {
                    int idprod = item.produto_id;
                    string x = ConsultaDivergencias(item);
                    if (x != "")
                    {
                        item.obs_divergencia = x;
                        listaDivergencias.Add(item);
                    }
                    // Nothing on this path starts timer1, and the loop holds the UI thread, so
                    // these messages are not shown while it runs.
                    TimeSpan hora1 = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                    string HoraFinal = UteisForms.HoraServidor().ToString().Substring(0, 8);
                    TimeSpan hora2 = new TimeSpan(Convert.ToInt32(HoraFinal.Substring(0, 2)), Convert.ToInt32(HoraFinal.Substring(3, 2)), Convert.ToInt32(HoraFinal.Substring(6, 2)));
                    TimeSpan diferenca = hora2 - hora1;
                    Mensagem = "Carregando Dados na Grid : Tempo decorrido : " + diferenca;
                    ConfigRetaguarda.MensagemLoop = Mensagem;
                }

                foreach (ValviRiaProdutoTributacao item in listaDivergencias)
                {
                    bindingList2.Add(item);
                }
                carregaDadosDivergencia(bindingList2);
                this.Cursor = Cursors.Default;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Wraps the update job. Any error that reaches here is shown with its full text, stack
        /// trace included, and is not rethrown.
        /// </summary>
        private void ImportaProduto()
        {
            try
            {
                AcertarTributacao();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Clears both log files each time the form opens.
        /// </summary>
        private void FrmImportacaoProdutos_Load(object sender, EventArgs e)
        {
            UteisForms.ApagaArquivo(LogMixFiscal);
            UteisForms.ApagaArquivo(LogImportacaoErros);
        }
        /// <summary>
        /// Copies the shared progress text to the status bar on each tick, so the worker never
        /// touches controls itself. The designer sets no Interval, so the Timer default of 100 ms
        /// applies.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = ConfigRetaguarda.MensagemLoop;
        }
        /// <summary>
        /// Sets ConexaoSql.DesativarAutoIncrementoPM back to false, then disposes the form.
        /// ControlBox is off, so this button is the form's only way out, and it is disabled while
        /// the worker runs.
        /// </summary>
        private void btnSair_Click(object sender, EventArgs e)
        {
            ConexaoSql.DesativarAutoIncrementoPM = false;
            this.Dispose();
        }
        /// <summary>
        /// Starts a fetch run with job 0 and a fresh start time; unlike btnAtualizar it asks for no
        /// confirmation.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            HoraServidorInicial = UteisForms.HoraServidor().ToString().Substring(0, 8);
            this.Cursor = Cursors.WaitCursor;
            opcao = 0;
            timer1.Enabled = true;
            btnSair.Enabled = false;
            backgroundWorker1.RunWorkerAsync(); //thread
        }
        /// <summary>
        /// Loads the stored data for the product in the current company and returns the labels of
        /// the fields that differ. The labels are joined with ";" in a fixed order: NCM, cest,
        /// aliq. ICMS, red.base calc., cbenef, tipo_pis_cofins, cst_icms, aliquota_fcp. Example: a
        /// different NCM and a different CST give "NCM;cst_icms". An empty string means either no
        /// difference or no stored record. Each call opens and closes its own connection.
        /// </summary>
        private string ConsultaDivergencias(ValviRiaProdutoTributacao obj)
        {
            string resultado = "";
            ArrayList listaDivergenciasCalculos = new ArrayList();
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ProdutoTributacaoDAO xcalculoDivergencias = new ProdutoTributacaoDAO(conn);
                    ProdutoSincronizacaoDivergencias produto = xcalculoDivergencias.CarregaDivergenciasPorItem(UteisEmpresa.IdEmpresa, obj.produto_id);
                    // When no record exists for this produto_id the result stays "", so the item
                    // is not treated as divergent.
                    if (produto != null)
                    {
                        if (produto.NcmProduto != obj.ncm)
                        {
                            resultado = "NCM";
                        }
                        if (produto.CestProduto != obj.cest)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "cest";
                            else
                                resultado = "cest";
                        }
                        if (produto.AliquotaIcmsProduto != obj.percentual_icms)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "aliq. ICMS";
                            else
                                resultado = "aliq. ICMS";
                        }
                        if (produto.reducaobaseProduto != obj.reducao_base_icms)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "red.base calc.";
                            else
                                resultado = "red.base calc.";
                        }
                        if (produto.cbenefProduto != obj.cbenef)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "cbenef";
                            else
                                resultado = "cbenef";
                        }

                        if (produto.TributacaoPisCofinsProduto != obj.tipo_pis_cofins)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "tipo_pis_cofins";
                            else
                                resultado = "tipo_pis_cofins";
                        }
                        if (produto.CstIcmsProduto != obj.cst_icms)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "cst_icms";
                            else
                                resultado = "cst_icms";
                        }
                        if (produto.fcpProduto != obj.aliquota_fcp)
                        {
                            if (resultado != "")
                                resultado = resultado + ";" + "aliquota_fcp";
                            else
                                resultado = "aliquota_fcp";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }

        /// <summary>
        /// Scans row by row and cell by cell for the first cell whose text contains the search
        /// value, ignoring case, and makes that cell current. Each search starts from the top, so
        /// repeating it lands on the same cell. Example: searching "789" selects the first cell
        /// whose text contains 789, such as a barcode beginning 7891.
        /// </summary>
        private void PesquisarValor(string valorProcurado, DataGridView dgw)
        {
            foreach (DataGridViewRow row in dgw.Rows)
            {
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value != null && cell.Value.ToString().IndexOf(valorProcurado, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        dgw.CurrentCell = cell;
                        cell.Selected = true;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Writes every row of gridDivergencia inside one ReadCommitted transaction, reading values
        /// from the grid cells rather than from listaDivergencias. Errors inside
        /// AtualizaProdutoTributacao are caught there and do not stop the run. An exception thrown
        /// in this method skips the Commit; the using block then closes the connection, which rolls
        /// back the pending transaction, so no row from the run is kept.
        /// </summary>
        private void AcertarTributacao()
        {
            int cont = 0;
            try
            {
                // AbrirConexao
                conexaoSQL_TRAN = new ConexaoSql();
                conn_TRAN = conexaoSQL_TRAN.Open();

                using (conn_TRAN)
                {
                    // This transaction is passed to every write. The lookups in
                    // RetornaTipoPisCofins and RetornaAliquotaEcfId use separate connections
                    // outside it.
                    tran = conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                    rmProdutoDAO = new ProdutoDAO(conn_TRAN);
                    tErros = 0;
                    foreach (DataGridViewRow rw in gridDivergencia.Rows)
                    {
                        cont++;
                        // Cells are looked up by the property names of ValviRiaProdutoTributacao,
                        // which relies on the grid's automatically generated columns. Renaming a
                        // property makes these lookups throw, and that rolls back the whole run.
                        Object percentual_icms = rw.Cells["percentual_icms"].Value;
                        Object reducao_base_icms = rw.Cells["reducao_base_icms"].Value;
                        Object tipo_aliquota_icms = rw.Cells["tipo_aliquota_icms"].Value;
                        Object tipo_pis_cofins = rw.Cells["tipo_pis_cofins"].Value;
                        Object produto_id = rw.Cells["produto_id"].Value;
                        Object ean = rw.Cells["ean"].Value;
                        Object ncm = rw.Cells["ncm"].Value;
                        Object cest = rw.Cells["cest"].Value;
                        Object cst_icms = rw.Cells["cst_icms"].Value;
                        Object nome_produto = rw.Cells["nome_produto"].Value;
                        Object cod_natureza_receita = rw.Cells["cod_natureza_receita"].Value;
                        Object cbenef = rw.Cells["cbenef"].Value;
                        Object motivo_cbenef = rw.Cells["motivo_cbenef"].Value;
                        Object aliquota_fcp = rw.Cells["aliquota_fcp"].Value;

                        // ToString on a null cell value throws, which ends the run in the catch
                        // without a commit.
                        string _IdProdutoTmp = produto_id.ToString();
                        string _EanTmp = ean.ToString();
                        string _NcmTmp = ncm.ToString();
                        string _CestTmp = cest.ToString();
                        string _CstIcmsTmp = cst_icms.ToString();
                        string _NomeProdutoTmp = nome_produto.ToString();
                        string _AliquotaIcmsTmp = tipo_aliquota_icms.ToString();
                        string _TipoPisCofinsTmp = tipo_pis_cofins.ToString();
                        string _CodNatureza = cod_natureza_receita.ToString();
                        string _cbenef = cbenef.ToString();
                        string _motivo_cbenef = motivo_cbenef.ToString();
                        string _ReducaoBase = reducao_base_icms.ToString();
                        string _PercICMS = percentual_icms.ToString();
                        string _aliquota_fcp = aliquota_fcp.ToString();

                        TimeSpan hora1 = new TimeSpan(Convert.ToInt32(HoraServidorInicial.Substring(0, 2)), Convert.ToInt32(HoraServidorInicial.Substring(3, 2)), Convert.ToInt32(HoraServidorInicial.Substring(6, 2)));
                        string HoraFinal = UteisForms.HoraServidor().ToString().Substring(0, 8);
                        TimeSpan hora2 = new TimeSpan(Convert.ToInt32(HoraFinal.Substring(0, 2)), Convert.ToInt32(HoraFinal.Substring(3, 2)), Convert.ToInt32(HoraFinal.Substring(6, 2)));
                        TimeSpan diferenca = hora2 - hora1;
                        // The counter includes rows that are later skipped or rejected, so it
                        // tracks rows visited, not products written.
                        Mensagem = "Atualizado Tributação... " + cont + " Tempo decorrido : " + diferenca;
                        ConfigRetaguarda.MensagemLoop = Mensagem;

                        // Rows whose produto_id is not numeric are skipped without a log line. An
                        // id of 0 is replaced by the id found for the row's EAN. If that lookup
                        // returns -1, the id stays 0, the miss is logged, and the update is still
                        // attempted with id 0.
                        if (UteisForms.IsNumeric(_IdProdutoTmp.ToString()))
                        {
                            if (Convert.ToInt32(_IdProdutoTmp) == 0)
                            {
                                int Tmpidprod = UteisForms.RetornaProdutoId(_EanTmp.ToString());
                                if (Tmpidprod == -1)
                                {
                                    Tmpidprod = 0;
                                    UteisForms.ArquivoLog(LogMixFiscal, " Produto não encontrado EAN :" + _EanTmp.ToString());
                                }
                                _IdProdutoTmp = Tmpidprod.ToString();
                            }
                            // aliquota_fcp is parsed with Convert.ToDecimal under the current
                            // culture, the same culture that turned the cell value into text
                            // above.
                            AtualizaProdutoTributacao(Convert.ToInt32(_IdProdutoTmp), _TipoPisCofinsTmp.ToString(), _AliquotaIcmsTmp.ToString(), _CodNatureza.ToString(), _NcmTmp.ToString(), _cbenef.ToString(), _motivo_cbenef.ToString(), _PercICMS, _ReducaoBase, _CestTmp, _EanTmp, _NomeProdutoTmp, Convert.ToDecimal(_aliquota_fcp), _CstIcmsTmp);
                        }
                    }
                    tran.Commit();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Derives the CST from TipoAliquotaICMS, resolves the PIS/COFINS type id and the ECF rate
        /// id, and writes the product only if every check passes. The first failing check adds one
        /// to tErros and logs the product to both log files, and nothing is written for that
        /// product. Exceptions are shown in a message box and not rethrown, so the caller moves on
        /// to the next row.
        /// </summary>
        private void AtualizaProdutoTributacao(int ProdutoId, string TipoPisCofins, string TipoAliquotaICMS, string CodNatureza, string NCM, string cbenef, string motivo_cbenef, string PercICMS, string ReducaoBase, string Cest, string EAN, string NomeProduto, decimal aliquota_fcp, string cst_icms)
        {
            int vTipoPisCofins = 0;
            int vAliquotaEcfId = 0;
            try
            {
                string _cst = "";

                // ISENTO, ST and NÃO TRIB force both percentage and base reduction to 0, so the
                // rate lookup searches for a zero rate with CST 040, 060 or 041 respectively.
                // MONOFASICO sets 061 but keeps the given values, and DESCONHECIDO takes the row's
                // own cst_icms.
                if (TipoAliquotaICMS == "ISENTO")
                {
                    _cst = "040";
                    PercICMS = "0";
                    ReducaoBase = "0";
                }
                else if (TipoAliquotaICMS == "ST")
                {
                    _cst = "060";
                    PercICMS = "0";
                    ReducaoBase = "0";
                }
                else if (TipoAliquotaICMS == "NÃO TRIB")
                {
                    _cst = "041";
                    PercICMS = "0";
                    ReducaoBase = "0";
                }
                else if (TipoAliquotaICMS == "MONOFASICO")
                {
                    _cst = "061";
                }
                else if (TipoAliquotaICMS == "DESCONHECIDO")
                {
                    _cst = cst_icms;
                }
                else if (Convert.ToDecimal(ReducaoBase) > 0)  // REDUCAO DA BASE DE CALCULO
                {
                    // For any other type, a positive base reduction selects 020 and a zero one
                    // selects 000. Example: ReducaoBase 41.67 with PercICMS 18 searches for rate
                    // 18, CST 020, reduction 41.67. ReducaoBase is parsed under the current
                    // culture, and non-numeric text throws into the catch.
                    _cst = "020";
                }
                else
                {
                    _cst = "000";
                }

                UteisForms.ArquivoLog(LogMixFiscal, " antes Produto_id:" + ProdutoId.ToString() + " TipoPISCOFINS:" + TipoPisCofins.ToString() + " NomeAliquotaEcf:" + vAliquotaEcfId.ToString() + " Natureza:" + CodNatureza.ToString() + " ncm:" + NCM.ToString());

                // Both lookups return 0 when nothing is found and also when they fail; the checks
                // below treat 0 as not registered.
                vTipoPisCofins = RetornaTipoPisCofins(TipoPisCofins);
                vAliquotaEcfId = RetornaAliquotaEcfId(Convert.ToDecimal(PercICMS), _cst, Convert.ToDecimal(ReducaoBase));

                // The checks run in this order, and only the first failure is recorded for a
                // product: rate id, PIS/COFINS type id, an NCM of at least 8 characters, and, for
                // any type id other than 1, a non-empty CodNatureza.
                if (vAliquotaEcfId == 0)
                {
                    tErros = tErros + 1;
                    UteisForms.ArquivoLog(LogMixFiscal, " Aliquota ECF - NAO CADASTRADA - ProdID :" + ProdutoId.ToString() + " ALIQUOTA :" + vAliquotaEcfId.ToString() + " aliq.icms= " + PercICMS + " cst=" + _cst + " red.base=" + ReducaoBase);
                    UteisForms.ArquivoLog(LogImportacaoErros, "ID :" + ProdutoId.ToString() + " Ean: " + EAN.ToString() + " Nome: " + NomeProduto.ToString() + "  ===>>> <<ERRO>> <<<=== Aliquota ECF - NAO CADASTRADA - Aliquota: " + vAliquotaEcfId.ToString() + " aliq.icms= " + PercICMS + " cst=" + _cst + " red.base=" + ReducaoBase);
                }
                else if (vTipoPisCofins == 0)
                {
                    tErros = tErros + 1;
                    UteisForms.ArquivoLog(LogMixFiscal, " Tipo PisCofins - NAO CADASTRADo - ProdID :" + ProdutoId.ToString() + " tipo :" + TipoPisCofins);
                    UteisForms.ArquivoLog(LogImportacaoErros, "ID :" + ProdutoId.ToString() + " Ean: " + EAN.ToString() + " Nome: " + NomeProduto.ToString() + "  ===>>> <<ERRO>> <<<=== Tipo PisCofins- NAO CADASTRADO - TIPO: " + TipoPisCofins);
                }
                else if (NCM.Length < 8)
                {
                    tErros = tErros + 1;
                    UteisForms.ArquivoLog(LogMixFiscal, " NCM INVALIDO  - ProdID:" + ProdutoId.ToString() + " NCM :" + NCM);
                    UteisForms.ArquivoLog(LogImportacaoErros, "ID :" + ProdutoId.ToString() + " Ean: " + EAN.ToString() + " Nome: " + NomeProduto.ToString() + "  ===>>> <<ERRO>> <<<=== NCM Invalido - NCM: " + NCM);
                }
                else if (vTipoPisCofins != 1)
                {
                    // Every PIS/COFINS type id other than 1 needs a nature code before the product
                    // is written.
                    if (CodNatureza == "")
                    {
                        tErros = tErros + 1;
                        UteisForms.ArquivoLog(LogMixFiscal, "ERRO: NATUREZA DA RECEITA VAZIA - ProdID: " + ProdutoId.ToString() + " TIPO PIS/COFINS: " + TipoPisCofins + " NATUREZA =" + CodNatureza);
                        UteisForms.ArquivoLog(LogImportacaoErros, "ID: " + ProdutoId.ToString() + " Ean: " + EAN.ToString() + " Nome: " + NomeProduto.ToString() + "  ===>>> <<ERRO>> <<<=== NATUREZA DA RECEITA VAZIA PARA O TIPO PIS / COFINS: " + TipoPisCofins + " NATUREZA =" + CodNatureza);
                    }
                    else
                    {
                        rmProdutoDAO.AtualizaTributacaoNuvem(ProdutoId, vTipoPisCofins, vAliquotaEcfId, CodNatureza.ToString(), NCM.ToString(), cbenef, motivo_cbenef, tran, Cest, UteisEmpresa.IdEmpresa, aliquota_fcp);
                    }
                }
                else
                {
                    // Type id 1 reaches this line after the NCM check and is written with whatever
                    // CodNatureza holds, an empty one included.
                    rmProdutoDAO.AtualizaTributacaoNuvem(ProdutoId, vTipoPisCofins, vAliquotaEcfId, CodNatureza.ToString(), NCM.ToString(), cbenef, motivo_cbenef, tran, Cest, UteisEmpresa.IdEmpresa, aliquota_fcp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Looks up the id of a PIS/COFINS type by its text on a separate connection. A failure is
        /// shown and turns into 0, the same value the caller reads as not registered.
        /// </summary>
        private int RetornaTipoPisCofins(string situacaoPisCofins)
        {
            int ret = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ret = new TipoPisCofinsDAO(conn).LocalizarIdTipoPisCofins(situacaoPisCofins);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }
        /// <summary>
        /// Finds the ECF rate id matching percentage, CST and base reduction on a separate
        /// connection. A failure is shown and returns 0, which the caller counts as a missing rate.
        /// </summary>
        private int RetornaAliquotaEcfId(decimal AliquotaICMS, string cst, decimal RedBase)
        {
            int ret = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    ret = new AliquotaEcfDAO(conn).RetornaIdEcf(AliquotaICMS, cst, RedBase);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }
        /// <summary>
        /// An empty search box does nothing; otherwise the first matching cell of the divergence
        /// grid is selected.
        /// </summary>
        private void BtnPesquisar_Click(object sender, EventArgs e)
        {
            if (ctl_pesquisar.Text != "")
            {
                PesquisarValor(ctl_pesquisar.Text, gridDivergencia);
            }
        }

        private void btnPesquisar2_Click(object sender, EventArgs e)
        {
            if (ctl_pesquisar2.Text != "")
            {
                PesquisarValor(ctl_pesquisar2.Text, gridResultadoItens);
            }
        }

        /// <summary>
        /// Re-runs the divergence check on the current lista, synchronously on the UI thread,
        /// without calling the API again.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            CarregaGridDivergencia();

        }

        /// <summary>
        /// Sorts the divergence grid by the clicked column, always starting from bindingList2 as
        /// bound by CarregaGrid.
        /// </summary>
        private void gridDivergencia_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string NomeColuna = gridDivergencia.Columns[e.ColumnIndex].Name;
            OrdenarDataGridView(gridDivergencia, NomeColuna, bindingList2);
        }

        /// <summary>
        /// Sorts the product grid by the clicked column, always starting from bindingList1 as bound
        /// by CarregaGrid.
        /// </summary>
        private void gridResultadoItens_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string NomeColuna = gridResultadoItens.Columns[e.ColumnIndex].Name;
            OrdenarDataGridView(gridResultadoItens, NomeColuna, bindingList1);
        }
    }
}
