/*
 * Lists NF-e notes stored in the manifestacao_nota table for the current company, and lets the
 * user record a manifestation (approve or reject) for the selected note. On load the form builds a
 * filtered query from the filter controls, binds the result to gridManifestacao, formats its
 * columns and reads the last stored NSU. Approving or rejecting calls the UteisNFeAcbr helper with
 * an event code and, for approvals, may wait and then download the note's XML by access key. It
 * then writes the new situation through ManifestacaoNotaDAO and reruns the search. The DAO
 * wrappers share the conn_TRAN connection and tran transaction fields, so these must be set before
 * those wrappers run.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using DB;
using POJOS;
using BLL;

namespace ESTOQUE
{
    public partial class FrmManifestacaoNota : Form
    {
        #region Declaração de Variaveis

        /// <summary>
        /// Folder under the application's startup path; Load creates it before anything else runs.
        /// </summary>
        private readonly string Pasta = Application.StartupPath + @"\NFe\LogsDescompactados";
        /// <summary>
        /// Text file that receives the trace lines written by UteisForms.ArquivoLog throughout the
        /// load and manifestation steps.
        /// </summary>
        private readonly string ArquivoMensagem = Application.StartupPath + @"\log_erro_manifestacao.txt";
        private int iErro;
        readonly ArrayList ListaProdutosAssociados = new ArrayList();
        private string tipo_credito_pis_cofins = "";
        private string natureza_base_calculo_pis_cofins = "";
        readonly ArrayList listaNfe = new ArrayList();
        readonly ArrayList listaFaturas = new ArrayList();
        private string Mensagem = "";
        private Produto rmProduto;
        /// <summary>
        /// Last NSU for the company, read at load as a 15-character zero-padded string and shown in
        /// lblUltimoNsu.
        /// </summary>
        private string UltimoNsu = "";
        private int IdNota = 0;
        private string ArquivoNSU = Application.StartupPath + @"\nsu.txt";
        private readonly NfEntrada nfEntrada = new NfEntrada();
        private readonly NfEntradaItens nfEntradaItens = new NfEntradaItens();
        private DAO.NfEntradaDAO rmEntradaDAO;
        private DAO.ContaPagarReceberDAO rmContaPagarReceberDAO;
        private DAO.NfEntradaPagamentoDAO rmNfEntradaPagamentoDAO;
        private DAO.ManifestacaoNotaDAO rmDAOManifestacao;
        private DAO.NfEntradaItensDAO rmDAOItems;
        private Produto rmProdutoXMLEan;
        private string CstPisCofins = "";
        private readonly ProdutoBll produtoBll = new ProdutoBll();
        private decimal AliquotaCofins = 0;
        private decimal AliquotaPis = 0;
        /// <summary>
        /// XML of the note on the current grid row, taken from the xml_envio column and replaced by
        /// the downloaded event XML when that column is empty.
        /// </summary>
        private string XmlEnvioAprovado = "";
        private string EAN_ASSOCIADO = "";
        private string NOME_PRODUTO_ASSOCIADO = "";
        /// <summary>
        /// Readable summary of the active filters, rebuilt from empty on every PesquisaManifestacao
        /// call with one line per filter that applies.
        /// </summary>
        private string _filtro = "";
        /// <summary>
        /// Shared connection and transaction used by InsereRegistro, AtualizarManifestacao,
        /// AtualizarCienciaNota and the transactional branch of AtualizarUltimoNSU.
        /// </summary>
        private ConexaoSql conexaoSQL_TRAN;
        private SqlConnection conn_TRAN;
        private SqlTransaction tran;
        private System.ComponentModel.IContainer components;
        private TabControl Dados;
        private TabPage tabManifestacao;
        private GroupBox groupBox5;
        private Label lblUltimoNsu;
        private GroupBox gbFiltro;
        public Button btnNovaPesquisa;
        public Button btnPesquisar;
        public GroupBox groupBox4;
        private TextBox ctl_chave_nfe;
        public GroupBox groupBox3;
        private TextBox ctl_cnpj;
        public GroupBox groupBox1;
        private TextBox ctl_nota_final;
        private TextBox ctl_nota_inicial;
        public GroupBox groupBox2;
        public MaskedTextBox ctl_data_final;
        public MaskedTextBox ctl_data_inicial;
        private DataGridView gridManifestacao;
        public ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem carregarNotaFiscalToolStripMenuItem;
        private ToolStripMenuItem préLançamentoNFeToolStripMenuItem;
        private TabPage tabPreLancamento;
        private GroupBox gbCabecalho;
        private TextBox txtEstado;
        private Label label2;
        private Label label30;
        private TextBox txtSubSerie;
        private ComboBox txtNaturezaOperacao;
        private TextBox txtFornecedor;
        private TextBox txtCodFornecedor;
        private GroupBox gbChaveNfe;
        private TextBox txtChaveNfe;
        private TextBox txtNumNota;
        private TextBox txtSerie;
        private Label label8;
        private Label label9;
        private Label label6;
        private Label label4;
        private Label label3;
        private Label label23;
        private GroupBox gbItensNota;
        private DataGridView gridItensNota;
        private TabControl pgNotaEntrada;
        private TabPage tabTotais;
        private MaskedNumber.MaskedNumber txtPis;
        private Label label48;
        private MaskedNumber.MaskedNumber txtBaseCofins;
        private Label label29;
        private MaskedNumber.MaskedNumber txtBasePis;
        private Label label28;
        private MaskedNumber.MaskedNumber txtBaseIcmsSt;
        private Label label27;
        private MaskedNumber.MaskedNumber txtBaseIcms;
        private Label label26;
        private MaskedNumber.MaskedNumber txtDespesaFinanceira;
        private Label label24;
        private Label label22;
        private MaskedNumber.MaskedNumber txtTotalProduto;
        private MaskedNumber.MaskedNumber txtInss;
        private Label label18;
        private MaskedNumber.MaskedNumber txtBonificacao;
        private Label label19;
        private MaskedNumber.MaskedNumber txtCofins;
        private Label label17;
        private MaskedNumber.MaskedNumber txtIss;
        private Label label16;
        private MaskedNumber.MaskedNumber txtIcmsSt;
        private Label label15;
        private MaskedNumber.MaskedNumber txtIcms;
        private Label label14;
        private Label label13;
        private MaskedNumber.MaskedNumber txtSeguro;
        private Label label12;
        private MaskedNumber.MaskedNumber txtDespesas;
        private Label label11;
        private MaskedNumber.MaskedNumber txtIpi;
        private Label label10;
        private MaskedNumber.MaskedNumber txtFrete;
        private Label label5;
        private MaskedNumber.MaskedNumber txtTotalNota;
        private Label label66;
        private ToolStripMenuItem downloadToolStripMenuItem;
        private MaskedTextBox txtEntrada;
        private MaskedTextBox txtEmissao;
        private MaskedNumber.MaskedNumber txtDesconto;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem tsmCadastrarProduto;
        public Button btnSalvar;
        private TabPage tabObservacao;
        private RichTextBox txtInfoNf;
        private TextBox txtIe;
        private TextBox txtCnpj;
        private Button button3;
        private TabPage tabErros;
        private DataGridView gridErros;
        private OpenFileDialog openFileDialog1;
        private ComboBox txtModelo;
        private Label label7;
        private Button btnDownload;
        private ToolStripMenuItem imprimirDanfeToolStripMenuItem;
        private GroupBox gbLegenda;
        private TabPage tabXml;
        private RichTextBox txtXml;
        private ToolStripMenuItem carregaXMLToolStripMenuItem;
        private ToolStripMenuItem removerAssociaçãoToolStripMenuItem;
        private ToolStripMenuItem importarXMLToolStripMenuItem;
        private Button button1;
        private RadioButton ctl_lancada;
        private RadioButton ctl_pendente;
        private RadioButton ctl_reprovado;
        private RadioButton ctl_aprovado;
        private TabPage tabAssociacao;
        private TextBox ctl_produto_id;
        private TextBox ctl_descricao;
        private Label label21;
        private TextBox ctl_referencia;
        private Label label20;
        private TextBox ctl_ean;
        private Label label1;
        private Label label25;
        private ToolStripMenuItem cadastrarProdutoAutomáticoToolStripMenuItem;
        private ToolStripMenuItem downloadToolStripMenuItem1;
        private ToolStripMenuItem visualizarDanfeToolStripMenuItem;
        private ToolStripMenuItem exportarXMLsToolStripMenuItem;
        private ToolStripMenuItem aprovarToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        public Button button2;
        public Button btnImportarXml;
        public Button btnCadastroAutomatico;
        private MaskedNumber.MaskedNumber txtValorICMSDesonerado;
        private Label label31;
        private MaskedNumber.MaskedNumber txtValorFCP_ST;
        private Label label61;
        private MaskedNumber.MaskedNumber txtValorFCP;
        private Label label57;
        private RadioButton ctl_lancada2;
        private Label label33;
        private Label label32;
        private Label lblValorTotal;
        private Label lblTotalReg;
        public Button btnRelatorio;
        private RadioButton ctl_todas;
        public Button btnBuscarNotasNSU0;
        public GroupBox gpNSU;
        private TextBox clt_nsu;
        private GroupBox groupBox6;
        private RadioButton ctl_cfop_xml_nota;
        private RadioButton ctl_cfop_tab_produtos;
        private Button btnConferenciaCega;
        private ToolStripMenuItem ciênciaDaOperaçãoToolStripMenuItem;
        private Button btncoletor;
        private RichTextBox ctl_resultado_coleta;
        private Button button4;
        private Label lblTotReg;
        private Label label34;
        #endregion
        #region "Métodos Principais"

        #region "Construtor"
        /// <summary>
        /// Builds the designer controls first, since the two registration calls walk the control
        /// tree that InitializeComponent creates.
        /// </summary>
        public FrmManifestacaoNota()
        {
            InitializeComponent();
            RegisterFocusEvents(this.Controls);
            selecionaTexto(this.Controls);
        }
        #endregion

        #region "Eventos Padrões de Form"
        /// <summary>
        /// Walks the control tree recursively so editors nested inside group boxes and tab pages
        /// also get the focus colour handlers; calling it twice on the same controls would attach
        /// each handler a second time.
        /// </summary>
        public void RegisterFocusEvents(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if ((c is TextBox) || (c is RichTextBox) || (c is ComboBox) || (c is MaskedTextBox))
                {
                    c.Enter += new EventHandler(this.controlFocus_Enter);
                    c.Leave += new EventHandler(this.controlFocus_Leave);
                }

                RegisterFocusEvents(c.Controls);
            }
        }

        /// <summary>
        /// Attaches select-all-on-enter only to TextBox controls, recursing through containers;
        /// MaskedTextBox and RichTextBox do not derive from TextBox, so they are not matched here.
        /// </summary>
        public void selecionaTexto(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is TextBox)
                {
                   c.Enter += new EventHandler(this.Select);
                }

                selecionaTexto(c.Controls);
            }
        }

        /// <summary>
        /// The cast holds because selecionaTexto registers this handler only on TextBox instances.
        /// </summary>
        private void Select(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Always resets to white, whatever background the control had before it got focus.
        /// </summary>
        private void controlFocus_Leave(object sender, System.EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Light yellow background marks the editor that currently has focus; controlFocus_Leave
        /// restores white.
        /// </summary>
        private void controlFocus_Enter(object sender, System.EventArgs e)
        {
            (sender as Control).BackColor = System.Drawing.Color.FromArgb(255, 255, 192); 
        }
        #endregion

        #region "Eventos Principais"
        /// <summary>
        /// Runs the startup steps in order: prepare the folder, set NSU panel visibility, search,
        /// fill combos, configure fields, then fill the entry date and last NSU.
        /// </summary>
        private void FrmManifestacaoNota_Load(object sender, EventArgs e)
        {
            ConexaoSql.DesativarAutoIncrementoPM = false;
            UteisForms.CriarPasta(Pasta);
            // The NSU panel is shown only when the logged user name is exactly ADMIN; the
            // comparison is case-sensitive.
            if (ConfigRetaguarda.NomeUsuario == "ADMIN")
            {
                gpNSU.Visible = true;
            }
            else
            {
                gpNSU.Visible = false;
            }
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : antes PesquisaManifestacao ");
            // The search runs before the combos are filled; it touches only the grid and the
            // totals.
            PesquisaManifestacao();
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load :  depois PesquisaManifestacao ");
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : antes carregaCombo ");
            carregaCombo();
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load :  depois carregaCombo ");
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : antes ConfiguraCampos ");
            ConfiguraCampos();
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load :  depois ConfiguraCampos ");
            // Entry date comes from the server clock rather than the local machine.
            txtEntrada.Text = UteisForms.DataServidor().ToString();
            // CarregaUltimoNsu rethrows database errors, so a failure here ends Load with an
            // unhandled exception instead of a message box.
            UltimoNsu = CarregaUltimoNsu();
            lblUltimoNsu.Text = UltimoNsu;
            // When the system setting is S, the download entry of the grid context menu is hidden.
            if (ConfiguracaoSistema.manifestacao_nota_acbr == "S")
            {
                downloadToolStripMenuItem1.Visible = false;
            }      
        }

        /// <summary>
        /// Looks up the header group box by control name inside the pre-launch tab; the string
        /// indexer of ControlCollection returns null when a name is not found, so renaming either
        /// control breaks this lookup.
        /// </summary>
        private void ConfiguraCampos()
        {
            UteisForms.configurarCampos("nf_entrada", Dados.Controls["tabPreLancamento"].Controls["gbCabecalho"]);
        }

        /// <summary>
        /// Fills both combos from the database; any error is shown in a message box and swallowed,
        /// so Load continues with empty combos.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // Only document types with code '55' are loaded, and the combo shows code and name
                // joined as its text.
                txtModelo = UteisForms.carregaCombo("SELECT tipo_documento_fiscal_id , cod_tipo_documento_fiscal + ' - ' + nome_tipo_documento_fiscal AS descricao "
                                                  + " FROM tipo_documento_fiscal  (NOLOCK) WHERE cod_tipo_documento_fiscal = '55'  ",
                                                    txtModelo, "tipo_documento_fiscal_id", "descricao");
                // Preselects the entry whose id is 13; if the query returned no such id, nothing
                // is selected.
                txtModelo.SelectedValue = 13;
                // Only operation natures of type E are listed, and no entry is preselected.
                txtNaturezaOperacao = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza "
                                                            + "  FROM natureza_operacao (NOLOCK) where tipo = 'E' ",
                                                                txtNaturezaOperacao, "natureza_operacao_id", "nome_natureza");
                txtNaturezaOperacao.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region "Métodos de Negócios"
        /// <summary>
        /// Reads the highest stored NSU for the current company on its own short-lived connection,
        /// without a transaction, and pads it with leading zeros to 15 characters, e.g. 1234
        /// becomes "000000000001234".
        /// </summary>
        private string CarregaUltimoNsu()
        {
            string NSU = "";
            try
            {
                using (var conn = new ConexaoSql().Open())
                {
                    var manifestacaoDAO = new DAO.ManifestacaoNotaDAO(conn);
                    NSU = manifestacaoDAO.UltimoNSU(null, UteisEmpresa.IdEmpresa).ToString().PadLeft(15, '0');
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return NSU;
        }

        /// <summary>
        /// Inserts a manifestation row only when its access key is not stored yet, so calling it
        /// again with an existing chave_nfe leaves the table unchanged.
        /// </summary>
        private void InsereRegistro(ManifestacaoNota rmManifestacao, SqlTransaction Tran)
        {
            try
            {
                DAO.ManifestacaoNotaDAO DAOManifestacao = new DAO.ManifestacaoNotaDAO(conn_TRAN);
                ManifestacaoNota manifestacao = new ManifestacaoNota();
                // Lookup by access key; a null result means the key is new and the insert goes
                // ahead.
                manifestacao = DAOManifestacao.LocalizarChaveNfe(rmManifestacao.chave_nfe, tran);
                if (manifestacao == null)
                {
                    DAOManifestacao.InserirRegistro(rmManifestacao, Tran);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds the search SQL from the filter controls, binds the result to the grid and
        /// recalculates the totals, while recording in _filtro a readable description of most
        /// applied filters.
        /// </summary>
        private void PesquisaManifestacao()
        {
            _filtro = "";
            string Sql = "";
            // The base query always carries WHERE empresa_id, so every later filter is appended
            // with AND; the column order here fixes the cell indexes used by AtualizarSituacao and
            // the entry order in FormataManifestacao.
            Sql = " SELECT manifestacao_nota_id , "
                + "        chave_nfe , "
                + "         serie , "
                + "         numero_nota , "
                + "         cpfcnpj_emitente , "
                + "         razao_social , "
                + "         ie , "
                + "         data_emissao , "
                + "         tipo_operacao , "
                + "        valor_nf , "
                + "         situacao_nfe , "
                + "         nsu , "
                + "         aceito  , nota_lancada , xml_envio , ciencia_nota "
                + " FROM manifestacao_nota (NOLOCK) WHERE empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            // Both dates must parse for the period filter to apply; with only one filled the
            // period is ignored, and the typed text is placed into the SQL as it stands.
            if (UteisForms.IsDate(ctl_data_inicial.Text) && UteisForms.IsDate(ctl_data_final.Text))
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND data_emissao BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";
                }
                else
                {
                    Sql += " WHERE data_emissao BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "'";
                }
                _filtro += " Periodo: " + ctl_data_inicial.Text + " a " + ctl_data_final.Text + "\n";
            }

            // Both note numbers are needed, and they are compared as quoted strings with any
            // apostrophe doubled, e.g. 12'3 is sent as '12''3'.
            if (ctl_nota_inicial.Text != "" && ctl_nota_final.Text != "")
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND numero_nota BETWEEN '" + ctl_nota_inicial.Text.Replace("'", "''") + "' AND '" + ctl_nota_final.Text.Replace("'", "''") + "'";
                }
                else
                {
                    Sql += " WHERE numero_nota BETWEEN '" + ctl_nota_inicial.Text.Replace("'", "''") + "' AND '" + ctl_nota_final.Text.Replace("'", "''") + "'";
                }
            }

            // Exact match on the issuer document as typed, with apostrophes doubled.
            if (ctl_cnpj.Text != "")
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND cpfcnpj_emitente = '" + ctl_cnpj.Text.Replace("'", "''") + "'";
                }
                else
                {
                    Sql += " WHERE cpfcnpj_emitente = '" + ctl_cnpj.Text.Replace("'", "''") + "'";
                }
                _filtro += " CNPJ : " + ctl_cnpj.Text + "\n";
            }

            // Exact match on the access key as typed, with apostrophes doubled.
            if (ctl_chave_nfe.Text != "")
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND chave_nfe = '" + ctl_chave_nfe.Text.Replace("'", "''") + "'";
                }
                else
                {
                    Sql += " WHERE chave_nfe = '" + ctl_chave_nfe.Text.Replace("'", "''") + "'";
                }
                _filtro += " CHAVE : " + ctl_chave_nfe.Text + "\n";
            }

            // Approved and not yet launched; unlike the other situations, this one adds no line to
            // _filtro.
            if (ctl_aprovado.Checked == true)
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND aceito = 'A' AND nota_lancada = 'N'";
                }
                else
                {
                    Sql += " WHERE aceito = 'A' AND nota_lancada = 'N'";
                }
            }

            // Rejected notes, regardless of whether they were launched.
            if (ctl_reprovado.Checked == true)
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND aceito = 'R'";
                }
                else
                {
                    Sql += " WHERE aceito = 'R'";
                }
                _filtro += " Situação : REJEITADAS\n";
            }

            // Notes still pending manifestation.
            if (ctl_pendente.Checked == true)
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND aceito = 'N'";
                }
                else
                {
                    Sql += " WHERE aceito = 'N'";
                }
                _filtro += " Situação : PENDENTES\n";
            }

            // Approved notes that were already launched.
            if (ctl_lancada.Checked == true)
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND nota_lancada = 'S' AND aceito = 'A' ";
                }
                else
                {
                    Sql += " WHERE nota_lancada = 'S' AND aceito = 'A' ";
                }
                _filtro += " Situação : NOTASS LANÇADAS\n";
            }

            // Notes already launched whose manifestation is still pending.
            if (ctl_lancada2.Checked == true)
            {
                if (Sql.Contains("WHERE"))
                {
                    Sql += " AND nota_lancada = 'S' AND aceito = 'N' ";
                }
                else
                {
                    Sql += " WHERE nota_lancada = 'S' AND aceito = 'N' ";
                }
                _filtro += " Situação : NOTASS LANÇADAS - PENDENTES\n";
            }

            // ctl_todas is not tested, so when it is the checked option no situation condition is
            // added; the newest records come first.
            Sql += "  ORDER BY manifestacao_nota_id DESC";
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : dentro : PesquisaManifestacao 1 ");
            Pesquisa(Sql);
            UteisForms.ArquivoLog(ArquivoMensagem, "manifestacao_on_load : dentro : PesquisaManifestacao 2 ");
            // Runs even when the query failed, because Pesquisa shows the error and returns
            // normally.
            CalculaTotais();
        }

        /// <summary>
        /// Describes each grid column with name, width, format, hidden, frozen and alignment flags,
        /// then hands the list to UteisForms.formataGrade1.
        /// </summary>
        private void FormataManifestacao()
        {
            FormataColunaDataGrid clDataGrid = null;
            // Sixteen entries, one per column selected in PesquisaManifestacao and in the same
            // order; a new column in the query needs a matching entry at the same position.
            List<FormataColunaDataGrid> listadataGrid = new List<FormataColunaDataGrid>();
            listadataGrid.Clear();
            clDataGrid = new FormataColunaDataGrid();
            clDataGrid.NomeColuna = "Id. Manifestacao";
            clDataGrid.TamanhoColuna = "60";
            clDataGrid.FormatoColuna = "";
            // Hidden columns are the id, Situação, Aceito, Nota Lançada and Xml, marked with x;
            // the manifestation code still reads their cell values.
            clDataGrid.InvisivelColuna = "x";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "";
            listadataGrid.Add(clDataGrid);

            clDataGrid = new FormataColunaDataGrid();
            clDataGrid.NomeColuna = "Chave de Acesso";
            clDataGrid.TamanhoColuna = "350";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Série";
            clDataGrid.TamanhoColuna = "40";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Nº Nota";
            clDataGrid.TamanhoColuna = "70";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "CNPJ";
            clDataGrid.TamanhoColuna = "110";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Razão Social";
            clDataGrid.TamanhoColuna = "350";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "IE";
            clDataGrid.TamanhoColuna = "80";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Data Emissão";
            clDataGrid.TamanhoColuna = "80";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Tipo de Operação";
            clDataGrid.TamanhoColuna = "80";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Valor NF";
            clDataGrid.TamanhoColuna = "100";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Situação";
            clDataGrid.TamanhoColuna = "100";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "x";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "NSU";
            clDataGrid.TamanhoColuna = "130";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Aceito";
            clDataGrid.TamanhoColuna = "100";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "x";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Nota Lançada";
            clDataGrid.TamanhoColuna = "100";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "x";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Xml";
            clDataGrid.TamanhoColuna = "100";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "x";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);
            clDataGrid = new FormataColunaDataGrid();

            clDataGrid.NomeColuna = "Ciencia";
            clDataGrid.TamanhoColuna = "40";
            clDataGrid.FormatoColuna = "";
            clDataGrid.InvisivelColuna = "";
            clDataGrid.TravarColuna = "x";
            clDataGrid.AlinharColuna = "x";
            listadataGrid.Add(clDataGrid);

            UteisForms.formataGrade1(gridManifestacao, listadataGrid);
        }

        /// <summary>
        /// Clears only the text filters; the situation radio buttons keep their state.
        /// </summary>
        private void LimparDados()
        {
            ctl_data_inicial.Clear();
            ctl_data_final.Clear();
            ctl_nota_inicial.Clear();
            ctl_nota_final.Clear();
            ctl_chave_nfe.Clear();
            ctl_cnpj.Clear();
        }

        /// <summary>
        /// Binds the query result to the grid and applies the column layout; any failure is shown
        /// as a message and not rethrown.
        /// </summary>
        private void Pesquisa(string Sql)
        {
            try
            {
                // Column formatting runs after every rebind, because rebinding recreates the
                // grid's columns.
                gridManifestacao.DataSource = UteisForms.getDataTable(Sql);
                FormataManifestacao();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        #region "Métodos Secundário"
        /// <summary>
        /// Sends an approve (A) or reject manifestation for the current grid row and stores the new
        /// situation. Returns false when ciência is missing, the note is already manifested or an
        /// error occurs, and true otherwise, including an empty grid or a No answer.
        /// </summary>
        private bool AtualizarSituacao(string Aceito)
        {
            if (gridManifestacao.RowCount > 0)
            {
                // Cell indexes follow the query column order: 0 id, 1 access key, 12 aceito, 14
                // xml_envio, 15 ciencia_nota.
                var TipoOperacao = gridManifestacao.CurrentRow.Cells[4].Value.ToString();
                var ChaveNfe = gridManifestacao.CurrentRow.Cells[1].Value.ToString();
                var Seq = Convert.ToInt32(gridManifestacao.CurrentRow.Cells[0].Value.ToString());
                var Aprovado = gridManifestacao.CurrentRow.Cells[12].Value.ToString();
                string Operacao = "";
                XmlEnvioAprovado = gridManifestacao.CurrentRow.Cells[14].Value.ToString();
                // A ciencia_nota of N blocks both approve and reject until ciência is recorded.
                if (gridManifestacao.CurrentRow.Cells[15].Value.ToString() == "N")
                {
                    MessageBox.Show("É necessário dar Ciência da Operação antes de realizar essa operação  !",
                            "A T E N Ç Ã O ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Only notes whose aceito is still N can be manifested; A or R stops here.
                if (Aprovado != "N")
                {
                    MessageBox.Show("Nota já Manifestada!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (Aceito == "A")
                {
                    Operacao = "Aprovar";
                }
                else
                {
                    Operacao = "Reprovar";
                }
                // The confirmation shows the access key; answering No leaves the method returning
                // true without any change.
                if (MessageBox.Show("Deseja realmente " + Operacao + " esta nota " + ChaveNfe + " ? ",
                            "Diamante Retaguarda", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    try
                    {
                        // The approve path passes 210200 to ManifestacaoNota, the reject path
                        // 210220, each with empty strings for the two trailing arguments.
                        if (Aceito == "A")
                        {
                            var Retorno = new ACBrConfig.UteisNFeAcbr().ManifestacaoNota(210200, ChaveNfe, "", "");
                            if (Retorno != null)
                            {
                                Cursor = Cursors.WaitCursor;
                                // The download is attempted only when the row has no stored XML
                                // yet and the approve call returned a result.
                                if (XmlEnvioAprovado == "")
                                {
                                    // Waits the configured number of milliseconds before asking
                                    // for the document; a non-numeric setting throws here and is
                                    // reported by the catch below.
                                    Thread.Sleep(Convert.ToInt32(ConfiguracaoSistema.tempo_download_manifestacao));
                                    // Requests the document by access key; when a result comes
                                    // back, its xml_evento replaces the empty XML.
                                    DadoNFeRetorno NFeDownload = new ACBrConfig.UteisNFeAcbr().DistribuicaoDFePorChaveNFe(ChaveNfe, 0);
                                    if (NFeDownload != null)
                                    {
                                           XmlEnvioAprovado = NFeDownload.xml_evento;
                                            UteisForms.ArquivoLog(ArquivoMensagem, "spdNFe.ConsultarDistribuicaoDFeChave : " + XmlEnvioAprovado);
                                    }
                                }
                            }
                            Cursor = Cursors.Default;
                            // The XML is saved only when it was stored already or was downloaded
                            // above.
                            if (XmlEnvioAprovado != "")
                            {
                                AtualizarXml(XmlEnvioAprovado, ChaveNfe, tran);
                                UteisForms.ArquivoLog(ArquivoMensagem, "AtualizarXml  - Apos: ");
                            }
                        }

                    else
                    {
                        var Retorno = new ACBrConfig.UteisNFeAcbr().ManifestacaoNota(210220, ChaveNfe, "", "");
                        if (Retorno != null)
                        {
                            UteisForms.ArquivoLog(ArquivoMensagem, "EnviarManifestacaoDestinatario:  Reprovar ");
                        }
                    }
                        // The new aceito value is written for both paths whether or not the
                        // service call returned a result; only an exception skips it.
                        AtualizarManifestacao(Aceito, ChaveNfe, tran);
                        UteisForms.ArquivoLog(ArquivoMensagem, "AtualizarManifestacao:  " + ChaveNfe);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // Refreshes the grid so the manifested row leaves the pending filter; this
                    // runs only after a confirmed and successful update.
                    PesquisaManifestacao();
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the aceito value for the access key through ManifestacaoNotaDAO on the shared
        /// connection and transaction, rethrowing any error to the caller.
        /// </summary>
        private void AtualizarManifestacao(string Aceito, string ChaveNfe, SqlTransaction Tran)
        {
            try
            {
                var manifestacaoDAO = new DAO.ManifestacaoNotaDAO(conn_TRAN);
                manifestacaoDAO.AtualizarSituacao(Aceito, ChaveNfe, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Marks ciência for the access key on the shared connection and transaction; errors
        /// propagate to the caller.
        /// </summary>
        private void AtualizarCienciaNota(string ChaveNfe, SqlTransaction Tran)
        {
            try
            {
                var manifestacaoDAO = new DAO.ManifestacaoNotaDAO(conn_TRAN);
                manifestacaoDAO.AtualizarCiencia(ChaveNfe, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Stores the NSU for an access key, joining the caller's transaction when one is given.
        /// </summary>
        private void AtualizarUltimoNSU(string NSU, string ChaveNFe, SqlTransaction Tran)
        {
            try
            {
                // With a transaction the update uses conn_TRAN and must commit or roll back with
                // the caller's other work.
                if (Tran != null)
                {
                    var manifestacaoDAO = new DAO.ManifestacaoNotaDAO(conn_TRAN);
                    manifestacaoDAO.AtualizarUltimoNSU(NSU, ChaveNFe, Tran);
                }
                else
                {
                    // Without a transaction, the update opens its own connection and runs on its
                    // own with a null transaction.
                    using (var conn = new ConexaoSql().Open())
                    {
                        var manifestacaoDAO = new DAO.ManifestacaoNotaDAO(conn);
                        manifestacaoDAO.AtualizarUltimoNSU(NSU, ChaveNFe, null);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
