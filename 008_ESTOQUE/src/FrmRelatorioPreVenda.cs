/*
 * Builds and shows pre-sale reports for a date range, status and optional seller and company.
 * Seller codes come in by typing or by an F2 search dialog, and each text change looks up the
 * seller's name. btnAuditoria_Click checks the dates and picks one of two queries: with a seller
 * code, it uses the per-seller query and the rptRelPreVenda layout; without one, it uses a query
 * joined to the seller's name and the rptRelPreVendaVendedores layout. The shared Filtro field
 * collects the readable filter text that is passed to the report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;
using System.Data.SqlClient;
using System.Runtime.Remoting;

namespace ESTOQUE
{
    public partial class FrmRelatorioPreVenda : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Filter text printed on the report; reset at each report run, then appended to by
        /// btnAuditoria_Click and retornaFiltro.
        /// </summary>
        String Filtro = "";
        /// <summary>
        /// Log file in the application folder; only the per-seller branch writes its SQL here.
        /// </summary>
        readonly String ArquivoMensagem = Application.StartupPath + @"\LogRelatorios.txt";

        public FrmRelatorioPreVenda()
        {
            InitializeComponent();
        }

        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                // The F2 dialog writes its result into the text box, which fires TextChanged and
                // fills the seller name label.
                carregaPesquisaVendedor();
            }
        }
        private void carregaCombo()
        {
            try
            {
                // The helper returns the combo it filled, so the result is assigned back to the
                // field.
                ctl_empresa_id = UteisForms.carregaCombo("SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ", ctl_empresa_id, "empresa_id", "razao_social");
                // Preselects the current company, so by default the per-seller report is limited
                // to it.
                ctl_empresa_id.SelectedValue = UteisEmpresa.IdEmpresa;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns an extra WHERE condition for the per-seller query and, as a side effect, appends
        /// the company to Filtro; only the per-seller branch calls it.
        /// </summary>
        private string retornaFiltro()
        {
            String sql = "";

            // The condition is added only while the combo shows text; button6 clears the selection
            // to drop it.
            if (ctl_empresa_id.Text != "")
            {
                sql += " AND p.empresa_id = " + ctl_empresa_id.SelectedValue.ToString();
                Filtro += "Empresa : " + ctl_empresa_id.Text + "\n";   
            }
            return sql;
        }
        private void carregaPesquisaVendedor()
        {
            Hashtable colunaPesquisa = new Hashtable();
            // Maps each grid header to the database column it shows.
            colunaPesquisa.Add("Código", "pessoa_id");
            colunaPesquisa.Add("Nome", "nome_pessoa");
            colunaPesquisa.Add("Razão Social", "razao_social");
            FormataColunaDataGrid Coluna = null;
            List<FormataColunaDataGrid> listacoluna = new List<FormataColunaDataGrid>();
            Coluna = new FormataColunaDataGrid();
            Coluna.NomeColuna = "Código";
            Coluna.TamanhoColuna = "90";
            Coluna.FormatoColuna = "";
            Coluna.InvisivelColuna = "";
            Coluna.TravarColuna = "";
            Coluna.AlinharColuna = "X";
            listacoluna.Add(Coluna);
            Coluna = new FormataColunaDataGrid();
            Coluna.NomeColuna = "Nome";
            Coluna.TamanhoColuna = "130";
            Coluna.FormatoColuna = "";
            Coluna.InvisivelColuna = "";
            Coluna.TravarColuna = "";
            Coluna.AlinharColuna = "";
            listacoluna.Add(Coluna);
            Coluna = new FormataColunaDataGrid();
            Coluna.NomeColuna = "Razão Social";
            Coluna.TamanhoColuna = "400";
            Coluna.FormatoColuna = "";
            Coluna.InvisivelColuna = "";
            Coluna.TravarColuna = "";
            Coluna.AlinharColuna = "";
            listacoluna.Add(Coluna);
            // The search lists only people flagged as sellers.
            string Sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S' ";
            var F1 = new FORMSPADRAO.FrmPesquisaPadrao("FrmRelatorioPreVenda", "detalhe", colunaPesquisa, ctl_vendedor_id.Text, "Nome", "pessoa", listacoluna, Sql, "Nome", "nome_pessoa", 0, "R", "", true);
            F1.ShowDialog();
            // The chosen code is read from shared configuration after the modal dialog closes.
            ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_vendedor_id.Focus();
        }

        private void FrmRelatorioPreVenda_Load(object sender, EventArgs e)
        {
            // Both ends of the range start at the server's current date and time, not the local
            // clock.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            // Starts empty so the Leave check treats the code as not yet found until a lookup
            // succeeds.
            lblVendedor.Text = "";
            carregaCombo();
        }

        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keeps digits, comma and backspace (character 8); every other typed key is discarded.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            return;
        }

        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            // Relies on TextChanged having already run BuscaVendedor: a non-empty code with an
            // empty name means the lookup found no seller, so the code is cleared.
            if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();
            }
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Resets Filtro so text from a previous run is not carried into this report.
                Filtro = "";
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                // The left join keeps pre-sales with no invoice row; valor_nf is reported as 0
                // when the invoice status is 'A'.
                string Sql = "SELECT p.pre_venda_id , p.nome_cliente , p.data_emissao ,       " +
                             "       P.subtotal , P.descontos ,    p.total_pre_venda ,  P.nf_saida_id,  CASE NS.status_nf_saida WHEN 'A' THEN 0 ELSE NS.valor_nf END as valor_nf , NS.status_nf_saida  "+ 
                             "  FROM pre_venda p (NOLOCK)   LEFT JOIN nf_saida NS (NOLOCK)  ON NS.pre_venda_id = p.pre_venda_id" + 
                             "  WHERE p.data_emissao  BETWEEN '" + FormataDataSql(ctl_data_inicial.Text) + "' AND '" + FormataDataSql(ctl_data_final.Text) + "'";
                

                // The two radio buttons share a group, so exactly one of them is checked: closed
                // maps to 'F', open to 'A'.
                if (ctl_fechadas.Checked)
                {
                    Sql += "     AND p.status_pre_venda = 'F' ";
                    Filtro += "Status : Fechada \n";
                }
                else
                {
                    Sql += "     AND p.status_pre_venda = 'A' ";
                    Filtro += "Status : Aberta \n";
                }

                if (ctl_vendedor_id.Text != "")
                {
                    Filtro += "Vendedor : " + ctl_vendedor_id.Text + " - " + lblVendedor.Text + "\n";
                    // Parsing to an integer and back means only a whole number reaches the SQL;
                    // any other text throws and is reported by the catch below.
                    Sql += "     AND P.vendedor_id = " + Convert.ToInt32(ctl_vendedor_id.Text).ToString();
                    // Checking "pending invoice" keeps only pre-sales with nf_saida_id 0. For
                    // closed pre-sales, leaving it unchecked excludes the two listed status_sefaz
                    // values. Because this tests the left-joined column, a row with no invoice has
                    // NULL there, the NOT IN test is unknown, and the row is dropped.
                    if (ctl_sem_nota.Checked)
                    {
                        Sql += " AND P.nf_saida_id = 0 ";
                    }
                    else
                    {
                        if (ctl_fechadas.Checked)
                        {
                            Sql += " AND NS.status_sefaz not in (3,101) ";
                        }
                    }
                    Sql += retornaFiltro();
                    Sql += " ORDER BY p.data_emissao  ";

                    System.Collections.ArrayList Lista = null;

                    UteisForms.ArquivoLog(ArquivoMensagem, "SQL :" + Sql);
                    Lista = CarregaDados(Sql);
                    // A null list means loading failed and a message was already shown; an empty
                    // list still opens the report.
                    if (Lista != null)
                    {
                        var ExibeRelatorioView = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Lista, "rptRelPreVenda.rdlc", "DtsPreVenda", Filtro, "");
                        ExibeRelatorioView.ShowDialog();
                    }
                }

                else
                {
                    // Without a seller code, the company comes from UteisEmpresa.IdEmpresa and the
                    // combo is not read. The inner join to pessoa drops pre-sales whose
                    // vendedor_id has no person row.
                    string SqlVendedor = "SELECT   V.nome_pessoa , p.pre_venda_id  , p.data_emissao ,      " +
                                         "      P.subtotal, P.descontos,   p.total_pre_venda, p.nf_saida_id ,  p.nome_cliente  " +
                                         "   FROM pre_venda p(NOLOCK)   INNER JOIN pessoa V (NOLOCK)ON(V.pessoa_id = P.vendedor_id) " +
                                         "   LEFT JOIN nf_saida NS (NOLOCK)  ON NS.pre_venda_id = p.pre_venda_id" +
                                         "   WHERE p.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "     AND p.data_emissao  BETWEEN '" + FormataDataSql(ctl_data_inicial.Text) +
                                         "' AND '" + FormataDataSql(ctl_data_final.Text) + "'";
                    if (ctl_fechadas.Checked)
                    {
                        SqlVendedor += " AND p.status_pre_venda = 'F' ";
                    }
                    else
                    {
                        SqlVendedor += " AND p.status_pre_venda = 'A' ";
                    }
                    if (ctl_sem_nota.Checked)
                    {
                        SqlVendedor += " AND P.nf_saida_id = 0 ";
                    }
                    else
                    {
                        if (ctl_fechadas.Checked)
                        {
                            SqlVendedor += " AND NS.status_sefaz not in (3,101) ";
                        }
                    }

                    // The pre-sale id breaks ties between pre-sales with the same date, giving a
                    // stable order.
                    SqlVendedor += "  ORDER BY p.data_emissao, p.pre_venda_id  ";

                    ArrayList ListaVendedor = null;
                    ListaVendedor = CarregaDadosVendedores(SqlVendedor);
                    if (ListaVendedor != null)
                    {
                        var ExibeRelatorioView = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, ListaVendedor, "rptRelPreVendaVendedores.rdlc", "DtsPreVenda", Filtro, "");
                        ExibeRelatorioView.ShowDialog();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens its own connection, copies every row the DAO yields into an ArrayList, and returns
        /// null after showing the error if anything fails.
        /// </summary>
        private ArrayList CarregaDadosVendedores(string Sql)
        {
            try
            {
                DB.ConexaoSql Con = new DB.ConexaoSql();
                using (SqlConnection cn = Con.Open())
                {
                    PreVendaDAO Dao = new PreVendaDAO(cn);
                    ArrayList Lista = new ArrayList();
                    foreach (var ItemPreVenda in Dao.RelVendasPreVendaVendedores(Sql))
                    {
                        Lista.Add(ItemPreVenda);
                    }
                    // The DAO results are copied before this line, so closing here does not cut
                    // off the loop.
                    Con.Close();
                    return Lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same pattern as CarregaDadosVendedores but calls RelVendasPreVenda, whose rows fit the
        /// per-seller layout.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                DB.ConexaoSql Con = new DB.ConexaoSql();
                using (SqlConnection cn = Con.Open())
                {
                    PreVendaDAO Dao = new PreVendaDAO(cn);
                    ArrayList Lista = new ArrayList();
                    foreach (var ItemPreVenda in Dao.RelVendasPreVenda(Sql))
                    {
                        Lista.Add(ItemPreVenda);
                    }
                    Con.Close();
                    return Lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs a database lookup on every change, including each typed digit and the value set by
        /// the search dialog.
        /// </summary>
        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_vendedor_id.Text != "")
            {
                BuscaVendedor(ctl_vendedor_id.Text);
            }
            else
                lblVendedor.Text = "";
        }
        private void BuscaVendedor(string IdPessoa)
        {
            try
            {
                DB.ConexaoSql Con = new DB.ConexaoSql();
                using (SqlConnection cn = Con.Open())
                {
                    PessoaDAO Dao = new PessoaDAO(cn);
                    POJOS.Pessoa ObjPessoa = null;
                    // Looks up the id only among people flagged by tipo_vendedor; a missing record
                    // clears the label, and that empty label is what makes the Leave handler
                    // reject the code.
                    ObjPessoa = Dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_vendedor");
                    if (ObjPessoa != null)
                    {

                        lblVendedor.Text = ObjPessoa.nome_pessoa;
                    }
                    else
                        lblVendedor.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // Setting the index to -1 removes the selected company, so retornaFiltro adds no
            // company condition when the combo's text is empty.
            ctl_empresa_id.SelectedIndex = -1;
        }

        private static string FormataDataSql(string texto)
        {
            // Parses with the current culture, then writes the year-month-day form with the time
            // using the invariant culture, so SQL Server reads it the same way in any locale. A
            // date with no time part becomes 00:00:00, so on the final day only rows at midnight
            // are included.
            return Convert.ToDateTime(texto).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
