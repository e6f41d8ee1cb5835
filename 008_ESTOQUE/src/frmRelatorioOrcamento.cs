/*
 * Builds and shows a report of quotations for a date range, with optional company, seller and
 * customer filters and a closed-or-open status choice. Seller and customer codes can be typed or
 * picked with F2 from a search dialog. Each text change looks the person up and puts the name in a
 * label, which the Leave check and the report header both read. The report button checks the dates
 * and builds a SQL string for either the simplified or the analytic layout. It loads the rows
 * through a DAO into an ArrayList and passes them, with the header text kept in the shared Filtro
 * field, to a report viewer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace ESTOQUE
{
    /// <summary>
    /// Relatório de orçamentos com filtros de período, empresa, vendedor e cliente.
    /// </summary>
    public class FrmRelatorioOrcamento : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        // ---------------------------------------------------------------
        // Campos
        // ---------------------------------------------------------------
        private string Filtro = "";
        /// <summary>
        /// Path of the text log next to the executable. Only the simplified report writes its SQL
        /// here before the query runs.
        /// </summary>
        private readonly string ArquivoMensagem = Application.StartupPath + @"\LogRelatorios.txt";

        /// <summary>
        /// InitializeComponent also wires the Load handler, which fills the default dates and the
        /// company combo.
        /// </summary>
        public FrmRelatorioOrcamento()
        {
            InitializeComponent();
        }

        // ---------------------------------------------------------------
        // Eventos de busca de pessoa
        // ---------------------------------------------------------------

        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the search dialog. Other keys fall through to KeyPress, which filters which
            // characters are accepted.
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaPessoa("V");
            }
        }

        /// <summary>
        /// Opens the shared person search dialog for the given type code and writes the chosen code
        /// back into the matching textbox. Writing the code raises TextChanged, so BuscaPessoa then
        /// fills the name label.
        /// </summary>
        private void CarregaPesquisaPessoa(string Tipo)
        {
            // Maps each search caption shown to the user to the pessoa column it searches.
            Hashtable ht_filtro = new Hashtable();
            ht_filtro.Add("Código", "pessoa_id");
            ht_filtro.Add("Nome", "nome_pessoa");
            ht_filtro.Add("Razão Social", "razao_social");

            // Grid layout for the dialog: three columns 90, 130 and 400 wide, and only "Código"
            // has AlinharColuna set to "X".
            List<UTEIS.FormataColunaDataGrid> Lista = new List<UTEIS.FormataColunaDataGrid>();
            UTEIS.FormataColunaDataGrid formataColunaDataGrid;

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Código"; formataColunaDataGrid.TamanhoColuna = "90"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "X";
            Lista.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Nome"; formataColunaDataGrid.TamanhoColuna = "130"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            Lista.Add(formataColunaDataGrid);
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "Razão Social"; formataColunaDataGrid.TamanhoColuna = "400"; formataColunaDataGrid.FormatoColuna = ""; formataColunaDataGrid.InvisivelColuna = ""; formataColunaDataGrid.TravarColuna = ""; formataColunaDataGrid.AlinharColuna = "";
            Lista.Add(formataColunaDataGrid);

            string Consulta = "";
            string campoPesquisa = "";

            // Each type code picks the flag column that marks a person as that kind. The query
            // below keeps only rows where that flag is 'S'.
            if (Tipo == "C") campoPesquisa = "tipo_cliente";
            if (Tipo == "FO") campoPesquisa = "tipo_fornecedor";
            if (Tipo == "FA") campoPesquisa = "tipo_fabricante";
            if (Tipo == "V") campoPesquisa = "tipo_vendedor";

            Consulta = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE  " + campoPesquisa + " = 'S' ";

            // Only "C" and "V" open a dialog here. "FO" and "FA" build the query but show nothing.
            if (Tipo == "C")
            {
                FORMSPADRAO.FrmPesquisaPadrao dialogoPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmVendasProduto", "detalhe", ht_filtro, ctl_cliente_id.Text, "Nome", "pessoa", Lista, Consulta, "Nome", "nome_pessoa", 0, "R", "", true);
                dialogoPesquisa.ShowDialog();
                // The selection is read from POJOS.ConfiguracaoSistema.CodigoSelecionado after the
                // modal dialog closes. Assigning it raises ctl_cliente_id_TextChanged.
                ctl_cliente_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_cliente_id.Focus();
            }
            if (Tipo == "V")
            {
                FORMSPADRAO.FrmPesquisaPadrao dialogoPesquisa = new FORMSPADRAO.FrmPesquisaPadrao("FrmVendasProduto", "detalhe", ht_filtro, ctl_vendedor_id.Text, "Nome", "pessoa", Lista, Consulta, "Nome", "nome_pessoa", 0, "R", "", true);
                dialogoPesquisa.ShowDialog();
                ctl_vendedor_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
                ctl_vendedor_id.Focus();
            }
        }

        // ---------------------------------------------------------------
        // Combo de empresa
        // ---------------------------------------------------------------

        private void carregaCombo()
        {
            try
            {
                // Fills the combo from every row of empresa, with empresa_id as the value and
                // razao_social as the text. The current company is then preselected, so the
                // simplified report filters by it unless the user clears the combo.
                ctl_empresa_id = UTEIS.UteisForms.carregaCombo(
                    "SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ",
                    ctl_empresa_id, "empresa_id", "razao_social");
                ctl_empresa_id.SelectedValue = UTEIS.UteisEmpresa.IdEmpresa;
            }
            catch (Exception ex)
            {
                // A load failure only shows the message. The form stays open with whatever the
                // combo holds.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ---------------------------------------------------------------
        // Monta filtro SQL
        // ---------------------------------------------------------------

        private string retornaFiltro()
        {
            // Returns extra AND clauses for the simplified query, which aliases orcamento as p. As
            // a side effect it appends one header line per active filter to Filtro, so it must run
            // after Filtro is reset. Example: company 1 selected and seller "012" gives " AND
            // p.empresa_id = 1     AND P.vendedor_id = 12".
            string Filtro1 = "";

            // An empty combo text means no company filter. button6 produces this state.
            if (ctl_empresa_id.Text != "")
            {
                Filtro1 = Filtro1 + " AND p.empresa_id = " + ctl_empresa_id.SelectedValue.ToString();
                Filtro = Filtro + "Empresa : " + ctl_empresa_id.Text + "\n";
            }

            if (ctl_vendedor_id.Text != "")
            {
                Filtro = Filtro + "Vendedor : " + ctl_vendedor_id.Text + " - " + lblVendedor.Text + "\n";
                // Converting to int and back turns "012" into "12". Text that is not a whole
                // number makes Convert.ToInt32 throw, and the exception reaches the catch in
                // btnAuditoria_Click.
                Filtro1 = Filtro1 + "     AND P.vendedor_id = " + Convert.ToInt32(ctl_vendedor_id.Text).ToString();
            }

            if (ctl_cliente_id.Text != "")
            {
                Filtro = Filtro + "Cliente : " + ctl_cliente_id.Text + " - " + lblCliente.Text + "\n";
                Filtro1 = Filtro1 + "     AND P.pessoa_id = " + Convert.ToInt32(ctl_cliente_id.Text).ToString();
            }

            return Filtro1;
        }

        // ---------------------------------------------------------------
        // Load
        // ---------------------------------------------------------------

        private void FrmRelatorioPreVenda_Load(object sender, EventArgs e)
        {
            // Both ends of the period start at the server's current date and time.
            ctl_data_inicial.Text = UTEIS.UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UTEIS.UteisForms.DataServidor().ToString();
            // The designer gives these labels placeholder text. Clearing it matters because an
            // empty label is what ctl_vendedor_id_Leave reads as "not found".
            lblVendedor.Text = "";
            lblCliente.Text = "";
            carregaCombo();
        }

        // ---------------------------------------------------------------
        // Eventos complementares
        // ---------------------------------------------------------------

        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits, comma and backspace (char code 8). Any other key is swallowed by
            // setting Handled.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            // TextChanged has already run the lookup. A non-empty code with an empty name means no
            // seller matched, so the field is cleared, which in turn clears the label through
            // TextChanged.
            if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        // ---------------------------------------------------------------
        // Botão Auditoria / Gerar Relatório
        // ---------------------------------------------------------------

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Both dates are checked before any SQL is built, because FormataDataSql would
                // throw on an invalid text.
                if (!UTEIS.UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!UTEIS.UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Filtro is started fresh on each run with the period line. Without this, header
                // lines from earlier runs would pile up in the report.
                Filtro = "";
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                // ctl_simplificado picks the layout. When it is unchecked, the analytic radio is
                // the one selected.
                if (ctl_simplificado.Checked)
                {
                    // Summary query: one row per quotation joined to its customer name. Both
                    // bounds pass through FormataDataSql and keep their time of day, so BETWEEN
                    // compares full timestamps.
                    string Sql = "SELECT p.orcamento_id , pe.nome_pessoa , p.data_emissao ,       P.subtotal , P.descontos ,    p.total_orcamento , p.status_orcamento  FROM orcamento p (NOLOCK)   INNER JOIN pessoa PE (NOLOCK)  ON PE.pessoa_id = p.pessoa_id   WHERE p.data_emissao  BETWEEN '" + FormataDataSql(ctl_data_inicial.Text) + "' AND '" + FormataDataSql(ctl_data_final.Text) + "'";

                    // Only ctl_fechadas is read. Any other state, meaning "Em Aberto" selected,
                    // filters on status 'A'.
                    if (ctl_fechadas.Checked)
                    {
                        Sql += "     AND p.status_orcamento = 'F' ";
                        Filtro += "Status : Fechada \n";
                    }
                    else
                    {
                        Sql += "     AND p.status_orcamento = 'A' ";
                        Filtro += "Status : Aberta \n";
                    }

                    // Appended after the status clause and before ORDER BY, so every clause stays
                    // inside the WHERE.
                    Sql += retornaFiltro();
                    Sql += " ORDER BY p.data_emissao  ";

                    ArrayList Lista = null;
                    UTEIS.UteisForms.ArquivoLog(ArquivoMensagem, "SQL :" + Sql);
                    Lista = CarregaDados(Sql);

                    // A null list means CarregaDados already showed an error, so no report opens.
                    // An empty list still opens the report.
                    if (Lista != null)
                    {
                        RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, Lista, "rptRelOrcamento.rdlc", "DtsOrcamento", Filtro, "");
                        rel.ShowDialog();
                    }
                }
                else
                {
                    // Item-level query: one row per quotation item with its product and customer.
                    // The constant columns (0, '', 0 AS item, 0.00) fill positions in the row
                    // layout. The line total is (total_item - descontos) + acrescimos, so 100 - 10
                    // + 5 gives 95. The company comes from UteisEmpresa.IdEmpresa, not from the
                    // combo.
                    string SqlP = " SELECT PV.orcamento_id, 0, '', PV.data_emissao , PV.data_cadastro,  PV.total_orcamento,  PV.descontos, PV.acrescimos,     0 AS  item, NI.produto_id, NI.quantidade,  NI.descontos, NI.acrescimos, NI.preco_vendido, p.ean_principal , p.nome_produto ,  PE.nome_pessoa, (NI.total_item - NI.descontos) + NI.acrescimos AS total , NI.total_item ,0.00, 0.00, 0.00     FROM orcamento PV(NOLOCK)    INNER JOIN orcamento_item NI(NOLOCK) ON(NI.orcamento_id = PV.orcamento_id)    INNER JOIN produto p(NOLOCK) ON(p.produto_id = NI.produto_id)    INNER JOIN pessoa PE (NOLOCK) ON (PE.pessoa_id = PV.pessoa_id )    WHERE PV.empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa.ToString() + "   AND PV.data_emissao BETWEEN '" + FormataDataSql(ctl_data_inicial.Text) + "' AND '" + FormataDataSql(ctl_data_final.Text) + "'";

                    // retornaFiltro is not called in this branch. The customer and seller clauses
                    // are rebuilt here against the PV alias and also add their header lines.
                    if (ctl_cliente_id.Text != "")
                    {
                        Filtro = Filtro + "Cliente : " + ctl_cliente_id.Text + " - " + lblCliente.Text + "\n";
                        SqlP = SqlP + "     AND PV.pessoa_id = " + Convert.ToInt32(ctl_cliente_id.Text).ToString();
                    }

                    if (ctl_vendedor_id.Text != "")
                    {
                        Filtro = Filtro + "Vendedor : " + ctl_vendedor_id.Text + " - " + lblVendedor.Text + "\n";
                        SqlP = SqlP + "     AND PV.vendedor_id = " + Convert.ToInt32(ctl_vendedor_id.Text).ToString();
                    }

                    if (ctl_fechadas.Checked)
                    {
                        SqlP += "     AND PV.status_orcamento = 'F' ";
                        Filtro += "Status : Fechada \n";
                    }
                    else
                    {
                        SqlP += "     AND PV.status_orcamento = 'A' ";
                        Filtro += "Status : Aberta \n";
                    }

                    ArrayList Lista = null;
                    // Unlike the simplified branch, this SQL is not written to the log file.
                    Lista = CarregaDadosAnalitico(SqlP);
                    if (Lista != null)
                    {
                        RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, Lista, "rptRelAnaliticoOrcamento.rdlc", "DtsVendaPdvAnalitico", Filtro, "");
                        rel.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static string FormataDataSql(string texto)
        {
            // Parses the text with Convert.ToDateTime under the current culture and writes it as
            // yyyyMMdd HH:mm:ss with the invariant culture, a fixed layout for the SQL literal.
            return Convert.ToDateTime(texto).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the analytic SQL through NfSaidaDAO and copies each RelVendaPdvAnalitico into an
        /// ArrayList for the report data source. The using block disposes the connection even if
        /// enumeration fails. On any exception it shows the message and returns null, which the
        /// caller treats as "no report".
        /// </summary>
        private ArrayList CarregaDadosAnalitico(string Sql)
        {
            try
            {
                DB.ConexaoSql C = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = C.Open())
                {
                    DAO.NfSaidaDAO NfDAO = new DAO.NfSaidaDAO(conn);
                    ArrayList RetornoProd = new ArrayList();
                    foreach (POJOS.RelVendaPdvAnalitico Prod in NfDAO.RelVendasPdvAnalitico(Sql))
                    {
                        RetornoProd.Add(Prod);
                    }
                    C.Close();
                    return RetornoProd;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same flow as CarregaDadosAnalitico, but it reads POJOS.Orcamento rows through
        /// OrcamentoDAO.RelOrcamento for the simplified layout.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                DB.ConexaoSql C = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = C.Open())
                {
                    DAO.OrcamentoDAO PvDAO = new DAO.OrcamentoDAO(conn);
                    ArrayList RetornoProd = new ArrayList();
                    foreach (POJOS.Orcamento Prod in PvDAO.RelOrcamento(Sql))
                    {
                        RetornoProd.Add(Prod);
                    }
                    C.Close();
                    return RetornoProd;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        // ---------------------------------------------------------------
        // Busca de pessoa em tempo real
        // ---------------------------------------------------------------

        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each change opens a connection and queries the person.
            // Empty text skips the lookup and clears the name.
            if (ctl_vendedor_id.Text != "")
                BuscaPessoa(ctl_vendedor_id.Text, "V");
            else
                lblVendedor.Text = "";
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Index -1 leaves the combo text empty, which makes retornaFiltro drop the company
            // clause.
            ctl_empresa_id.SelectedIndex = -1;
        }

        /// <summary>
        /// The customer box has no KeyPress filter. Letters reach BuscaPessoa, where
        /// Convert.ToInt32 throws and the catch shows the message.
        /// </summary>
        private void ctl_cliente_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_cliente_id.Text != "")
                BuscaPessoa(ctl_cliente_id.Text, "C");
            else
                lblCliente.Text = "";
        }

        /// <summary>
        /// Looks up a person by id, restricted to the flag column for the type, and shows the name
        /// in the matching label. A missing person clears the label. Only "V" and "C" update a
        /// label.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            string Tipo1 = "";
            try
            {
                if (Tipo == "V") Tipo1 = "tipo_vendedor";
                if (Tipo == "C") Tipo1 = "tipo_cliente";
                if (Tipo == "FA") Tipo1 = "tipo_fabricante";
                if (Tipo == "FO") Tipo1 = "tipo_fornecedor";

                DB.ConexaoSql C = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conn = C.Open())
                {
                    DAO.PessoaDAO pDAO = new DAO.PessoaDAO(conn);
                    POJOS.Pessoa pessoa = null;
                    // A non-numeric or out-of-range id throws here, and the label keeps its
                    // previous text.
                    pessoa = pDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), Tipo1);
                    if (pessoa != null)
                    {
                        if (Tipo == "V") lblVendedor.Text = pessoa.nome_pessoa;
                        if (Tipo == "C") lblCliente.Text = pessoa.nome_pessoa;
                    }
                    else
                    {
                        if (Tipo == "V") lblVendedor.Text = "";
                        if (Tipo == "C") lblCliente.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_cliente_id_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the same search dialog in client mode.
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaPessoa("C");
            }
        }

        // ---------------------------------------------------------------
        // Dispose & InitializeComponent
        // ---------------------------------------------------------------

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components container when it exists, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the filter controls and wires their events. ctl_fechadas and ctl_simplificado
        /// start checked, so the default run is the simplified report of closed quotations.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRelatorioOrcamento));
            this.lblVendedor = new System.Windows.Forms.Label();
            this.ctl_vendedor_id = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_abertas = new System.Windows.Forms.RadioButton();
            this.ctl_fechadas = new System.Windows.Forms.RadioButton();
            this.button6 = new System.Windows.Forms.Button();
            this.ctl_empresa_id = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ctl_analitico = new System.Windows.Forms.RadioButton();
            this.ctl_simplificado = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.ctl_cliente_id = new System.Windows.Forms.TextBox();
            this.lblCliente = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 284);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // lblVendedor
            // 
            this.lblVendedor.AutoSize = true;
            this.lblVendedor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVendedor.Location = new System.Drawing.Point(124, 82);
            this.lblVendedor.Name = "lblVendedor";
            this.lblVendedor.Size = new System.Drawing.Size(84, 17);
            this.lblVendedor.TabIndex = 1596;
            this.lblVendedor.Text = "lblVendedor";
            // 
            // ctl_vendedor_id
            // 
            this.ctl_vendedor_id.Location = new System.Drawing.Point(64, 81);
            this.ctl_vendedor_id.Name = "ctl_vendedor_id";
            this.ctl_vendedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_vendedor_id.TabIndex = 1594;
            this.ctl_vendedor_id.TextChanged += new System.EventHandler(this.ctl_vendedor_id_TextChanged);
            this.ctl_vendedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_vendedor_id_KeyDown);
            this.ctl_vendedor_id.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctl_vendedor_id_KeyPress);
            this.ctl_vendedor_id.Leave += new System.EventHandler(this.ctl_vendedor_id_Leave);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_abertas);
            this.groupBox3.Controls.Add(this.ctl_fechadas);
            this.groupBox3.Location = new System.Drawing.Point(3, 174);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(538, 45);
            this.groupBox3.TabIndex = 1612;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Status";
            // 
            // ctl_abertas
            // 
            this.ctl_abertas.AutoSize = true;
            this.ctl_abertas.Location = new System.Drawing.Point(262, 19);
            this.ctl_abertas.Name = "ctl_abertas";
            this.ctl_abertas.Size = new System.Drawing.Size(74, 17);
            this.ctl_abertas.TabIndex = 1615;
            this.ctl_abertas.Text = "Em Aberto";
            this.ctl_abertas.UseVisualStyleBackColor = true;
            // 
            // ctl_fechadas
            // 
            this.ctl_fechadas.AutoSize = true;
            this.ctl_fechadas.Checked = true;
            this.ctl_fechadas.Location = new System.Drawing.Point(122, 19);
            this.ctl_fechadas.Name = "ctl_fechadas";
            this.ctl_fechadas.Size = new System.Drawing.Size(72, 17);
            this.ctl_fechadas.TabIndex = 1614;
            this.ctl_fechadas.TabStop = true;
            this.ctl_fechadas.Text = "Fechadas";
            this.ctl_fechadas.UseVisualStyleBackColor = true;
            // 
            // button6
            // 
            this.button6.Image = ((System.Drawing.Image)(resources.GetObject("button6.Image")));
            this.button6.Location = new System.Drawing.Point(508, 145);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(30, 23);
            this.button6.TabIndex = 1617;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // ctl_empresa_id
            // 
            this.ctl_empresa_id.FormattingEnabled = true;
            this.ctl_empresa_id.Location = new System.Drawing.Point(64, 147);
            this.ctl_empresa_id.Name = "ctl_empresa_id";
            this.ctl_empresa_id.Size = new System.Drawing.Size(438, 21);
            this.ctl_empresa_id.TabIndex = 1616;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 1615;
            this.label4.Text = "Empresa";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 83);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1618;
            this.label1.Text = "Vendedor";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_analitico
            // 
            this.ctl_analitico.AutoSize = true;
            this.ctl_analitico.Location = new System.Drawing.Point(246, 234);
            this.ctl_analitico.Name = "ctl_analitico";
            this.ctl_analitico.Size = new System.Drawing.Size(65, 17);
            this.ctl_analitico.TabIndex = 1622;
            this.ctl_analitico.Text = "Analitico";
            this.ctl_analitico.UseVisualStyleBackColor = true;
            // 
            // ctl_simplificado
            // 
            this.ctl_simplificado.AutoSize = true;
            this.ctl_simplificado.Checked = true;
            this.ctl_simplificado.Location = new System.Drawing.Point(143, 234);
            this.ctl_simplificado.Name = "ctl_simplificado";
            this.ctl_simplificado.Size = new System.Drawing.Size(81, 17);
            this.ctl_simplificado.TabIndex = 1621;
            this.ctl_simplificado.TabStop = true;
            this.ctl_simplificado.Text = "Simplificado";
            this.ctl_simplificado.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 1625;
            this.label5.Text = "Cliente";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctl_cliente_id
            // 
            this.ctl_cliente_id.Location = new System.Drawing.Point(65, 113);
            this.ctl_cliente_id.Name = "ctl_cliente_id";
            this.ctl_cliente_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_cliente_id.TabIndex = 1626;
            this.ctl_cliente_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_cliente_id_KeyDown);
            this.ctl_cliente_id.TextChanged += new System.EventHandler(this.ctl_cliente_id_TextChanged);
            // 
            // lblCliente
            // 
            this.lblCliente.AutoSize = true;
            this.lblCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCliente.Location = new System.Drawing.Point(122, 118);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(65, 17);
            this.lblCliente.TabIndex = 1627;
            this.lblCliente.Text = "lblCliente";
            // 
            // FrmRelatorioOrcamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 340);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.ctl_cliente_id);
            this.Controls.Add(this.lblCliente);
            this.Controls.Add(this.ctl_analitico);
            this.Controls.Add(this.ctl_simplificado);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVendedor);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.ctl_empresa_id);
            this.Controls.Add(this.ctl_vendedor_id);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox3);
            this.Name = "FrmRelatorioOrcamento";
            this.Text = "Orçamentos";
            this.Load += new System.EventHandler(this.FrmRelatorioPreVenda_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.ctl_vendedor_id, 0);
            this.Controls.SetChildIndex(this.ctl_empresa_id, 0);
            this.Controls.SetChildIndex(this.button6, 0);
            this.Controls.SetChildIndex(this.lblVendedor, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ctl_simplificado, 0);
            this.Controls.SetChildIndex(this.ctl_analitico, 0);
            this.Controls.SetChildIndex(this.lblCliente, 0);
            this.Controls.SetChildIndex(this.ctl_cliente_id, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // ---------------------------------------------------------------
        // Controles
        // ---------------------------------------------------------------

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the name found for the typed seller code. Empty text means "not found" to the
        /// Leave handler.
        /// </summary>
        private System.Windows.Forms.Label lblVendedor;
        private System.Windows.Forms.TextBox ctl_vendedor_id;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button button6;
        /// <summary>
        /// Read only by the simplified branch, through retornaFiltro.
        /// </summary>
        private System.Windows.Forms.ComboBox ctl_empresa_id;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_abertas;
        /// <summary>
        /// The only status radio the code reads. Checked means 'F', unchecked means 'A'.
        /// </summary>
        private System.Windows.Forms.RadioButton ctl_fechadas;
        private System.Windows.Forms.RadioButton ctl_analitico;
        /// <summary>
        /// Chooses between the summary report and the item-level analytic report.
        /// </summary>
        private System.Windows.Forms.RadioButton ctl_simplificado;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox ctl_cliente_id;
        /// <summary>
        /// Holds the name found for the typed customer code and feeds the customer line of the
        /// report header.
        /// </summary>
        private System.Windows.Forms.Label lblCliente;
    }
}
