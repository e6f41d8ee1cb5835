/*
 * Lets the user pick a cost centre from a tree and writes its id into a ComboBox on another open
 * form. On Load, carregaDadosTreeView reads all records ordered by cod_conta and nests them by
 * code length. A double-click runs pesquisaDadosTreeView, which checks the selection, reads the
 * code back from the node text, fetches the matching record and passes its id to carregaForm.
 * carregaForm sets the target ComboBox and disposes this form. The button highlights nodes
 * containing the typed text, and the control-path fields are set only by the eight-argument
 * constructor.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;

namespace FORMSPADRAO
{
    public partial class FrmPesquisaCentroCusto : Form
    {
        /// <summary>
        /// Name used to look the calling form up in Application.OpenForms.
        /// </summary>
        public string _FormOrigem;
        /// <summary>
        /// Only "detalhe" makes carregaForm write the selection back; any other value just closes
        /// this form.
        /// </summary>
        public string _TipoForm;
        /// <summary>
        /// Control names forming the path to the target ComboBox inside the calling form: tab/page,
        /// then tab1/page1 for a nested tab control, then caixaControle for a grouping container,
        /// ending at Campo. An empty string marks a level that is absent.
        /// </summary>
        string tab, caixaControle, page, Campo, tab1, page1;

        public FrmPesquisaCentroCusto()
        {
            InitializeComponent();
        }


        //construtor utilizado para guardar os valores passados na chamada do form
        public FrmPesquisaCentroCusto(String FormOrigem, String TipoForm,
                                      String _tab, String _page, String _tab1, String _page1,
                                      String _caixaControle, String _Campo)
        {
            // Stored before InitializeComponent; nothing reads them until a node is
            // double-clicked.
            tab = _tab;
            page = _page;
            tab1 = _tab1;
            page1 = _page1;
            Campo = _Campo;
            caixaControle = _caixaControle;
            _FormOrigem = FormOrigem;
            _TipoForm = TipoForm;
            InitializeComponent();
        }


        // Carrega os dados no form selecionado
        private void carregaForm(int IdCentroCusto)
        {

            if (Application.OpenForms.Count > 0)
            {
                // Indexing OpenForms by string matches on each form's Name property.
                Form formOrigem = Application.OpenForms[_FormOrigem];

                if (this._TipoForm == "detalhe")
                {
                    //caso não seja tabcontrol
                    if (tab == "")
                    {//caso não tenha caixa agrupadora
                        // With tab empty, tab1 and page1 are ignored. For example, caixaControle
                        // "grpDados" and Campo "cbCentro" resolve to
                        // formOrigem.Controls["grpDados"].Controls["cbCentro"]. The id is assigned
                        // as text, so 15 becomes "15".
                        if (caixaControle == "")
                            ((ComboBox)formOrigem.Controls[Campo]).SelectedValue = IdCentroCusto + "";
                        else //caso tenha caixa agrupadora
                            ((ComboBox)formOrigem.Controls[caixaControle].Controls[Campo]).SelectedValue = IdCentroCusto + "";
                    }

                    else //caso seja subgrupo de tabcontrol
                        if (tab1 == "")
                    {//caso não tenha caixa agrupadora
                        // Here tab is set but tab1 is empty, so the ComboBox is looked up inside
                        // the TabPage named page, optionally within caixaControle. When tab1 is
                        // set, the path goes two tab controls deep through page1.
                        if (caixaControle == "")
                            ((ComboBox)formOrigem.Controls[tab].Controls[page].Controls[Campo]).SelectedValue = IdCentroCusto + "";
                        else//caso tenha caixa agrupadora
                            ((ComboBox)formOrigem.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).SelectedValue = IdCentroCusto + "";
                    }
                    else //tabcontrol secundario
                        if (caixaControle == "")
                    {//caso não tenha caixa agrupadora
                        ((ComboBox)formOrigem.Controls[tab].Controls[page].Controls[tab1].Controls[page1].Controls[Campo]).SelectedValue = IdCentroCusto + "";
                    }
                    else
                        ((ComboBox)formOrigem.Controls[tab].Controls[page].Controls[tab1].Controls[page1].Controls[caixaControle].Controls[Campo]).SelectedValue = IdCentroCusto + "";
                }

            }
            else MessageBox.Show("O " + _FormOrigem + "  não está aberto!");

            // Runs on every path, so the search form closes after each call whether or not a value
            // was written.
            Dispose();
        }

        //Carrega a arvore com o cod_conta e o nome da conta
        private void carregaDadosTreeView()
        {
            // Ordering by cod_conta makes each parent code arrive before its children. The loop
            // depends on this because it attaches each row to the latest node of the level above.
            string sFiltro = " order by cod_conta";

            TreeNode arvoreNivel1 = null;
            TreeNode arvoreNivel2 = null;
            TreeNode arvoreNivel = null;
            // Cleared first so a reload does not duplicate nodes.
            tvCentroCusto.Nodes.Clear();

            try
            {
                DB.ConexaoSql Conexao = new DB.ConexaoSql();

                using (SqlConnection cn = Conexao.Open())
                {
                    DAO.CentroCustoDAO centroCustoDAO = new DAO.CentroCustoDAO(cn);
                    foreach (POJOS.CentroCusto departamento in centroCustoDAO.TodosRegistros(sFiltro))
                    {
                        // Code length picks the level: 2 characters for a root, 6, 10 and 14 for
                        // deeper levels. Other lengths are skipped. For example, "01", "010001"
                        // and "0100010001" form a three-level chain.
                        int iTamanho = departamento.cod_conta.Length;
                        //NVL 1
                        if (iTamanho == 2)
                        {
                            // Root text uses "-" without spaces while deeper levels use " - ".
                            // pesquisaDadosTreeView cuts at the first "-" and trims, so both give
                            // the bare code.
                            arvoreNivel1 = tvCentroCusto.Nodes.Add(departamento.cod_conta + "-" + departamento.nome_centro_custo);
                            arvoreNivel1.ImageIndex = 0;
                        }
                        //NVL 2
                        if (iTamanho == 6)
                        {
                            // Requires a 2-character row to have come first. Otherwise
                            // arvoreNivel1 is null, the exception reaches the catch, and the tree
                            // stays partly filled.
                            arvoreNivel2 = arvoreNivel1.Nodes.Add(departamento.cod_conta + " - " + departamento.nome_centro_custo);
                            arvoreNivel2.ImageIndex = 1;

                        }
                        if (iTamanho == 10)
                        {//NVL 3
                            arvoreNivel = arvoreNivel2.Nodes.Add(departamento.cod_conta + " - " + departamento.nome_centro_custo);
                            arvoreNivel.ImageIndex = 2;
                        }
                        if (iTamanho == 14)
                        {//NVL 4
                            // The level-4 node goes under whatever arvoreNivel holds, and
                            // arvoreNivel then points to the new node.
                            arvoreNivel = arvoreNivel.Nodes.Add(departamento.cod_conta + " - " + departamento.nome_centro_custo);
                            arvoreNivel.ImageIndex = 2;
                        }
                    }

                    Conexao.Close();
                }
            }
            catch (Exception ErroTrataErro)
            { MessageBox.Show(ErroTrataErro.ToString()); }

        }



        //verifica se há um nó selecionado na arvore
        private bool ValidaTreeView()
        {
            // Either condition shows the message and returns false, which stops
            // pesquisaDadosTreeView before it reads SelectedNode.
            if (tvCentroCusto.SelectedNode == null || !tvCentroCusto.SelectedNode.IsSelected)
            {
                MessageBox.Show("Tem que selecionar uma conta.");
                return false;
            }
            return true;
        }

        //Carrega os dados pelo Doubleclick do mouse na treeview
        private void pesquisaDadosTreeView()
        {
            if (ValidaTreeView())
            {
                string arvore = tvCentroCusto.SelectedNode.Text.ToString();
                // Cuts at the first hyphen, so hyphens in the name do not matter. "01-ADMIN" gives
                // index 2 and the code "01". "010001 - VENDAS" gives index 7, and the result
                // "010001 " is trimmed to "010001".
                int index = arvore.IndexOf("-");
                string codigoConta = arvore.Substring(0, index);

                // Single quotes are doubled so the code stays a valid SQL string literal.
                string sFiltro = " WHERE cod_conta = '" + codigoConta.Trim().Replace("'", "''") + "'";
                try
                {
                    DB.ConexaoSql Conexao = new DB.ConexaoSql();

                    using (SqlConnection cn = Conexao.Open())
                    {
                        DAO.CentroCustoDAO centroCustoDAO = new DAO.CentroCustoDAO(cn);
                        foreach (POJOS.CentroCusto departamento in centroCustoDAO.TodosRegistros(sFiltro))
                        {
                            // carregaForm disposes this form on its first call.
                            carregaForm(departamento.centro_custo_id);
                        }

                        Conexao.Close();
                    }
                }
                catch (Exception ErroTrataErro)
                { MessageBox.Show(ErroTrataErro.ToString()); }
            }
        }

        //Evento doubleclick
        private void tvPlanoContas_DoubleClick(object sender, EventArgs e)
        {
            pesquisaDadosTreeView();
        }

        //Evento carrega form
        private void FrmPesquisaCentroCusto_Load(object sender, EventArgs e)
        {
            carregaDadosTreeView();
        }

        /// <summary>
        /// Walks every node at every depth. A node matches when its text contains the search
        /// string, ignoring case under the current culture. A match is checked, made bold and has
        /// its parent expanded. A non-match is unchecked, made regular and has all its ancestors
        /// expanded. Empty text matches nothing, so every node is reset. For example, "VEND"
        /// matches "010001 - VENDAS".
        /// </summary>
        private void BuscaNo(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode no in nodes)
            {
                if (no.Checked)
                    no.Checked = false;

                if ((!string.IsNullOrEmpty(text)) && (no.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    no.Checked = true;

                    if (no.Parent != null)
                        no.Parent.Expand();

                    no.NodeFont = new Font(no.TreeView.Font, FontStyle.Bold);
                }
                else
                {
                    TreeNode parent = no.Parent;

                    while (parent != null)
                    {
                        parent.Expand();

                        parent = parent.Parent;
                    }
                    no.NodeFont = new Font(no.TreeView.Font, FontStyle.Regular);
                }
                // Recurses after handling the node itself, so children are processed in tree
                // order.
                BuscaNo(no.Nodes, text);
            }
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            // txtPesquisa upper-cases input, but the case-insensitive comparison in BuscaNo would
            // match either way.
            BuscaNo(tvCentroCusto.Nodes, txtPesquisa.Text);
        }
    }
}
