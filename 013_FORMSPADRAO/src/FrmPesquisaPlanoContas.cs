/*
 * Shows the chart of accounts as a tree read from the database, lets the user search it by text,
 * and writes the chosen account's id into a ComboBox on another open form. On Load the tree is
 * rebuilt from records sorted by cod_conta, and the length of each code decides its depth. A
 * double-click re-reads the selected account by its code, rejects synthetic accounts, and hands
 * the id to carregaForm. carregaForm walks the origin form's controls along the names given to the
 * constructor and then disposes this form. Pressing Enter in the search box bolds, selects and
 * scrolls to a node whose text contains the typed value.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using System.Drawing;

namespace FORMSPADRAO
{
    public partial class FrmPesquisaPlanoContas : Form
    {
        /// <summary>
        /// FormOrigem is looked up by form Name in Application.OpenForms. _tab, _page, _tab1,
        /// _page1 and _caixaControle name nested containers on that form, and an empty string means
        /// that level is skipped. _Campo names the ComboBox that receives the id.
        /// </summary>
        public FrmPesquisaPlanoContas(string FormOrigem, string TipoForm, string _tab, string _page, string _tab1, string _page1, string _caixaControle, string _Campo)
        {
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

        /// <summary>
        /// Acts only when _TipoForm is "detalhe" and sets the target ComboBox's SelectedValue to
        /// the id as text. The emptiness of tab, then tab1, then caixaControle picks the path. For
        /// example, tab "t", page "p", tab1 "" and caixaControle "" resolve to
        /// fr.Controls["t"].Controls["p"].Controls[Campo].
        /// </summary>
        private void carregaForm(int IdPlanoConta)
        {
            Form fr;

            if (System.Windows.Forms.Application.OpenForms.Count != 0)
            {
                fr = Application.OpenForms[_FormOrigem];
                if (_TipoForm == "detalhe")
                {
                    if (tab == "")
                    {
                        if (caixaControle == "")
                        {
                            ((ComboBox)fr.Controls[Campo]).SelectedValue = IdPlanoConta.ToString() ?? "";
                        }
                        else
                        {
                            ((ComboBox)fr.Controls[caixaControle].Controls[Campo]).SelectedValue = IdPlanoConta.ToString() ?? "";
                        }
                    }
                    else if (tab1 == "")
                    {
                        if (caixaControle == "")
                        {
                            ((ComboBox)fr.Controls[tab].Controls[page].Controls[Campo]).SelectedValue = IdPlanoConta.ToString() ?? "";
                        }
                        else
                        {
                            ((ComboBox)fr.Controls[tab].Controls[page].Controls[caixaControle].Controls[Campo]).SelectedValue = IdPlanoConta.ToString() ?? "";
                        }
                    }
                    else if (caixaControle == "")
                    {
                        ((ComboBox)fr.Controls[tab].Controls[page].Controls[tab1].Controls[page1].Controls[Campo]).SelectedValue = IdPlanoConta.ToString() ?? "";
                    }
                    else
                    {
                        ((ComboBox)fr.Controls[tab].Controls[page].Controls[tab1].Controls[page1].Controls[caixaControle].Controls[Campo]).SelectedValue = IdPlanoConta.ToString() ?? "";
                    }
                }
            }
            else
            {
                MessageBox.Show("O " + _FormOrigem + "  não está aberto!");
            }
            // Closes the picker after the write attempt, including when _TipoForm is not "detalhe"
            // and nothing was written.
            this.Dispose();
        }

        private void carregaDadosTreeView()
        {
            string classTable = @" order by cod_conta";

            TreeNode parentTreeNode = null;
            TreeNode childTreeNode = null;
            TreeNode childTreeNode_Node = null;

            this.tvPlanoContas.Nodes.Clear();

            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    foreach (PlanoConta item in new PlanoContaDAO(conexao).TodosRegistros(classTable))
                    {
                        // Length 2 starts a root node, 6 goes under the latest root, and 10 goes
                        // under the latest 6-length node. A code of any other length than 2, 6, 10
                        // or 14 is not shown.
                        int tamanho_codigo = item.cod_conta.Length;
                        if (tamanho_codigo == 2)
                        {
                            // Root text joins code and description with "-" and deeper levels with
                            // " - ". The search cuts at the first "-" and trims, so both forms
                            // give back the bare code.
                            parentTreeNode = this.tvPlanoContas.Nodes.Add(item.cod_conta + "-" + item.descricao_conta);
                            parentTreeNode.ImageIndex = 0;
                        }
                        if (tamanho_codigo == 6)
                        {
                            childTreeNode = (parentTreeNode).Nodes.Add(item.cod_conta + " - " + item.descricao_conta);
                            childTreeNode.ImageIndex = 1;
                        }
                        if (tamanho_codigo == 10)
                        {
                            childTreeNode_Node = childTreeNode.Nodes.Add(item.cod_conta + " - " + item.descricao_conta);
                            childTreeNode_Node.ImageIndex = 2;
                        }
                        if (tamanho_codigo == 14)
                        {
                            // The new node replaces childTreeNode_Node, so the next 14-length code
                            // is added beneath this one.
                            childTreeNode_Node = childTreeNode_Node.Nodes.Add(item.cod_conta + " - " + item.descricao_conta);
                            childTreeNode_Node.ImageIndex = 2;
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
            }
        }

        /// <summary>
        /// Returns false only when the selected node reports itself as not selected. If no node is
        /// selected, the access throws, the message box shows the error, and the method still
        /// returns true.
        /// </summary>
        private bool ValidaTreeView()
        {
            try
            {
                if (!tvPlanoContas.SelectedNode.IsSelected)
                {
                    MessageBox.Show("Tem que selecionar uma conta.");
                    return false;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
            return true;
        }

        private void pesquisaDadosTreeView()
        {
            if (ValidaTreeView())
            {
                try
                {
                    string nodeItem = tvPlanoContas.SelectedNode.Text.ToString();
                    // The code is the text before the first "-". For example, "0101 - CAIXA" gives
                    // "0101 ", which is then trimmed. Single quotes are doubled before the code is
                    // put into the WHERE clause.
                    string codigo = nodeItem.Substring(0, nodeItem.IndexOf("-"));
                    string classTable = " WHERE cod_conta = '" + codigo.Trim().Replace("'", "''") + "'";
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection conexao = conn.Open())
                    {
                        foreach (PlanoConta item in new PlanoContaDAO(conexao).TodosRegistros(classTable))
                        {

                            // Accounts of type "S" are refused and the picker stays open. Any
                            // other type goes to carregaForm, which disposes this form.
                            if (item.tipo_conta == "S")
                            {
                                MessageBox.Show("Conta Sintética não pode receber lançamentos!", "A T E N Ç Ã O  ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            carregaForm(item.plano_conta_id);
                        }
                        conn.Close();
                    }
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tvPlanoContas_DoubleClick(object sender, EventArgs e)
        {
            pesquisaDadosTreeView();
        }

        private void FrmPesquisaPlanoContas_Load(object sender, EventArgs e)
        {
            carregaDadosTreeView();
        }

        /// <summary>
        /// Walks the tree depth-first in preorder and stops at the first node whose Text contains
        /// keyword, using String.Contains, which is case-sensitive. The text box forces upper case,
        /// so the keyword is always upper case. The match is set bold, selected, expanded and
        /// scrolled into view. Bold set here on earlier matches is not cleared.
        /// </summary>
        private bool FilterTreeNode(System.Windows.Forms.TreeNodeCollection nodes, string keyword)
        {
            bool found = false;
            for (int i = 0; i < nodes.Count; i++)
            {
                // Once a match is found in a subtree, this keeps the loop from visiting the
                // remaining siblings.
                if (found) { break; }
                this.loop++;
                // loop and currentSearch are raised together for each node tested and are not
                // reset in this form, so this test holds for every node reached.
                if (this.currentSearch < this.loop)
                {
                    this.currentSearch++;
                    if (nodes[i].Text.Contains(keyword))
                    {
                        this.found++;
                        nodes[i].NodeFont = new System.Drawing.Font(nodes[i].TreeView.Font, System.Drawing.FontStyle.Bold);

                        this.tvPlanoContas.SelectedNode = nodes[i];
                        this.tvPlanoContas.SelectedNode.Expand();
                        this.tvPlanoContas.SelectedNode.EnsureVisible();
                        this.tvPlanoContas.Refresh();
                        return true;
                    }
                }
                // Keeps the recursive result so that a hit deep in the tree ends the outer loops
                // too.
                found = FilterTreeNode(nodes[i].Nodes, keyword);
            }

            return found;
        }

        private void BuscaNo(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if ((!String.IsNullOrEmpty(text) && node.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    node.NodeFont = new System.Drawing.Font(node.TreeView.Font, System.Drawing.FontStyle.Bold);
                    node.Expand();
                    // Se parent é diferente de null, expanda-o.
                    if (node.Parent != null)
                    {
                        node.Parent.Expand();
                    }
                }
                else
                {
                    node.NodeFont = new System.Drawing.Font(node.TreeView.Font, System.Drawing.FontStyle.Regular);
                }
                BuscaNo(node.Nodes, text);
                
            }
        }

        private void BuscaNoXXX(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    node.Checked = false;
                }

                if ((!String.IsNullOrEmpty(text) && node.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0))
                {
                    // Se encontrar texto contido na String do node, marque-o como checked
                    node.Checked = true;
                    // Se parent é diferente de null, expanda-o.
                    if (node.Parent != null)
                    {
                        node.Parent.Expand();
                    }
                    node.NodeFont = new System.Drawing.Font(node.TreeView.Font, System.Drawing.FontStyle.Bold);
                }
                else
                {
                    for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                        parent.Expand();

                    node.NodeFont = new System.Drawing.Font(node.TreeView.Font, System.Drawing.FontStyle.Regular);
                }
                BuscaNo(node.Nodes, text);
            }
        }

        /// <summary>
        /// The button is hidden in the designer, and the search is started through
        /// txtPesquisa_KeyDown.
        /// </summary>
        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            FilterTreeNode(this.tvPlanoContas.Nodes, this.txtPesquisa.Text);
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. F2 matches the
        /// prompt on the group box. Escape disposes the picker without writing anything back.
        /// </summary>
        private void FrmPesquisaPlanoContas_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                this.txtPesquisa.Focus();
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Dispose();
            }
        }

        /// <summary>
        /// Pairs with txtPesquisa_Enter: the box is light yellow only while it has focus.
        /// </summary>
        private void txtPesquisa_Leave(object sender, EventArgs e)
        {
            txtPesquisa.BackColor = Color.White;
        }

        private void txtPesquisa_Enter(object sender, EventArgs e)
        {
            txtPesquisa.BackColor = Color.LightYellow;
        }

        private void txtPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as the hidden button, passing null sender and args, which
            // btnPesquisar_Click does not read.
            if (e.KeyCode == Keys.Return)
            {
                btnPesquisar_Click(null, null);
            }
        }

        /// <summary>
        /// These two are public and are set by the constructor, and carregaForm reads them.
        /// </summary>
        public string _FormOrigem;
        public string _TipoForm;
        string tab;
        string caixaControle;
        string page;
        string Campo;
        string tab1;
        string page1;
        /// <summary>
        /// Search counters start at zero with the form; found is raised per hit but read nowhere
        /// shown.
        /// </summary>
        private int currentSearch;
        private int loop;
        private int found;
    }
}
