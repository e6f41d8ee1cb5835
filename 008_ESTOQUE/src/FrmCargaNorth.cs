/*
 * Lets the user pick one product load and runs it on a BackgroundWorker: either posting tax data
 * or delivery product data read from SQL Server as JSON, or posting a request and showing the
 * reply. btnEnviar_Click starts the worker. DoWork runs one routine, chosen from the checked radio
 * button. RunWorkerCompleted restores the cursor, stops the timer and shows the outcome. While the
 * work runs, timer1 copies the shared MensagemProcesando text and the elapsed time vTempo into the
 * status strip. Both values are written by the load routines on the worker thread. Each run
 * deletes the log file first; the routines then write JSON payloads and errors to it.
 */
using System;
using System.IO;
using System.Windows;
using System.Net;
using System.Text;
using System.Collections.Generic;
using DAO;
using POJOS;
using DB;
using System.Windows.Forms;


namespace ESTOQUE
{
    public partial class FrmCargaNorth : Form
    {
        /// <summary>
        /// Static progress text. The load routines write it for each row, and timer1_Tick reads it
        /// to refresh the status label.
        /// </summary>
        public static String MensagemProcesando = "";
        /// <summary>
        /// Server-clock times. vInicio is taken once per run, and vFim is refreshed for each row,
        /// so vTempo = vFim - vInicio is the elapsed time shown by the timer.
        /// </summary>
        TimeSpan? vInicio, vFim, vTempo;
        String CnpjEmpresa = "";
        String Recado = "";
        /// <summary>
        /// Log in the application's startup folder. ApagaArquivo removes it before each run, so it
        /// holds only the current run's entries.
        /// </summary>
        private String LogCargaMobile = Application.StartupPath + @"\LogCargaMobile.txt";
        string ArqTexto = Application.StartupPath + @"\produtos.txt";

        public FrmCargaNorth()
        {
            InitializeComponent();
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
        }

        private void btnEnviar_Click(object sender, EventArgs e)
        {
            // A running timer1 marks a load in progress, so a second click during a run does
            // nothing.
            if (timer1.Enabled == true) return;
            // The log is deleted before the confirmation prompt, so it is cleared even if the user
            // answers No.
            ApagaArquivo();
            if (MessageBox.Show("Confirma o início da carga? ", "Atenção!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                // Tick runs on the UI thread, so it cannot fire before this handler has assigned
                // vTempo below.
                timer1.Enabled = true; 
                this.Cursor = Cursors.WaitCursor;
                vInicio = UTEIS.UteisForms.HoraServidor();
                // Both times come from the same server clock, so the elapsed time starts near
                // zero.
                vFim = UTEIS.UteisForms.HoraServidor();
                vTempo = vFim - vInicio;
              
                backgroundWorker1.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Keeps the server date's year and month and sets the day to 1. For example, day 17 of a
        /// month gives day 1 of the same month.
        /// </summary>
        private DateTime PrimeiroDiaMes()
        {
            DateTime data = UTEIS.UteisForms.DataServidor();
            DateTime dateTime = new DateTime(data.Year, data.Month, 1);
            return dateTime;
        }

        private void ApagaArquivo()
        {
            try
            {
                if (File.Exists(LogCargaMobile))
                {
                    File.Delete(LogCargaMobile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

   

        /// <summary>
        /// Posts a form-encoded body to a fixed endpoint. A reply under 10 characters that contains
        /// the literal marker ends the call quietly. Any other reply is shown to the user in an
        /// error box.
        /// </summary>
        private void BuscarCarga()
        {
            try
            {
                string StringRetorno = null;
                string url = "https://institutonorth.com/views/consultaproduto.php";
                string data = "cnpjEmpresa=";

                using (WebClient wc = new WebClient())
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";

                    StringRetorno = wc.UploadString(url, data);
                }
                if (StringRetorno.Length < 10 && StringRetorno.Contains("VASIO"))
                {
                    return;
                }
                MessageBox.Show(StringRetorno.ToString(), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            catch (Exception ex)
            {
                // Network or other failures are only logged, so DoWork still completes normally
                // and the success message appears.
                UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Erro: BuscarCarga " + ex.Message);
            }
        }
        /// <summary>
        /// Reads the current company's non-"uso" products that are not inactive, ordered by product
        /// id. Each row is copied into a CargaProdutoNorth with a cleaned description, and the list
        /// is posted in one request.
        /// </summary>
        private void CargaProduto()
        {
            string consulta = "";
            consulta = " SELECT P.ean_principal , "
             + " p.secao_id, "
             + " P.grupo_id , "
             + " p.subgrupo_id, "
             + " p.categoria_id, "
             + " P.unidade_medida_id, "
             + " c.aliquota_ecf_id , "
             + " c.tipo_piscofins_id, "
             + " P.nome_produto , "
             + " p.ncm "
             + " FROM produto P (NOLOCK) "
             + " INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = p.produto_id) "
             + " INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) "
             + " WHERE C.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString()
             + " AND produto_uso = 'N' "
             + " AND P.inativo = 'N' "
             ;

            consulta += " ORDER BY  P.produto_id ";
            int num = 1;

            try
            {
                using (var ctx = new ConexaoSql().Open())
                {
                    ProdutoDAO PDAO = new ProdutoDAO(ctx);
                    List<CargaProdutoNorth> lst = new List<CargaProdutoNorth>();

                    // num numbers the rows for the progress text, starting at 1 for the first
                    // product.
                    foreach (var Prod in PDAO.CargaProdutoNorht(consulta))
                    {
                        vFim = UTEIS.UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;
                        MensagemProcesando = "Carga Produto..." + num.ToString() + " - " + Prod.PRODUTO_DECRICAO + " - " + Prod.PRODUTO_EAN.ToString();
                        CargaProdutoNorth prod = new CargaProdutoNorth();
                        prod.PRODUTO_EAN = Prod.PRODUTO_EAN;
                        prod.PRODUTO_SECAO_ID = Prod.PRODUTO_SECAO_ID;
                        prod.PRODUTO_GRUPO_ID = Prod.PRODUTO_GRUPO_ID;
                        prod.PRODUTO_SUBGRUPO_ID = Prod.PRODUTO_SUBGRUPO_ID;
                        prod.PRODUTO_CATEGORIA_ID = Prod.PRODUTO_CATEGORIA_ID;
                        prod.UNIDADE_ID = Prod.UNIDADE_ID;
                        prod.PRODUTO_NCM = Prod.PRODUTO_NCM;
                        // The description is the only field passed through
                        // removeCaracteresEspeciais before it goes into the JSON.
                        prod.PRODUTO_DECRICAO = UTEIS.UteisForms.removeCaracteresEspeciais(Prod.PRODUTO_DECRICAO);

                        lst.Add(prod);

                        num++;
                    }
                    if (num > 0) EnviarJsonProduto(lst, "https://institutonorth.com/views/enviarproduto.php");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Serializes the list to JSON and logs it. It then posts the JSON to the given endpoint
        /// with the company CNPJ as an extra parameter. A literal "ERRO" reply is logged, not
        /// shown.
        /// </summary>
        private void EnviarJsonProduto(List<CargaProdutoNorth> lista, string ArquivoPHP)
        {
            try
            {
                string Retorno = new UTEIS.JsonConversao().ConverteObjectParaJSon(lista);
                UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Produto: " + Retorno);
                string S = "cnpjEmpresa=" + UTEIS.UteisEmpresa.Cnpj;
                string Erro = UTEIS.JsonConversao.EnviaRequisicaoPOST(Retorno, ArquivoPHP, S);
                if (Erro == "ERRO")
                {
                    UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Erro: EnviarJsonProduto " + Erro);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("Message: " + exception.Message + "\nSource:" + exception.Source + "\nStackTrace: " + exception.StackTrace, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void CargaProdutoDelivery(int opcao)
        {

            string consulta = "";
            // Correlated subquery for available stock: the sum of quantity minus reserved quantity
            // over the current company's stock locations. Two locations holding 10 with 2 reserved
            // and 5 with 0 reserved give 13.
            string sql2 = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK) " +
                     " INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid) " +
                     " where p.produto_id = E2.produto_id and L2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " ) as estoque ";


            // The same subquery without the alias. SQL Server cannot refer to a SELECT alias in
            // WHERE, so the expression is repeated for the opcao 2 filter. A product with no stock
            // rows sums to NULL, and NULL > 0 is not true, so it is excluded.
            string sql3 = " (select sum(E2.quantidade - E2.quantidade_reservada) from produto_estoque E2 (NOLOCK) " +
                  " INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid) " +
                  " where p.produto_id = E2.produto_id and L2.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " ) ";


            consulta = " SELECT P.ean_principal, P.produto_id, p.nome_produto, C.preco_venda, C.custo_fornecedor2, P.inativo, " + sql2 + ", P.grupo_id " +
                       "  FROM produto P (NOLOCK) " +
                       "  INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = p.produto_id) " +
                       "  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " +
                       "  WHERE C.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + " AND produto_uso = 'N' ";
            if (opcao == 1)
                consulta += " AND p.INATIVO = 'N' ";
            if (opcao == 2)
                consulta += " AND " + sql3 + " > 0";

            consulta += " ORDER BY  P.produto_id ";
            int num = 1;

            try
            {
                using (var ctx = new ConexaoSql().Open())
                {
                    ProdutoDAO PDAO = new ProdutoDAO(ctx);
                    List<ProdutoDelivery> lst = new List<ProdutoDelivery>();

                    foreach (var Prod in PDAO.CargaProdutoNorhtDelivery(consulta))
                    {
                        vFim = UTEIS.UteisForms.HoraServidor();
                        vTempo = vFim - vInicio;
                        MensagemProcesando = "Carga Produto..." + num.ToString() + " - " + Prod.descricao + " - " + Prod.ean.ToString();
                        ProdutoDelivery prod = new ProdutoDelivery();
                        prod.ean = Prod.ean;
                        prod.id = Prod.id;
                        prod.descricao = UTEIS.UteisForms.removeCaracteresEspeciais(Prod.descricao);
                        prod.preco = Prod.preco;
                        prod.custo = Prod.custo;
                        // The value read here comes from the P.inativo column and goes through
                        // InverterValores before it is sent as ativo.
                        prod.ativo = UTEIS.UteisForms.InverterValores(Prod.ativo);
                        prod.estoque = Prod.estoque;
                        prod.grupo = Prod.grupo;

                        lst.Add(prod);

                        num++;
                    }
                    // The delivery endpoint comes from the system configuration, not from a
                    // literal like the tax load uses.
                    if (num > 0) EnviarProdutosDelivery(POJOS.ConfiguracaoSistema.url_delivery_north, lst);
                }
            }
            catch (Exception ex)
            {
                UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Erro: EnviarJsonProduto " + ex.Message);
            }
        }

   
        /// <summary>
        /// Unlike EnviarJsonProduto, this sends no CNPJ parameter and shows a literal "ERRO" reply
        /// to the user. It returns the raw reply, or "" if an exception was caught and logged.
        /// </summary>
        public string EnviarProdutosDelivery(string URL, List<ProdutoDelivery> produto)
        {
            string Retorno = "";
            string Url = URL;
            try
            {
                string jSon = new UTEIS.JsonConversao().ConverteObjectParaJSon(produto);               
                UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "items: " + jSon);
                Retorno = UTEIS.UteisNorth.EnviaRequisicaoPOST(jSon, Url);
                if (Retorno == "ERRO")
                {
                    MessageBox.Show("Erro: " + Retorno, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception exception)
            {
                UTEIS.UteisForms.ArquivoLog(LogCargaMobile, "Erro: EnviarProdutosDelivery " + exception.Message);
            }
            return Retorno;
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            //Inicializa a Variavel MensagemProcesando.
            MensagemProcesando = "";
            // The radio buttons are tested in a fixed order and the first checked one wins. If
            // none is checked, no load runs and the worker still reports success.
            if (ctl_enviar_produto_tributacao.Checked)
            {
                CargaProduto();
            }
            else if(ctl_receber_produto_tributacao.Checked)
            {
                BuscarCarga();
            }
            else if(ctl_delivery_produto_ativo.Checked)
            {
                CargaProdutoDelivery(1);
            }
            else if (ctl_delivery_produto_estoque.Checked)
            {
                CargaProdutoDelivery(2);
            }
            else if (ctl_delivery_produto_todos.Checked)
            {
                CargaProdutoDelivery(3);
            }

            // CancellationPending is checked only after the chosen routine has finished, so a
            // cancel request does not stop a load in progress.
            if (backgroundWorker1.CancellationPending == true)
            {
                e.Cancel = true;
                return;
            }

        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Each branch stops the timer and resets the cursor, re-enabling the next click in
            // btnEnviar_Click.
            if (e.Cancelled == true)
            {
                this.Cursor = Cursors.Default;
                btnEnviar.Enabled = true;
                timer1.Enabled = false;
                MensagemProcesando = "Processo cancelado pelo Usuário!";
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Recado = "";
            }
            else if (e.Error != null)
            {
                MensagemProcesando = "Aconteceu um erro durante a execução do processo!";
                this.Cursor = Cursors.Default;
                btnEnviar.Enabled = true;
                timer1.Enabled = false;
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Recado = "";
            }
            else
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Carga Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Recado = "";
                timer1.Enabled = false;
                btnEnviar.Enabled = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
            // The first 8 characters of the TimeSpan text are hh:mm:ss. For example,
            // 00:01:23.4560000 becomes 00:01:23.
            MensagemHora.Text = "   Tempo decorrido  :" + vTempo.ToString().Substring(0, 8);
        }

        private void FrmCargaMobile_Load(object sender, EventArgs e)
        {
            // The company CNPJ is cached once when the form loads.
            CnpjEmpresa = UTEIS.UteisEmpresa.Cnpj;
        }

        /// <summary>
        /// Reads the file line by line, overwriting Retorno each time, so it returns only the last
        /// line. Lines a, b, c give c, and a missing or empty file gives "".
        /// </summary>
        private string LerArquivo(string arquivo)
        {
            string Retorno = "";

            if (File.Exists(arquivo))
            {
                try
                {
                    using (StreamReader sr = new StreamReader(arquivo, Encoding.Default))
                    {
                        string resultado;
                        while ((resultado = sr.ReadLine()) != null) 
                        {
                            Retorno = resultado;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return Retorno;

        }
        private void btnReceber_Click(object sender, EventArgs e)
        {
        }

        private void ctl_enviar_produto_tributacao_CheckedChanged(object sender, EventArgs e)
        {
            ValidaCampos1();
        }
        /// <summary>
        /// The two group boxes are separate radio-button containers, so WinForms does not make them
        /// mutually exclusive. Checking a tax option clears every delivery option here.
        /// </summary>
        private void ValidaCampos1()
        {
            if (ctl_enviar_produto_tributacao.Checked || ctl_receber_produto_tributacao.Checked)
            {
                ctl_delivery_produto_ativo.Checked = false;
                ctl_delivery_produto_estoque.Checked = false;
                ctl_delivery_produto_todos.Checked = false;
            }
        }
        /// <summary>
        /// The mirror of ValidaCampos1: checking any delivery option clears both tax options. This
        /// keeps at most one choice checked across both groups for DoWork.
        /// </summary>
        private void ValidaCampos2()
        {
            if (ctl_delivery_produto_ativo.Checked || ctl_delivery_produto_estoque.Checked || ctl_delivery_produto_todos.Checked)
            {
                ctl_enviar_produto_tributacao.Checked = false;
                ctl_receber_produto_tributacao.Checked = false;
            }

        }

        private void ctl_delivery_produto_ativo_CheckedChanged(object sender, EventArgs e)
        {
            ValidaCampos2();
        }

        private void ctl_receber_produto_tributacao_CheckedChanged(object sender, EventArgs e)
        {
            ValidaCampos1();
        }

        private void ctl_delivery_produto_estoque_CheckedChanged(object sender, EventArgs e)
        {
            ValidaCampos2();
        }

        private void ctl_delivery_produto_todos_CheckedChanged(object sender, EventArgs e)
        {
            ValidaCampos2();
        }
    }
}
