/*
 * Imports sales from semicolon-separated text files dropped in the Importar_VendaTxt folder under
 * the application directory, turning each file into an outgoing invoice with its items and
 * payments. Loading the form lists every file in that folder; the Importar button starts a
 * BackgroundWorker that processes the listed files one by one, each inside its own SQL
 * transaction, and deletes each file once its transaction commits. Each file's first line is the
 * invoice header, and later lines are either items or PAGAMENTO payment lines. The worker
 * publishes progress through a string field that a UI timer copies into the status bar. When the
 * worker finishes, the list is reloaded from the folder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using UTEIS;
using System.IO;
using System.Data.SqlClient;

namespace FORMS
{
    public class FrmImportarVendasTxt : Form
    {
        /// <summary>
        /// Per-file state. The DAOs, the stock helper, tran and conn_TRAN are rebuilt for every
        /// file in ImportarVendasTxt, so the insert methods below are only valid while a file is
        /// being processed.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();
        /// <summary>
        /// Reused across files; SalvarRegistro overwrites every field it sets before each insert.
        /// </summary>
        private NfSaida nfSaida = new NfSaida();
        private NfSaidaItens nfSaidaItens = new NfSaidaItens();
        private UteisEstoque rmUteisEstoque;
        private NfSaidaDAO rmSaidaDAO;
        private NfSaidaItensDAO rmNfSaidaItensDAO;
        private NfSaidaPagamentoDAO rmNfSaidaPagamentoDAO;
        private NfSaidaPagamento rmNfSaidaPagamento;
        /// <summary>
        /// Written by the worker thread and read by timer1_Tick on the UI thread; this is the only
        /// progress channel between them.
        /// </summary>
        private string MensagemProcesando = "";
        /// <summary>
        /// Import folder. All files in it and its subfolders are treated as sales files, whatever
        /// their extension.
        /// </summary>
        private string Pasta = Application.StartupPath + @"\Importar_VendaTxt";
        private SqlTransaction tran;
        private ConexaoSql conexaoSQL_TRAN;
        private string LogErroImportacao = Application.StartupPath + @"\logErroImportacaoTxt.txt";
        private SqlConnection conn_TRAN;
        /// <summary>
        /// Id of the invoice for the file being read. It is set by LocalizarNota or SalvarRegistro
        /// from the header line and then used by the item and payment inserts.
        /// </summary>
        private int IdNota;
        /// <summary>
        /// Fields of the line currently being parsed, overwritten on every ReadLine.
        /// </summary>
        private string[] Notas;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbNotas;
        private System.Windows.Forms.ListBox listNotas;
        private System.Windows.Forms.Label lblQuatidade;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnImportar;
        private System.Windows.Forms.Timer timer1;
        internal System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel MensagemProcessada;
        private System.Windows.Forms.ToolStripStatusLabel MensagemHora;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        public FrmImportarVendasTxt()
        {
            InitializeComponent();
        }

        private void FrmImportarVendasTxt_Load(
          object sender,
          EventArgs e)
        {
            // The folder is prepared before CarregarNotas lists it.
            UteisForms.CriarPasta(Pasta);
            CarregarNotas();
        }

        /// <summary>
        /// Fills listNotas with the full path of every file under Pasta, including subfolders, and
        /// shows how many there are. The worker later iterates exactly this list, so files added
        /// after loading are not imported until the list is reloaded.
        /// </summary>
        private void CarregarNotas()
        {
            int num = 0;
            listNotas.Items.Clear();
            foreach (string file in Directory.GetFiles(Pasta, "*.*", SearchOption.AllDirectories))
            {
                ++num;
                ListBox.ObjectCollection items = listNotas.Items;
                items.Add(file);
            }
            lblQuatidade.Text = num.ToString();
        }

        private void btnImportar_Click(object sender, EventArgs e)
        {
            try
            {
                // The timer starts before the worker so the status label follows
                // MensagemProcesando from the first line. RunWorkerAsync throws if the worker is
                // already running; a second click while busy therefore only shows the message
                // below.
                timer1.Enabled = true;
                backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Processes the listed files in order. Each file gets a fresh connection, DAOs bound to it
        /// and a ReadCommitted transaction; InsereDados writes the whole file inside that
        /// transaction, then it commits and the file is deleted. If anything throws, the file is
        /// neither committed nor deleted, disposing the connection discards the open transaction,
        /// and the exception leaves the loop so the remaining files stay in the folder.
        /// </summary>
        private void ImportarVendasTxt()
        {
            foreach (string Input_0 in listNotas.Items)
            {
                try
                {
                    this.conexaoSQL_TRAN = new ConexaoSql();
                    this.conn_TRAN = this.conexaoSQL_TRAN.Open();
                    try
                    {
                        this.rmSaidaDAO = new NfSaidaDAO(this.conn_TRAN);
                        this.rmNfSaidaItensDAO = new NfSaidaItensDAO(this.conn_TRAN);
                        this.rmNfSaidaPagamentoDAO = new NfSaidaPagamentoDAO(this.conn_TRAN);
                        this.rmUteisEstoque = new UteisEstoque(this.conn_TRAN);
                        // The transaction must exist before InsereDados, because every insert
                        // passes this.tran.
                        this.tran = this.conn_TRAN.BeginTransaction(IsolationLevel.ReadCommitted);
                        this.InsereDados(Input_0);
                        this.tran.Commit();                                               
                        // The delete happens only after Commit, so a file disappears only when its
                        // data is stored.
                        File.Delete(Input_0);

                    }
                    finally
                    {
                        if (this.conn_TRAN != null)
                        {
                            this.conn_TRAN.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void InsereDados(string arquivo)
        {
            string Input_0;
            // The terminal id is the last three characters of the path, e.g. "...\venda.012" gives
            // "012", which is stored as the int 12 on the invoice and passed as the string "012"
            // to items and stock.
            string terminalId = arquivo.Substring(arquivo.Length - 3, 3);
            // Holds the change amount for the current file. It is reset to 0 on the header and set
            // by a negative PAGAMENTO line.
            var f = default(decimal?);
            if (File.Exists(arquivo))
            {
                try
                {
                    // Encoding.Default reads the file in the system's default code page;
                    // Convert.ToDecimal and ToDateTime below parse with the current culture.
                    using (var sr = new StreamReader(arquivo, Encoding.Default))
                    {
                        int nLinha = 0;
                        int idItemNota = 0;
                        Boolean NotaExistiaDB = false;
                        while ((Input_0 = sr.ReadLine()) != null)
                        {
                            Notas = Convert.ToString(Input_0).Split(';');
                            if (nLinha == 0)
                            {
                                f = 0;
                                // Returns 0 when no invoice with this number and series exists for
                                // the configured model and company, or when the lookup fails.
                                IdNota = LocalizarNota(Notas[0].ToString(), Notas[3].ToString());
                                if (IdNota == 0)
                                {                                       
                                   NotaExistiaDB = false;
                                   // Header fields map by position: 0 number, 1 CPF/CNPJ, 2 model,
                                   // 3 series, 4 subseries, 5 date, 6–22 amounts and bases, so the
                                   // header needs at least 23 fields. A parse failure here throws
                                   // out of InsereDados and aborts the file.
                                   this.SalvarRegistro(Convert.ToInt32(Notas[0].ToString()), (string)Notas[1], (string)Notas[2], (string)Notas[3], (string)Notas[4], Convert.ToDateTime(Notas[5].ToString()), Convert.ToDecimal(Notas[6].ToString()), Convert.ToDecimal(Notas[7].ToString()), (string)Notas[8], Convert.ToDecimal(Notas[9].ToString()), Convert.ToDecimal(Notas[10].ToString()), Convert.ToDecimal(Notas[11].ToString()), Convert.ToDecimal(Notas[12].ToString()), Convert.ToDecimal(Notas[13].ToString()), Convert.ToDecimal(Notas[14].ToString()), Convert.ToDecimal(Notas[15].ToString()), Convert.ToDecimal(Notas[16].ToString()), Convert.ToDecimal(Notas[17].ToString()), Convert.ToDecimal(Notas[18].ToString()), Convert.ToDecimal(Notas[19].ToString()), Convert.ToDecimal(Notas[20].ToString()), Convert.ToDecimal(Notas[21].ToString()), Convert.ToDecimal(Notas[22].ToString()), Convert.ToInt32(terminalId));
                                }
                                else
                                {
                                    NotaExistiaDB = true;
                                }
                                // Queried on a separate connection, outside this file's
                                // transaction. Any nonzero result makes the item and stock
                                // branches below skip, so an invoice that already has items is not
                                // filled again.
                                idItemNota = this.verificaItensNota(IdNota);                                    
                            }                             
                            else if ((Notas[0].ToString() != "PAGAMENTO") && (Notas[0].ToString() != "RECEBER"))
                            {
                               
                                    if (idItemNota == 0)
                                    {
                                        // Item fields are positional: 0 EAN, 1 unit id, 2–31
                                        // quantities, prices, taxes and bases, 32 CFOP, 33 CST, 34
                                        // PIS/COFINS type, 35 base reduction, 36 stock location,
                                        // 38 text, 39–40 amounts. Index 37 is not read.
                                        this.SalvarRegistroItem((string)Notas[0], Convert.ToInt32(Notas[1].ToString()), Convert.ToDecimal(Notas[2].ToString()), Convert.ToDecimal(Notas[3].ToString()), Convert.ToDecimal(Notas[4].ToString()), Convert.ToDecimal(Notas[5].ToString()), Convert.ToDecimal(Notas[6].ToString()), Convert.ToDecimal(Notas[7].ToString()), Convert.ToDecimal(Notas[8].ToString()), Convert.ToDecimal(Notas[9].ToString()), Convert.ToDecimal(Notas[10].ToString()), Convert.ToDecimal(Notas[11].ToString()), Convert.ToDecimal(Notas[12].ToString()), Convert.ToDecimal(Notas[13].ToString()), Convert.ToDecimal(Notas[14].ToString()), Convert.ToDecimal(Notas[15].ToString()), Convert.ToDecimal(Notas[16].ToString()), Convert.ToDecimal(Notas[17].ToString()), Convert.ToDecimal(Notas[18].ToString()), Convert.ToDecimal(Notas[19].ToString()), Convert.ToDecimal(Notas[20].ToString()), Convert.ToDecimal(Notas[21].ToString()), Convert.ToDecimal(Notas[22].ToString()), Convert.ToDecimal(Notas[23].ToString()), Convert.ToDecimal(Notas[24].ToString()), Convert.ToDecimal(Notas[25].ToString()), Convert.ToDecimal(Notas[26].ToString()), Convert.ToDecimal(Notas[27].ToString()), Convert.ToDecimal(Notas[28].ToString()), Convert.ToDecimal(Notas[29].ToString()), Convert.ToDecimal(Notas[30].ToString()), Convert.ToDecimal(Notas[31].ToString()), (string)Notas[32], (string)Notas[33], Convert.ToInt32(Notas[34].ToString()), Convert.ToDecimal(Notas[35].ToString()), Convert.ToInt32(Notas[36].ToString()), (string)Notas[38], Convert.ToDecimal(Notas[39].ToString()), Convert.ToDecimal(Notas[40].ToString()), terminalId);
                                    }
                                
                            }
                            else if (Notas[0].ToString() == "PAGAMENTO")                                
                            {                               
                                if (idItemNota == 0)
                                {
                                    // Runs on every PAGAMENTO line while idItemNota is 0. It uses
                                    // the invoice id held by the last item object, so it follows
                                    // the most recent SalvarRegistroItem call.
                                    this.BaixaEstoque(nfSaidaItens.nf_saida_id, terminalId, 0, "65", UteisEmpresa.IdEmpresa);
                                }                          
                                if (!(bool)NotaExistiaDB)
                                {
                                    // A negative amount is remembered as change rather than
                                    // stored, and only payments that come after it carry it.
                                    // Example: "PAGAMENTO;1;-5" then "PAGAMENTO;1;50" stores a 50
                                    // payment with Troco 5; in the reverse order the 50 is stored
                                    // with Troco 0.
                                    if (Convert.ToDecimal(Notas[2].ToString()) < 0)
                                        f = Convert.ToDecimal(Notas[2].ToString());
                                    else
                                        this.gravaNfSaidaPagamentos(Convert.ToInt32(Notas[1].ToString()), Convert.ToDecimal(Notas[2].ToString()), (decimal)f);
                                }
                            }
                            ++nLinha;
                            // The count includes the header and every other line, so it equals the
                            // lines read from the current file.
                            MensagemProcesando = "Importando notas..." + nLinha.ToString();
               
                        }
                    }                   
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Asks NfSaidaItensDAO about the items of idNota on its own short-lived connection. On
        /// error it shows a message box and returns 0, which the caller reads as "no items yet".
        /// </summary>
        private int verificaItensNota(int idNota)
        {
            int _int32 = 0;
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    _int32 = new NfSaidaItensDAO(conn).verificaItensNota(idNota);
                   
                }
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show("Ocorreu um erro ao localizar a Tabela de NF_SAIDA\nErro:" + ex.Message.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return _int32;
        }

        /// <summary>
        /// Runs on the worker thread. Exceptions from the import are caught here and shown, so
        /// RunWorkerCompleted gets no Error and takes its success branch even after a file failed.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.ImportarVendasTxt();
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so the worker's status string reaches the label without
        /// cross-thread control access.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            MensagemProcessada.Text = MensagemProcesando;
        }

        /// <summary>
        /// Every branch stops the timer. Only the success branch reloads the list, which then shows
        /// just the files that were not deleted.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(
          object sender,
          RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                timer1.Enabled = false;
                MensagemProcessada.Text = "Processo cancelado pelo Usuário!";
            }
            else
            {
                if (e.Error != null)
                {
                    timer1.Enabled = false;
                    MensagemProcessada.Text = "Aconteceu um erro durante a execução do processo!";
                }
                else
                {
                    timer1.Enabled = false;
                    int num = (int)MessageBox.Show("Tarefa Concluida com sucesso", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    MensagemProcessada.Text = "";
                    CarregarNotas();
                }
            }
        }

        /// <summary>
        /// Looks up an invoice by series, number, the front-end's configured note model and the
        /// current company, using its own connection. Returns its nf_saida_id, or 0 when it is not
        /// found or when the lookup throws, for example when numeronota is not an integer.
        /// </summary>
        private int LocalizarNota(string numeronota, string Serie)
        {
            int _int32 = 0;
            try
            {
                NfSaida _NfSaida = null;
                using (var conn = new ConexaoSql().Open())
                {
                    _NfSaida = new NfSaidaDAO(conn).LocalizarNota(Serie, Convert.ToInt32(numeronota), ConfigFrenteCaixa.ModeloNota, UteisEmpresa.IdEmpresa);
                    if (_NfSaida != null)
                    {
                        _int32 = _NfSaida.nf_saida_id;
                    }
                    else
                    {
                        _int32 = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show("Ocorreu um erro ao localizar a Tabela de NF_SAIDA\nErro:" + ex.Message.ToString(), "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return _int32;
        }

        /// <summary>
        /// Fills the shared nfSaida with the header values and fixed defaults, then inserts it
        /// inside the file's transaction. On success IdNota takes the id held by nfSaida after the
        /// insert. On failure the error is logged to LogErroImportacao and false is returned;
        /// IdNota then keeps the 0 set by LocalizarNota.
        /// </summary>
        private bool SalvarRegistro(
          int numero_nota,
          string CpfCnpj,
          string modelo,
          string serie,
          string subserie,
          DateTime data_emissao,
          decimal valor_produtos,
          decimal valor_nf,
          string chavenfe,
          decimal valor_frete,
          decimal valor_ipi,
          decimal valor_despesas,
          decimal valor_seguro,
          decimal valor_desconto,
          decimal valor_icms,
          decimal valor_icms_st,
          decimal valor_iss,
          decimal valor_pis,
          decimal valor_cofins,
          decimal base_icms,
          decimal base_icms_st,
          decimal base_pis,
          decimal base_cofins,
          int TerminalId)
        {
            try
            {
                nfSaida.vendedor_id = 0;
                nfSaida.pessoa_id = 0;
                nfSaida.natureza_operacao_id = 13;
                nfSaida.modelo = modelo;
                nfSaida.serie = serie;
                nfSaida.subserie = subserie;
                nfSaida.numero_nota = numero_nota;
                nfSaida.data_saida = data_emissao;
                nfSaida.data_emissao = data_emissao;
                nfSaida.observacao = "";
                nfSaida.chavenfe = chavenfe;
                nfSaida.base_icms = base_icms;
                nfSaida.base_pis = base_pis;
                nfSaida.base_cofins = base_cofins;
                nfSaida.valor_icms = valor_icms;
                nfSaida.valor_icms_st = valor_icms_st;
                nfSaida.valor_cofins = valor_cofins;
                nfSaida.valor_pis = valor_pis;
                nfSaida.valor_iss = valor_iss;
                nfSaida.valor_frete = valor_frete;
                nfSaida.valor_despesas = valor_despesas;
                nfSaida.valor_ipi = valor_ipi;
                nfSaida.valor_seguro = valor_seguro;
                nfSaida.valor_desconto = valor_desconto;
                nfSaida.valor_produtos = valor_produtos;
                nfSaida.valor_nf = valor_nf;
                nfSaida.valor_diferenca = 0;
                nfSaida.ipi_naoincluso_baseicms = "N";
                nfSaida.frete_naoincluso_baseicms = "N";
                nfSaida.despesa_naoincluso_baseicms = "N";
                nfSaida.seguro_naoincluso_baseicms = "N";
                var a = 100;
                var b = 1;
                // Status and emission type depend on the key: with a key the values are 100 and
                // "1"; with an empty key they are 1 and "9".
                if (chavenfe == "")
                {
                    a = 1;
                    b = 9;
                }

                nfSaida.status_sefaz = a;
                nfSaida.recibo_sefaz = "";
                nfSaida.protocolo_sefaz = "";
                nfSaida.tpEmis = b.ToString();
                nfSaida.finNFe = "";
                nfSaida.observacao = "";
                nfSaida.indFinal = "";
                nfSaida.dhCont = "";
                nfSaida.xJust = "";
                nfSaida.indPres = "";
                nfSaida.nf_importada = "N";
                nfSaida.status_nf_saida = "F";
                nfSaida.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                nfSaida.empresa_id = UteisEmpresa.IdEmpresa;
                nfSaida.valor_desconto_digitado = 0;
                nfSaida.valor_seguro_digitado = 0;
                nfSaida.valor_frete_digitado = 0;
                nfSaida.valor_despesas_digitado = 0;
                nfSaida.FCPUFDest = 0;
                nfSaida.ICMSUFDest = 0;
                nfSaida.ICMSUFRemet = 0;
                nfSaida.terminal_id = TerminalId;
                nfSaida.cpfcnpj = CpfCnpj;
                nfSaida.tipo_frete = "9";
                nfSaida.nome_pessoa = "";
                nfSaida.xml_cancelamento = "";
                nfSaida.xml_retorno = "";
                nfSaida.xml_envio = "";
                this.rmSaidaDAO.InserirRegistro(nfSaida, this.tran);
                this.IdNota = nfSaida.nf_saida_id;
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErroImportacao, "SalvarRegistro : NumeroNota: " + numero_nota.ToString() + " erro:" + ex.Message.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a new item for the current IdNota and inserts it in the file's transaction. If
        /// the EAN resolves to product id 0 or -1, the item is logged and skipped without an
        /// exception, so the rest of the file still imports. Any other error is logged and
        /// rethrown, which aborts the whole file.
        /// </summary>
        private void SalvarRegistroItem(
          string EAN,
          int unidademedida_id,
          decimal quantidade,
          decimal preco_venda,
          decimal valor_frete,
          decimal valor_ipi,
          decimal valor_despesas,
          decimal valor_seguro,
          decimal valor_desconto,
          decimal valor_icms,
          decimal valor_iss,
          decimal valor_pis,
          decimal valor_cofins,
          decimal valor_icms_st,
          decimal valor_simples_nacional,
          decimal percentual_frete,
          decimal percentual_ipi,
          decimal percentual_despesas,
          decimal percentual_seguro,
          decimal percentual_desconto,
          decimal percentual_mva,
          decimal aliquota_icms_debito,
          decimal aliquota_icms_st_credito,
          decimal aliquota_icms_st_debito,
          decimal aliquota_iss,
          decimal aliquota_pis,
          decimal aliquota_cofins,
          decimal aliquota_simples_nacional,
          decimal base_calc_icms,
          decimal base_calc_icms_st,
          decimal base_pis,
          decimal base_cofins,
          string cfop,
          string cst,
          int tipo_pis_cofins_id,
          decimal reducao_base_caulculo,
          int local_estoque_id,
          string consolida_estoque,
          decimal quantidade_anterior,
          decimal valor_total,
          string terminalId)
        {
            try
            {
                // A new object per item, because the PAGAMENTO branch later reads nf_saida_id from
                // the last item built.
                this.nfSaidaItens = new NfSaidaItens();
                this.nfSaidaItens.cst = cst;
                this.nfSaidaItens.base_cofins = base_cofins;
                this.nfSaidaItens.aliquota_cofins = aliquota_cofins;
                this.nfSaidaItens.valor_cofins = valor_cofins;
                this.nfSaidaItens.base_calc_icms = base_calc_icms;
                this.nfSaidaItens.valor_icms = valor_icms;
                this.nfSaidaItens.base_pis = base_pis;
                this.nfSaidaItens.aliquota_pis = aliquota_pis;
                this.nfSaidaItens.valor_pis = valor_pis;
                this.nfSaidaItens.nf_saida_id = this.IdNota;
                this.nfSaidaItens.produto_id = UteisForms.RetornaProdutoId(EAN);
                if (this.nfSaidaItens.produto_id == 0 || this.nfSaidaItens.produto_id == -1)
                {
                   UteisForms.ArquivoLog(LogErroImportacao, "SalvarRegistroItem : IDnota: " + this.IdNota.ToString() + " EAN " + EAN);
                    return;
                }
                this.nfSaidaItens.unidademedida_id = unidademedida_id;
                this.nfSaidaItens.quantidade = quantidade;
                this.nfSaidaItens.preco_venda = preco_venda;
                this.nfSaidaItens.valor_frete = valor_frete;
                this.nfSaidaItens.valor_ipi = valor_ipi;
                this.nfSaidaItens.valor_seguro = valor_seguro;
                this.nfSaidaItens.aliquota_icms_debito = aliquota_icms_debito;
                this.nfSaidaItens.valor_iss = valor_iss;
                this.nfSaidaItens.valor_icms_st = valor_icms_st;
                this.nfSaidaItens.valor_simples_nacional = valor_simples_nacional;
                this.nfSaidaItens.percentual_frete = percentual_frete;
                this.nfSaidaItens.percentual_ipi = percentual_ipi;
                this.nfSaidaItens.percentual_despesas = percentual_despesas;
                this.nfSaidaItens.percentual_seguro = percentual_seguro;
                this.nfSaidaItens.percentual_desconto = percentual_desconto;
                this.nfSaidaItens.percentual_despesas = percentual_despesas;
                this.nfSaidaItens.valor_desconto = valor_desconto;
                this.nfSaidaItens.valor_despesas = valor_despesas;
                this.nfSaidaItens.percentual_mva = percentual_mva;
                this.nfSaidaItens.aliquota_icms_st_credito = aliquota_icms_st_credito;
                this.nfSaidaItens.aliquota_icms_st_debito = aliquota_icms_st_debito;
                this.nfSaidaItens.aliquota_iss = aliquota_iss;
                this.nfSaidaItens.aliquota_simples_nacional = aliquota_simples_nacional;
                this.nfSaidaItens.base_calc_icms_st = base_calc_icms_st;
                this.nfSaidaItens.cfop = cfop;
                this.nfSaidaItens.tipo_pis_cofins_id = tipo_pis_cofins_id;
                // Looked up on a separate connection for each item. A lookup failure shows a
                // message box and leaves the CST empty instead of failing the insert.
                this.nfSaidaItens.cst_pis_cofins = this.localizaCst(tipo_pis_cofins_id);
                this.nfSaidaItens.cod_natureza_receita = "";
                this.nfSaidaItens.reducao_base_caulculo = reducao_base_caulculo;
                this.nfSaidaItens.local_estoque_id = local_estoque_id;
                this.nfSaidaItens.data_validade = null;
                // Stock consolidation and previous quantity are stored as fixed values; the
                // matching parameters are not used.
                this.nfSaidaItens.consolida_estoque = "N";
                this.nfSaidaItens.quantidade_anterior = 0;
                this.nfSaidaItens.valor_total = valor_total;
                this.nfSaidaItens.tipo_ipi_id = 0;
                nfSaidaItens.enquadramento_ipi = 0;              
                nfSaidaItens.valor_custo = 0;
                this.rmNfSaidaItensDAO.InserirRegistro(this.nfSaidaItens, this.tran);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLog(LogErroImportacao, "SalvarRegistroItem : IdNota: " + this.IdNota.ToString() + " Ean: " + EAN + " erro:" + ex.Message.ToString());                
                throw ex;
            }
        }

        /// <summary>
        /// Delegates the stock deduction for an invoice to UteisProdutos, passing the shared stock
        /// helper and the file's transaction so it commits or rolls back with the rest of the file.
        /// Errors are logged and turned into false; InsereDados does not read the result, so a
        /// failed deduction does not stop the import.
        /// </summary>
        private bool BaixaEstoque(int idNota, string idTerminal, int idOperador, string Modelo, int IdEmpresa)
        {
            var _bool = true;
            try
            {
                _bool = UteisProdutos.BaixaEstoqueNFSaida(idNota, Modelo,idTerminal.ToString(), this.rmUteisEstoque, this.tran, idOperador, IdEmpresa);
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("FrmCaixa", "BaixaEstoque", ex.Message);
                _bool = false;
            }
            return _bool;
        }

        /// <summary>
        /// Resolves the outgoing CST name for a PIS/COFINS type id on its own connection. Returns
        /// an empty string when the type is not found or when an error occurs, after showing the
        /// error.
        /// </summary>
        private string localizaCst(int IdTipoPisCofins)
        {
            string _string = "";
            try
            {
                var conexaoSQL = new ConexaoSql();
                using (var conn = conexaoSQL.Open())
                {
                    var tipoPisCofins = new TipoPisCofinsDAO(conn);
                    TipoPisCofins _TipoPisCofins = null;

                    _TipoPisCofins = tipoPisCofins.LocalizarCst(IdTipoPisCofins);
                    if (_TipoPisCofins != null)
                    {
                        _string = _TipoPisCofins.NomeCstSaida;
                    }
                }

                conexaoSQL.Close();

            }
            catch (Exception ex)
            {
                int num = (int)MessageBox.Show("Erro :  " + ex.Message, "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return _string;
        }

        /// <summary>
        /// Inserts one payment for the current IdNota within the file's transaction. The change
        /// arrives negative from InsereDados and is stored positive, e.g. -5 becomes 5; with no
        /// prior negative line it is 0.
        /// </summary>
        private void gravaNfSaidaPagamentos(int IdFormaPagamento, decimal Valor, decimal Troco)
        {
            this.rmNfSaidaPagamento = new NfSaidaPagamento();
            this.rmNfSaidaPagamento.nf_saida_id = this.IdNota;
            this.rmNfSaidaPagamento.forma_pagamento_id = 1;
            this.rmNfSaidaPagamento.valor = Valor;
            this.rmNfSaidaPagamento.Troco = Troco* -1;
            this.rmNfSaidaPagamento.Cartao = "";
            this.rmNfSaidaPagamento.caixa_turnos_id = 0;
            this.rmNfSaidaPagamentoDAO.InserirRegistro(this.rmNfSaidaPagamento, this.tran);            
        }



        /// <summary>
        /// Disposes the designer components container, which owns timer1, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the file list inside its group box, the count label, the Importar
        /// button, the status strip with the progress label, and the wiring of the Load, Click,
        /// Tick, DoWork and RunWorkerCompleted handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbNotas = new System.Windows.Forms.GroupBox();
            this.listNotas = new System.Windows.Forms.ListBox();
            this.lblQuatidade = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnImportar = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.MensagemProcessada = new System.Windows.Forms.ToolStripStatusLabel();
            this.MensagemHora = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gbNotas.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbNotas
            // 
            this.gbNotas.Controls.Add(this.listNotas);
            this.gbNotas.Location = new System.Drawing.Point(8, 12);
            this.gbNotas.Name = "gbNotas";
            this.gbNotas.Size = new System.Drawing.Size(762, 374);
            this.gbNotas.TabIndex = 1;
            this.gbNotas.TabStop = false;
            this.gbNotas.Text = "Notas para importação";
            // 
            // listNotas
            // 
            this.listNotas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listNotas.FormattingEnabled = true;
            this.listNotas.Location = new System.Drawing.Point(3, 16);
            this.listNotas.Name = "listNotas";
            this.listNotas.Size = new System.Drawing.Size(756, 355);
            this.listNotas.TabIndex = 0;
            // 
            // lblQuatidade
            // 
            this.lblQuatidade.AutoSize = true;
            this.lblQuatidade.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQuatidade.Location = new System.Drawing.Point(219, 470);
            this.lblQuatidade.Name = "lblQuatidade";
            this.lblQuatidade.Size = new System.Drawing.Size(19, 20);
            this.lblQuatidade.TabIndex = 4;
            this.lblQuatidade.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 465);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Quantidade de Notas :";
            // 
            // btnImportar
            // 
            this.btnImportar.Location = new System.Drawing.Point(271, 465);
            this.btnImportar.Name = "btnImportar";
            this.btnImportar.Size = new System.Drawing.Size(129, 33);
            this.btnImportar.TabIndex = 39;
            this.btnImportar.Text = "Importar";
            this.btnImportar.UseVisualStyleBackColor = true;
            this.btnImportar.Click += new System.EventHandler(this.btnImportar_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MensagemProcessada,
            this.MensagemHora});
            this.statusStrip1.Location = new System.Drawing.Point(0, 510);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(788, 22);
            this.statusStrip1.TabIndex = 238;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // MensagemProcessada
            // 
            this.MensagemProcessada.Name = "MensagemProcessada";
            this.MensagemProcessada.Size = new System.Drawing.Size(0, 17);
            // 
            // MensagemHora
            // 
            this.MensagemHora.Name = "MensagemHora";
            this.MensagemHora.Size = new System.Drawing.Size(0, 17);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(12, 389);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(650, 20);
            this.label2.TabIndex = 239;
            this.label2.Text = "OBS:  Os arquivos TXT referentes as Vendas devem ser colocados dentro da pasta  ..\\" +
                "Importar_VendaTxt";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(60, 409);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(447, 20);
            this.label3.TabIndex = 240;
            this.label3.Text = "Colocar nesta pasta somente arquivos que ainda não foram importados. ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.UseCompatibleTextRendering = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(60, 429);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(458, 20);
            this.label4.TabIndex = 241;
            this.label4.Text = "A rotina de importaçõa não verifica se a nota já existe no Banco de Dados.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.UseCompatibleTextRendering = true;
            // 
            // FrmImportarVendasTxt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 532);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnImportar);
            this.Controls.Add(this.lblQuatidade);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gbNotas);
            this.KeyPreview = true;
            this.Name = "FrmImportarVendasTxt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importar Vendas TXT";
            this.Load += new System.EventHandler(this.FrmImportarVendasTxt_Load);
            this.gbNotas.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
