/*
 * Builds a product price file for a price-check terminal from the current company's active
 * products with produto_uso 'N', doing the work on a BackgroundWorker so the form stays
 * responsive. The carga button starts the worker. DoWork deletes the previous output file, then
 * writes either the layout chosen by the radio buttons (Gertec, Elgin, Elgin with separator) or,
 * when the form was opened with type 1, a pipe-separated file in a SuperM folder under the
 * application directory. The worker publishes progress through the shared MensagemProcesando
 * string, which timer1 copies into the status bar on the UI thread. Cancelar sets a pending flag
 * that the product loops check before each record, and RunWorkerCompleted restores buttons and
 * cursor for the cancelled, failed and finished cases.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DB;
using UTEIS;
using DAO;

namespace ESTOQUE
{
    public partial class FrmCargaTerminalConsulta : Form
    {
        /// <summary>
        /// Holds the DoWork arguments so CancelaOperacao can set Cancel from inside the generation
        /// loops; it is assigned at the start of each DoWork run.
        /// </summary>
        DoWorkEventArgs Evento;
        /// <summary>
        /// Selects the generator: 1 means the SuperM file, any other value, including the default 0
        /// from the parameterless constructor, means the terminal file.
        /// </summary>
        private int _tipo;
        /// <summary>
        /// Written by the worker thread and read by timer1_Tick; it keeps the last message after
        /// the run ends.
        /// </summary>
        private string MensagemProcesando = "";
        public FrmCargaTerminalConsulta()
        {
            InitializeComponent();
        }
        /// <summary>
        /// metodo para abrir o form
        /// </summary>
        public FrmCargaTerminalConsulta(int Tipo)
        {
            this._tipo = Tipo;
            
            InitializeComponent();

            // Type 1 hides the terminal choice because the SuperM generator does not read the
            // radio buttons and writes to its own folder.
            if (_tipo == 1)
            {
                this.Text = "Carga de Produtos - SUPER M";
                this.groupBox1.Visible = false;
            }
        }
        private void ctl_gertec_CheckedChanged(object sender, EventArgs e)
        {
            SetaCaminho();
        }

        /// <summary>
        /// Both Elgin options share the Elgin path; only Gertec has its own. Called on load and on
        /// every radio change.
        /// </summary>
        private void SetaCaminho()
        {
            if (ctl_gertec.Checked == true)
            {
                ctl_caminho.Text = POJOS.ConfiguracaoSistema.CaminhoTerminalGertec;
                return;
            }
            ctl_caminho.Text = POJOS.ConfiguracaoSistema.CaminhoTerminalElgin;
        }

        private void ctl_elgin_CheckedChanged(object sender, EventArgs e)
        {
            SetaCaminho();
        }

        private void btn_carga_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Confirma a Geração do Arquivo ? ", "A T E N Ç Ã O ",
                                          MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Buttons are locked while running so a second RunWorkerAsync cannot be started on
                // a busy worker, which would throw.
                Cursor = Cursors.WaitCursor;
                btn_carga.Enabled = false;
                btnCancelar.Enabled = true;
                btnSair.Enabled = false;
                this.timer1.Enabled = true;
                backgroundWorker1.RunWorkerAsync();
            }             
        }

        private void GerarTXT()
        {
            string Caminho = "";
            string Texto = "";
            int Cont = 0;
            try
            {
                // The connection stays open for the whole enumeration, since products are read
                // from the DAO inside this using block.
                using (var ctx = new ConexaoSql().Open())
                {
                    ProdutoDAO daoProduto = new ProdutoDAO(ctx);
                    

                    String Procura = "";

                    // Filter appended to the DAO query: current company, not inactive, produto_uso
                    // 'N', ordered by product id.
                    Procura = " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and p.INATIVO = 'N' AND P.produto_uso = 'N' ORDER BY p.produto_id ";

                    foreach (POJOS.Produto produto in daoProduto.TodosRegistros_carga(Procura))
                    {
                        // CancelaOperacao returns false when cancellation is pending, so the loop
                        // stops before the next product is written.
                        if (!CancelaOperacao())
                            break;
                        Cont++;
                        int IdProdutos = produto.produto_id;
                        // The EAN is padded to 14 digits, e.g. "789123" becomes "00000000789123",
                        // before ParteDireitaString with 13 is applied.
                        string codigo_barra = produto.ean_principal.PadLeft(14, '0');
                        string descricao = produto.nome_produto;
                        // Custom format with no group separator; 12.5 gives "12.50", with the
                        // decimal separator of the current culture.
                        string valor = produto.valor_venda.ToString("#####0.00");
                        string sigla_entrada = produto.SiglaSaida;
                        string validade = produto.validade_balanca.ToString();
                        string Valor_tabela = "";

                        MensagemProcesando = "Processando Produto.." + Cont.ToString();

                        decimal Preco = 0;
                        // A promotion price above zero replaces the regular price; a null
                        // promotion or a zero price keeps valor. The promotional value uses a
                        // grouped format, so 1234.5 becomes "1,234.50" or "1.234,50" by culture,
                        // unlike the regular "1234.50".
                        POJOS.Promocao objPromocao = UTEIS.UteisNFCe.produtoPromocao(Convert.ToInt32(IdProdutos));
                        if (objPromocao != null)
                            Preco = objPromocao.Preco;

                        if (Preco > 0)
                        {
                            Valor_tabela = Preco.ToString("##,##0.00");
                        }
                        else
                        {
                            Valor_tabela = valor.ToString();
                        }

                        // Gertec writes pipe-separated lines with fixed trailing display fields to
                        // PRICETAB.TXT; Elgin with separator writes semicolon-separated lines to
                        // TABROD.TXT.
                        if (ctl_gertec.Checked)
                        {
                            Caminho = ctl_caminho.Text + "\\PRICETAB.TXT";

                            if (descricao.Length > 50)
                                descricao = descricao.Substring(0, 50);

                            Texto = UteisForms.ParteDireitaString(codigo_barra, 13) + "|" +
                                    descricao + "|" +
                                    Valor_tabela + "||20|GRAY|40|40|WHITE|BLACK||abc2.bmp|abc2.bmp|";

                            UteisForms.ArquivoCarga(Caminho, Texto);
                        }
                        else if (ctl_elgin_atual.Checked)
                        {
                            Caminho = ctl_caminho.Text + "\\TABROD.TXT";

                            if (descricao.Length > 50)
                                descricao = descricao.Substring(0, 50);

                            Texto = UteisForms.ParteDireitaString(codigo_barra, 13) + ";" +
                                    descricao + ";" +
                                    Valor_tabela;

                            UteisForms.ArquivoCarga(Caminho, Texto);
                        }
                        else
                        {
                            // Plain Elgin uses fixed widths: name truncated or padded to 50, price
                            // zero-padded to 13 ("12.50" becomes "0000000012.50"), unit
                            // right-aligned in 2 ("K" becomes " K").
                            Caminho = ctl_caminho.Text + "\\TABROD.TXT";


                            if (descricao.Length > 50)
                                descricao = descricao.Substring(0, 50);
                            else
                                descricao = descricao.PadRight(50, ' ');

                            Texto = UteisForms.ParteDireitaString(codigo_barra, 13) +
                                    descricao + Valor_tabela.PadLeft(13, '0') +
                                    sigla_entrada.PadLeft(2, ' ');

                            UteisForms.ArquivoCarga(Caminho, Texto);
                        }
                    }
                }
            }
            catch (Exception Erro )
            {
                // Errors are shown here with the count of products reached, so they do not arrive
                // in RunWorkerCompleted as e.Error and the run then ends with the success message.
                MessageBox.Show("Erro: Linha : "+Cont.ToString()+"\n"+Erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void GerarTXT_SUPERM()
        {
            // SuperM output goes to a SuperM folder beside the executable, created before the
            // query runs.
            string Caminho = Application.StartupPath + "\\SuperM";
            string Conteudo = "";
            string Arquivo = "";
            int Cont = 0;

            try
            {
                UteisForms.CriarPasta(Caminho);
                using (var ctx = new ConexaoSql().Open())
                {
                    ProdutoDAO daoProduto = new ProdutoDAO(ctx);

                    String Procura = "";

                    Procura = " select p.produto_id as codigo, p.ean_principal as codigo_barra, p.nome_produto as descricao, u.sigla_saida, pc.preco_venda as preco," +
                        "ppr.preco_promocao, pr.data_final ,   (select sum(E2.quantidade - E2.quantidade_reservada) " +
                        "from produto_estoque E2 (NOLOCK) " +
                        " INNER JOIN local_estoque L2(NOLOCK) ON(L2.local_estoque_id = E2.local_estoqueid) "+
                        "  where p.produto_id = E2.produto_id and L2.empresa_id = 1) as estoque " +
                        " from produto (nolock)p " +
                        "  inner join produto_custo(nolock) pc on p.produto_id = pc.produto_id  " +
                        "  inner join unidade_medida(nolock) u on p.unidade_medida_id = u.unidade_medida_id " +
                        " left join produtos_promocao(nolock) ppr on p.produto_id = ppr.produto_id    " +
                        "left JOIN promocao(nolock) pr on ppr.promocao_id = pr.promocao_id and pr.data_final >= GETDATE()" +
                        " WHERE pc.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " and  p.INATIVO = 'N' AND P.produto_uso = 'N' ORDER BY p.produto_id ";

                    foreach (POJOS.Produto produto in daoProduto.TodosRegistros_SUPERM(Procura))
                    {
                        if (!CancelaOperacao()) 
                            break;
                        Cont++;

                        int IdProdutos = produto.produto_id;
                        string codigo_barra = produto.ean_principal.PadLeft(14, '0');
                        string descricao = produto.nome_produto;
                        string valor = produto.valor_venda.ToString("#####0.00");
                        string valor2 = produto.preco_venda2.ToString("#####0.00");
                        string estoque = produto.estoque_atual.ToString("#####0.00");
                        string dt = produto.data_cadastro.ToString();
                        string sigla = produto.SiglaSaida;

                        MensagemProcesando = "Processando Produto.." + Cont.ToString();

                        Arquivo = Caminho + "\\PRICETAB.TXT";

                        if (descricao.Length > 50)
                            descricao = descricao.Substring(0, 50);

                        // Each line starts with "Sim|" and ends with a trailing pipe, e.g.
                        // Sim|code|name|UN|12.50|date|price2|stock|.
                        Conteudo = "Sim|" + UteisForms.ParteDireitaString(codigo_barra, 13) + "|" + descricao + "|" + sigla + "|" + valor + "|" + dt + "|" + valor2 + "|" + estoque + "|";

                        UteisForms.ArquivoCarga(Arquivo, Conteudo);

                    }
                }

            }
            catch (Exception Erro)
            {
                MessageBox.Show("Erro: Linha : " + Cont.ToString() + "\n" + Erro.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the previous output before generation; the target follows the radio choice,
        /// PRICETAB.TXT for Gertec and TABROD.TXT for either Elgin option.
        /// </summary>
        private void ApagaArquivo(string Caminho)
        {
            string _caminho = "";
            try
            {
                if (ctl_gertec.Checked)
                {
                    _caminho = ctl_caminho.Text + "\\PRICETAB.TXT";
                }
                else
                {
                    _caminho = ctl_caminho.Text + "\\TABROD.TXT";
                }

                if (File.Exists(_caminho))
                    File.Delete(_caminho);
            }
            catch (Exception Erro)
            {
                // Rethrown exceptions escape DoWork, so RunWorkerCompleted reports them through
                // e.Error.
                throw Erro;
            }
        }

        private void FrmCargaTerminalConsulta_Load(object sender, EventArgs e)
        {
            SetaCaminho();
        }

        /// <summary>
        /// The Windows Forms timer ticks on the UI thread, so the worker's message reaches the
        /// status label without the worker touching the control.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = MensagemProcesando;
        }

        /// <summary>
        /// Runs off the UI thread; deletion comes before generation, so a cancelled run leaves only
        /// the products written up to that point.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            Evento = e;
            this.ApagaArquivo(ctl_caminho.Text);
            if (this._tipo == 1)
            {
                GerarTXT_SUPERM();
            }
            else
            {
                GerarTXT();
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled is true only when CancelaOperacao set Evento.Cancel; each branch restores
            // the cursor, re-enables carga and sair and stops the timer.
            if (e.Cancelled == true)
            {
                Cursor = Cursors.Default;
                btn_carga.Enabled = true;
                timer1.Enabled = false;
                btnSair.Enabled = true;
                MensagemProcesando = "Processo cancelado pelo Usuário!";
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (e.Error != null)
            {
                MensagemProcesando = "Aconteceu um erro durante a execução do processo!";
                Cursor = Cursors.Default;
                btn_carga.Enabled = true;
                timer1.Enabled = false;
                btnSair.Enabled = true;
                MessageBox.Show(MensagemProcesando, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                Cursor = Cursors.Default;
                MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                timer1.Enabled = false;
                btn_carga.Enabled = true;
                btnSair.Enabled = true;
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // CancelAsync only requests cancellation; the loop notices it at the next product, so
            // the worker may still be writing briefly after the buttons are re-enabled.
            if (backgroundWorker1.IsBusy == true)
            {
                backgroundWorker1.CancelAsync();
                btnCancelar.Enabled = false;
                btn_carga.Enabled = true;
                btnSair.Enabled = true;
            }
        }
        /// <summary>
        /// Returns true to continue and false to stop; on stop it marks the DoWork event cancelled
        /// and stops the status timer.
        /// </summary>
        private Boolean CancelaOperacao()
        {
            if (backgroundWorker1.CancellationPending == true)
            {
                Evento.Cancel = true;
                backgroundWorker1.ReportProgress(0);
                timer1.Enabled = false;
                return false;                
            }
            else
            {
                return true;
            }
        }
        private void btnSair_Click(object sender, EventArgs e)
        {
            // Dispose closes the form and releases its components.
            this.Dispose();
        }

        private void ctl_elgin_atual_CheckedChanged(object sender, EventArgs e)
        {
            SetaCaminho();
        }
    }
}
