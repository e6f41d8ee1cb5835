/*
 * Builds a yearly sales report grouped by product group, section, client or seller. When the user
 * clicks Visualizar, btnVisualizar_Click picks a SQL Server PIVOT query from the checked radio
 * button and fills in the company id and the typed year. CarregaDados runs the query through
 * NfSaidaDAO.RelVendaAnual and adds a yearly total and a monthly average to each row. The filled
 * list then goes to a modal RelPadrao report window. The query text is kept in the form between
 * building and loading it, so the same radio button must decide both steps.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    public class FrmVendaAnual : Form
    {
        /// <summary>
        /// Designer container; the Dispose override releases it together with the form.
        /// </summary>
        private IContainer components;
        private GroupBox gbFiltro;
        /// <summary>
        /// The seven radio buttons share gbFiltro, so checking one clears the others and at most
        /// one report branch runs per click.
        /// </summary>
        private RadioButton ctl_grupos;
        private RadioButton ctl_cidades;
        private RadioButton ctl_rotas;
        private RadioButton ctl_vendedores;
        private RadioButton ctl_clientes;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox ctl_registros;
        private Label label1;
        /// <summary>
        /// Fornecedor, Cidades and Rotas start hidden (Visible = false) in InitializeComponent, so
        /// the user can pick only Grupos, Seção, Clientes or Vendedores.
        /// </summary>
        private RadioButton ctl_fornecedor;
        private RadioButton ctl_secao;
        private TextBox ctl_ano;
        private GroupBox groupBox2;
        public Panel panel1;
        public Button btnVisualizar;
        public Button btnSair;

        /// <summary>
        /// Caption text handed to the report as its filter line; btnVisualizar_Click rebuilds it on
        /// every click.
        /// </summary>
        string Filtro = "";
        public FrmVendaAnual()
        {
            InitializeComponent();
            // The default year comes from the server's date through UteisForms.DataServidor, not
            // from the local clock.
            ctl_ano.Text = UteisForms.DataServidor().Year.ToString();
        }

        private void FrmCurvaABC_Load(object sender, EventArgs e)
        {

        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            
        }

       
        /// <summary>
        /// Returns the rows for one report, or null if anything fails. A new connection is opened
        /// per call and the using block closes it even when the DAO throws.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql cs = new ConexaoSql();
                using (SqlConnection conn = cs.Open())
                {
                    var dao = new NfSaidaDAO(conn);
                    ArrayList aItens = new ArrayList();
                    foreach (var i in dao.RelVendaAnual(Sql))
                    {
                        // Yearly total is the plain sum of the twelve month fields filled from the
                        // pivot's month columns.
                        var tota =   (i.mes01 + i.mes02 + i.mes03 + i.mes04 + i.mes05 + i.mes06 + i.mes07 +
                                      i.mes08 + i.mes09 + i.mes10 + i.mes11 + i.mes12);
                        // The average always divides by 12, whatever the number of months with
                        // sales: Jan 1200 plus Feb 600 and nothing else gives total 1800 and media
                        // 150.
                        var medi =  tota / 12;
                        i.total = tota;
                        i.media = medi;
                        aItens.Add(i);
                    }
                    return aItens;

                }
            }
            catch (Exception Ex)
            {
                // Errors are only shown to the user. The null return tells callers to skip the
                // report.
                MessageBox.Show(Ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Enter moves focus to the next control in tab order, and Shift+Enter moves it back.
        /// Escape disposes the form, which closes it.
        /// </summary>
        private void FrmCurvaABC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works in two passes. The first pass builds Sql from the checked grouping, and the second
        /// calls CarregaDados with it and opens the matching report. Any exception from either pass
        /// appears in one error box.
        /// </summary>
        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            string Sql = "";
            try
            {
                int ano;
                // The parse result is ignored. An empty or unparsable year leaves ano at 0, the
                // YEAR filter then matches no invoice, and no report opens.
                int.TryParse(ctl_ano.Text, out ano);

                // Groups by product group. The inner query joins items to invoice, product and
                // group and sums each month's line values per group. PIVOT turns months 1 to 12
                // into columns, and ISNULL shows months without sales as 0. Unlike the other three
                // branches, this one applies no CFOP exclusion.
                if (ctl_grupos.Checked)
                {
                      Sql = string.Format(" SELECT \r\n" +
                    " grupo_id,            \r\n" +
                    " nome_grupo,\t\t\t\t\t\t\t\t \r\n" +
                    " ISNULL([1], 0) AS Janeiro,\r\n" +
                    " ISNULL([2], 0) AS Fevereiro,\r\n" +
                    " ISNULL([3], 0) AS Março,\r\n" +
                    " ISNULL([4], 0) AS Abril,\r\n" +
                    " ISNULL([5], 0) AS Maio,\r\n" +
                    " ISNULL([6], 0) AS Junho,\r\n" +
                    "ISNULL([7], 0) AS Julho,\r\n" +
                    "ISNULL([8], 0) AS Agosto,\r\n" +
                    "ISNULL([9], 0) AS Setembro,\r\n" +
                    "ISNULL([10], 0) AS Outubro,\r\n" +
                    "ISNULL([11], 0) AS Novembro,\r\n" +
                    "ISNULL([12], 0) AS Dezembro\r\n" +
                    "FROM(\r\n" +
                    "SELECT\r\n" +
                    "   P.grupo_id,\r\n" +
                    "   G.nome_grupo,\r\n" +
                    "    MONTH(S.data_saida) AS Mes,\r\n" +
                    "    SUM(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda\r\n" +
                    "FROM\r\n" +
                    "\r\n" +
                    "       nf_saida_itens(NOLOCK) I\r\n" +
                    "\r\n" +
                    "        INNER JOIN nf_saida(nolock) S ON s.nf_saida_id = I.nf_saida_id\r\n" +
                    "        INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id\r\n" +
                    "\r\n" +
                    "        INNER JOIN GRUPO(NOLOCK) G ON G.grupo_id = p.grupo_id\r\n" +
                    "        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)\r\n" +
                    " WHERE S.natureza_operacao_id = 13 AND S.empresa_id = {0} \r\n" +
                    "    AND S.status_nf_saida = 'F'\r\n" +
                    "    AND  S.status_sefaz NOT IN(3, 101)\r\n" +
                    "    AND N.tipo = 'S'\r\n" +
                    "    AND YEAR(data_saida) = {1}\r\n" +
                    "\r\n" +
                    "GROUP BY\r\n" +
                    "\r\n" +
                    "    P.grupo_id, G.nome_grupo, MONTH(S.data_saida)\r\n" +
                    ") AS SourceTable\r\n" +
                    "PIVOT(\r\n" +
                    "    sum(tVenda)\r\n" +
                    "    FOR Mes IN([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11], [12])\r\n" +
                    ") AS PivotTable\r\n" +
                    "ORDER BY nome_grupo", UteisEmpresa.IdEmpresa, ano);
                }
                // Same shape as the group query, but keyed by the product's section, with item
                // CFOPs 5929, 6929, 5922 and 6922 left out.
                if (ctl_secao.Checked)
                {
                    Sql = string.Format(" SELECT \r\n" +
                        " secao_id,            \r\n" +
                        " nome_secao,\t\t\t\t\t\t\t\t \r\n" +
                        " ISNULL([1], 0) AS Janeiro,\r\n" +
                        " ISNULL([2], 0) AS Fevereiro,\r\n" +
                        " ISNULL([3], 0) AS Março,\r\n" +
                        " ISNULL([4], 0) AS Abril,\r\n" +
                        " ISNULL([5], 0) AS Maio,\r\n" +
                        " ISNULL([6], 0) AS Junho,\r\n" +
                        "ISNULL([7], 0) AS Julho,\r\n" +
                        "ISNULL([8], 0) AS Agosto,\r\n" +
                        "ISNULL([9], 0) AS Setembro,\r\n" +
                        "ISNULL([10], 0) AS Outubro,\r\n" +
                        "ISNULL([11], 0) AS Novembro,\r\n" +
                        "ISNULL([12], 0) AS Dezembro\r\n" +
                        "FROM(\r\n" +
                        "SELECT\r\n" +
                        "   P.secao_id,\r\n" +
                        "   G.nome_secao,\r\n" +
                        "    MONTH(S.data_saida) AS Mes,\r\n" +
                        "    SUM(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda\r\n" +
                        "FROM\r\n" +
                        "       nf_saida_itens(NOLOCK) I\r\n" +
                        "        INNER JOIN nf_saida(nolock) S ON s.nf_saida_id = I.nf_saida_id\r\n" +
                        "        INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id\r\n" +
                        "        INNER JOIN SECAO(NOLOCK) G ON G.secao_id = p.secao_id\r\n" +
                        "        INNER JOIN natureza_operacao N(NOLOCK) ON(N.natureza_operacao_id = S.natureza_operacao_id)\r\n" +
                        " WHERE S.natureza_operacao_id = 13 AND S.empresa_id = {0} \r\n" +
                        "    AND S.status_nf_saida = 'F'\r\n" +
                        "    AND  S.status_sefaz NOT IN(3, 101)\r\n" +
                        "    AND I.CFOP NOT IN('5929', '6929', '5922', '6922')\r\n" +
                        "    AND N.tipo = 'S'\r\n" +
                        "    AND YEAR(data_saida) = {1}\r\n" +
                        "\r\n" +
                        "GROUP BY\r\n" +
                        "\r\n" +
                        "    P.secao_id, G.nome_secao, MONTH(S.data_saida)\r\n" +
                        ") AS SourceTable\r\n" +
                        "PIVOT(\r\n" +
                        "    sum(tVenda)\r\n" +
                        "    FOR Mes IN([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11], [12])\r\n" +
                        ") AS PivotTable\r\n" +
                        "ORDER BY nome_secao", UteisEmpresa.IdEmpresa, ano);
                }
                // Groups by the invoice's client, with invoice name joined from pessoa. The inner
                // query is not grouped. PIVOT groups by every column it does not pivot (pessoa_id
                // and nome_pessoa), and its SUM adds up the lines. Any extra column selected in
                // the inner query would split each client into several rows.
                if (ctl_clientes.Checked)
                {
                    // Where a piece ends without \r\n, the next piece's leading spaces keep the
                    // SQL tokens apart. Removing those spaces would glue two keywords together.
                    Sql = string.Format("  SELECT \r\n" +
                    " pessoa_id,            \r\n" +
                    " nome_pessoa,\r\n" +
                    " ISNULL([1], 0) AS Janeiro,\r\n" +
                    " ISNULL([2], 0) AS Fevereiro,\r\n" +
                    " ISNULL([3], 0) AS Março,\r\n" +
                    " ISNULL([4], 0) AS Abril,\r\n" +
                    " ISNULL([5], 0) AS Maio,\r\n" +
                    " ISNULL([6], 0) AS Junho,\r\n" +
                    "ISNULL([7], 0) AS Julho,\r\n" +
                    "ISNULL([8], 0) AS Agosto,\r\n" +
                    "ISNULL([9], 0) AS Setembro,\r\n" +
                    "ISNULL([10], 0) AS Outubro,\r\n" +
                    "ISNULL([11], 0) AS Novembro,\r\n" +
                    "ISNULL([12], 0) AS Dezembro\r\n" +
                    "FROM (\r\n" +
                    "SELECT \r\n" +
                    "   S.pessoa_id,\r\n" +
                    "   P.nome_pessoa,\r\n" +
                    "    MONTH(S.data_saida) AS Mes,\r\n" +
                    "    round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2) as tVenda\r\n" +
                    "FROM\r\n" +
                    "    nf_saida_itens(NOLOCK) I\r\n" +
                    "        INNER JOIN nf_saida(nolock) S ON s.nf_saida_id = I.nf_saida_id" +
                    "        INNER JOIN pessoa (NOLOCK) p ON s.pessoa_id = p.pessoa_id \r\n" +
                    "        INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) \r\n" +
                    " WHERE S.natureza_operacao_id = 13 AND  S.empresa_id = {0} \r\n" +
                    "    AND S.status_nf_saida = 'F' \r\n" +
                    "    AND  S.status_sefaz NOT IN (3,101)  \r\n" +
                    "    AND I.CFOP NOT IN('5929', '6929', '5922', '6922')\r\n" +
                    "    AND N.tipo = 'S'                                  \r\n" +
                    "    AND YEAR(data_saida) = {1}\r\n" +
                    ") AS SourceTable\r\n" +
                    "PIVOT (\r\n" +
                    "    SUM(tVenda)\r\n" +
                    "    FOR Mes IN ([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11], [12])\r\n" +
                    ") AS PivotTable\r\n" +
                    "ORDER BY nome_pessoa", UteisEmpresa.IdEmpresa, ano);
                }
                // Same as the client query, but invoice pessoa is joined through vendedor_id, so
                // rows are per seller and named after the seller's pessoa record.
                if (ctl_vendedores.Checked)
                {
                    // Every branch uses the same invoice filter: natureza_operacao_id 13, the
                    // current company, status_nf_saida 'F', status_sefaz not 3 or 101, natureza
                    // tipo 'S' and the chosen year. Each item line is worth round(quantity × price
                    // − discount + expenses, 2).
                    Sql = string.Format("  SELECT \r\n" +
                    " vendedor_id,            \r\n" +
                    " nome_pessoa,\r\n" +
                    " ISNULL([1], 0) AS Janeiro,\r\n" +
                    " ISNULL([2], 0) AS Fevereiro,\r\n" +
                    " ISNULL([3], 0) AS Março,\r\n" +
                    " ISNULL([4], 0) AS Abril,\r\n" +
                    " ISNULL([5], 0) AS Maio,\r\n" +
                    " ISNULL([6], 0) AS Junho,\r\n" +
                    "ISNULL([7], 0) AS Julho,\r\n" +
                    "ISNULL([8], 0) AS Agosto,\r\n" +
                    "ISNULL([9], 0) AS Setembro,\r\n" +
                    "ISNULL([10], 0) AS Outubro,\r\n" +
                    "ISNULL([11], 0) AS Novembro,\r\n" +
                    "ISNULL([12], 0) AS Dezembro\r\n" +
                    "FROM (\r\n" +
                    "SELECT \r\n" +
                    "   S.vendedor_id,\r\n" +
                    "   P.nome_pessoa,\r\n" +
                    "    MONTH(S.data_saida) AS Mes,\r\n" +
                    "     round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2) as tVenda\r\n" +
                    "FROM \r\n" +
                    "    nf_saida_itens(NOLOCK) I" +
                    "        INNER JOIN nf_saida(nolock) S ON s.nf_saida_id = I.nf_saida_id" +
                    "        INNER JOIN pessoa (NOLOCK) p ON s.vendedor_id = p.pessoa_id \r\n" +
                    "        INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id) \r\n" +
                    " WHERE S.natureza_operacao_id = 13 AND  S.empresa_id = {0} \r\n" +
                    "    AND S.status_nf_saida = 'F' \r\n" +
                    "    AND  S.status_sefaz NOT IN (3,101)  \r\n" +
                    "    AND I.CFOP NOT IN('5929', '6929', '5922', '6922')\r\n" +
                    "    AND N.tipo = 'S'                                  \r\n" +
                    "    AND YEAR(data_saida) = {1}\r\n" +
                    ") AS SourceTable\r\n" +
                    "PIVOT (\r\n" +
                    "    SUM(tVenda)\r\n" +
                    "    FOR Mes IN ([1], [2], [3], [4], [5], [6], [7], [8], [9], [10], [11], [12])\r\n" +
                    ") AS PivotTable\r\n" +
                    "ORDER BY nome_pessoa", UteisEmpresa.IdEmpresa, ano);
                }


                // Built after the query so the caption shows the year text exactly as typed, even
                // when it failed to parse.
                Filtro = "Ano : " + ctl_ano.Text + "\n";

                ArrayList aDados = null;
                
                // Each branch loads data only when its radio button is checked and opens the
                // report only when at least one row came back, so an empty year or a load failure
                // shows no report window.
                if (ctl_grupos.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        // The four visible groupings share rptVendasAnual.rdlc and dataset
                        // DtsVendasProduto and differ only in the title. The rows must carry the
                        // fields that this report reads.
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptVendasAnual.rdlc", "DtsVendasProduto", Filtro, "Venda Anual - Grupos");
                        frm.ShowDialog();
                    }
                }
                if (ctl_secao.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptVendasAnual.rdlc", "DtsVendasProduto", Filtro, "Venda Anual - Seção");
                        frm.ShowDialog();
                    }
                }

                // Fornecedor, Rotas and Cidades have no query branch above, so Sql stays empty
                // when they are checked. They point to curva ABC report files and dataset
                // DtsCurvaABC.
                if (ctl_fornecedor.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptCurvaABCFornecedor.rdlc", "DtsCurvaABC", Filtro, "Curva ABC de Fornecedor - Vendas");
                        frm.ShowDialog();
                    }
                }
                if (ctl_clientes.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptVendasAnual.rdlc", "DtsVendasProduto", Filtro, "Venda Anual - Clientes");
                        // ShowDialog blocks until the report window closes, so this form stays
                        // open behind it.
                        frm.ShowDialog();
                    }
                }
                if (ctl_vendedores.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptVendasAnual.rdlc", "DtsVendasProduto", Filtro, "Venda Anual - Vendedores");
                        frm.ShowDialog();
                    }
                }
                if (ctl_rotas.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptCurvaABCRota.rdlc", "DtsCurvaABC", Filtro, "");
                        frm.ShowDialog();
                    }
                }
                if (ctl_cidades.Checked)
                {
                    aDados = CarregaDados(Sql);
                    if (aDados != null && aDados.Count > 0)
                    {
                        RELATORIOS.RelPadrao frm = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, aDados,
                            "rptCurvaABCCidade.rdlc", "DtsCurvaABC", Filtro, "");
                        frm.ShowDialog();
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            // Disposing the form closes it. The same happens on Escape in FrmCurvaABC_KeyDown.
            this.Dispose();
        }

        /// <summary>
        /// Only typed characters are filtered: digits and backspace pass, and every other key press
        /// is marked handled so it never reaches the text box.
        /// </summary>
        private void ctl_ano_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Releases designer components first, then lets Form free its own handle and child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Grupos starts checked, so a click without any choice runs the group
        /// query. The Filtrar os box holding ctl_registros (default 50) starts hidden. Load,
        /// KeyDown, the year box's KeyPress and both button clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmVendaAnual));
            this.gbFiltro = new GroupBox();
            this.ctl_secao = new RadioButton();
            this.ctl_fornecedor = new RadioButton();
            this.ctl_grupos = new RadioButton();
            this.ctl_cidades = new RadioButton();
            this.ctl_rotas = new RadioButton();
            this.ctl_vendedores = new RadioButton();
            this.ctl_clientes = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.ctl_registros = new TextBox();
            this.label1 = new Label();
            this.ctl_ano = new TextBox();
            this.groupBox2 = new GroupBox();
            this.panel1 = new Panel();
            this.btnVisualizar = new Button();
            this.btnSair = new Button();
            this.gbFiltro.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.ctl_secao);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor);
            this.gbFiltro.Controls.Add(this.ctl_grupos);
            this.gbFiltro.Controls.Add(this.ctl_cidades);
            this.gbFiltro.Controls.Add(this.ctl_rotas);
            this.gbFiltro.Controls.Add(this.ctl_vendedores);
            this.gbFiltro.Controls.Add(this.ctl_clientes);
            this.gbFiltro.Location = new Point(16, 54);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new Size(260, 131);
            this.gbFiltro.TabIndex = 147;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // ctl_secao
            // 
            this.ctl_secao.AutoSize = true;
            this.ctl_secao.Location = new Point(23, 88);
            this.ctl_secao.Name = "ctl_secao";
            this.ctl_secao.Size = new Size(56, 17);
            this.ctl_secao.TabIndex = 10;
            this.ctl_secao.Text = "Seção";
            this.ctl_secao.UseVisualStyleBackColor = true;
            // 
            // ctl_fornecedor
            // 
            this.ctl_fornecedor.AutoSize = true;
            this.ctl_fornecedor.Location = new Point(175, 42);
            this.ctl_fornecedor.Name = "ctl_fornecedor";
            this.ctl_fornecedor.Size = new Size(79, 17);
            this.ctl_fornecedor.TabIndex = 9;
            this.ctl_fornecedor.Text = "Fornecedor";
            this.ctl_fornecedor.UseVisualStyleBackColor = true;
            this.ctl_fornecedor.Visible = false;
            // 
            // ctl_grupos
            // 
            this.ctl_grupos.AutoSize = true;
            this.ctl_grupos.Checked = true;
            this.ctl_grupos.Location = new Point(23, 19);
            this.ctl_grupos.Name = "ctl_grupos";
            this.ctl_grupos.Size = new Size(59, 17);
            this.ctl_grupos.TabIndex = 6;
            this.ctl_grupos.TabStop = true;
            this.ctl_grupos.Text = "Grupos";
            this.ctl_grupos.UseVisualStyleBackColor = true;
            // 
            // ctl_cidades
            // 
            this.ctl_cidades.AutoSize = true;
            this.ctl_cidades.Location = new Point(169, 65);
            this.ctl_cidades.Name = "ctl_cidades";
            this.ctl_cidades.Size = new Size(63, 17);
            this.ctl_cidades.TabIndex = 5;
            this.ctl_cidades.Text = "Cidades";
            this.ctl_cidades.UseVisualStyleBackColor = true;
            this.ctl_cidades.Visible = false;
            // 
            // ctl_rotas
            // 
            this.ctl_rotas.AutoSize = true;
            this.ctl_rotas.Location = new Point(169, 88);
            this.ctl_rotas.Name = "ctl_rotas";
            this.ctl_rotas.Size = new Size(53, 17);
            this.ctl_rotas.TabIndex = 4;
            this.ctl_rotas.Text = "Rotas";
            this.ctl_rotas.UseVisualStyleBackColor = true;
            this.ctl_rotas.Visible = false;
            // 
            // ctl_vendedores
            // 
            this.ctl_vendedores.AutoSize = true;
            this.ctl_vendedores.Location = new Point(23, 65);
            this.ctl_vendedores.Name = "ctl_vendedores";
            this.ctl_vendedores.Size = new Size(82, 17);
            this.ctl_vendedores.TabIndex = 3;
            this.ctl_vendedores.Text = "Vendedores";
            this.ctl_vendedores.UseVisualStyleBackColor = true;
            // 
            // ctl_clientes
            // 
            this.ctl_clientes.AutoSize = true;
            this.ctl_clientes.Location = new Point(24, 42);
            this.ctl_clientes.Name = "ctl_clientes";
            this.ctl_clientes.Size = new Size(62, 17);
            this.ctl_clientes.TabIndex = 2;
            this.ctl_clientes.Text = "Clientes";
            this.ctl_clientes.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ctl_registros);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(215, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(288, 37);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtrar os";
            this.groupBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(207, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(51, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Registros";
            // 
            // ctl_registros
            // 
            this.ctl_registros.Location = new Point(161, 12);
            this.ctl_registros.Name = "ctl_registros";
            this.ctl_registros.Size = new Size(30, 20);
            this.ctl_registros.TabIndex = 0;
            this.ctl_registros.Text = "50";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mostrar somente os Primeiros :";
            // 
            // ctl_ano
            // 
            this.ctl_ano.Location = new Point(32, 12);
            this.ctl_ano.Name = "ctl_ano";
            this.ctl_ano.Size = new Size(48, 20);
            this.ctl_ano.TabIndex = 0;
            this.ctl_ano.KeyPress += new KeyPressEventHandler(this.ctl_ano_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ctl_ano);
            this.groupBox2.Location = new Point(16, 7);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(86, 41);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Ano";
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.panel1.Controls.Add(this.btnVisualizar);
            this.panel1.Controls.Add(this.btnSair);
            this.panel1.Location = new Point(10, 197);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(493, 53);
            this.panel1.TabIndex = 148;
            // 
            // btnVisualizar
            // 
            this.btnVisualizar.Anchor = AnchorStyles.Left;
            this.btnVisualizar.Image = (Image)resources.GetObject("btnVisualizar.Image");
            this.btnVisualizar.ImageAlign = ContentAlignment.BottomLeft;
            this.btnVisualizar.Location = new Point(3, 9);
            this.btnVisualizar.Name = "btnVisualizar";
            this.btnVisualizar.Size = new Size(93, 39);
            this.btnVisualizar.TabIndex = 15;
            this.btnVisualizar.Text = "&Visualizar";
            this.btnVisualizar.TextAlign = ContentAlignment.MiddleRight;
            this.btnVisualizar.UseVisualStyleBackColor = true;
            this.btnVisualizar.Click += new EventHandler(this.btnVisualizar_Click);
            // 
            // btnSair
            // 
            this.btnSair.Anchor = AnchorStyles.Left;
            this.btnSair.Image = (Image)resources.GetObject("btnSair.Image");
            this.btnSair.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSair.Location = new Point(393, 9);
            this.btnSair.Name = "btnSair";
            this.btnSair.Size = new Size(93, 39);
            this.btnSair.TabIndex = 13;
            this.btnSair.Text = "Sai&r";
            this.btnSair.TextAlign = ContentAlignment.MiddleRight;
            this.btnSair.UseVisualStyleBackColor = true;
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            // 
            // FrmVendaAnual
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(515, 262);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmVendaAnual";
            this.Text = "Vendas - Anual";
            this.Load += new EventHandler(this.FrmCurvaABC_Load);
            this.KeyDown += new KeyEventHandler(this.FrmCurvaABC_KeyDown);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
