/*
 * Shows price families as a tree that is reloaded from FamiliaPrecoBll each time the form is
 * activated. A context menu opens a family's detail form or adds a product to a family, and a
 * report button prints the families. Nodes with image index 0 are handled as families and nodes
 * with index 1 as products. Detail forms are opened by type name through
 * MenuSistema.menuPrincipal. The family id for the product form is passed beforehand through the
 * static FrmFamiliaPrecoProdutoDetalhe.IdFamiliaPreco. The report path checks the user's
 * permission, loads every FamiliaPreco record through FamiliaPrecoDAO and hands them to a report
 * viewer.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using DAO;

namespace ESTOQUE
{
    public partial class FrmFamiliaPreco : FrmPadraoArvore
    {
        public FrmFamiliaPreco()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Business object used to fill the tree; family ids are looked up through its static
        /// FamiliaPrecoId.
        /// </summary>
        readonly BLL.FamiliaPrecoBll bll = new BLL.FamiliaPrecoBll();

        private void CarregaArvore()
        {
            try
            {
                // The BLL fills and returns the tree, and the result is assigned back to the
                // field. Any load error is shown as a message and the form stays open.
                tvArvore = bll.CarregaArvore(tvArvore);
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void FrmFamiliaPrecoTeste_Load(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMSPADRAO";
            // The second argument carries the record id, as in Selecionar; it is empty here, so
            // the family detail form opens without a record.
            MenuSistema.menuPrincipal("ESTOQUE.FrmFamiliaPrecoDetalhe", "", "RETAGUARDA");
        }

        private void FrmFamiliaPrecoTeste_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so returning from a detail form reloads the tree with any
            // changes made there.
            tvArvore.ImageList = imageList1;
            CarregaArvore();
        }

        private void SelecionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Selecionar();
        }

        private void Selecionar()
        {
            try
            {
                if (tvArvore.SelectedNode.IsSelected)
                {
                    // Image index 0 marks a family node. Example: a family whose name resolves to
                    // id 7 opens the detail form with "7" as its record argument.
                    if (tvArvore.SelectedNode.ImageIndex == 0)
                    {
                        // The family id is looked up from the node's display text, not from a
                        // stored key.
                        int Codigo = BLL.FamiliaPrecoBll.FamiliaPrecoId(tvArvore.SelectedNode.Text.ToString());
                        // An instance is created only to read its Name, which builds the type name
                        // passed to menuPrincipal.
                        Formulario = new FrmFamiliaPrecoDetalhe();
                        MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, Codigo + "", "RETAGUARDA");
                    }

                    if (tvArvore.SelectedNode.ImageIndex == 1)
                    {
                        MessageBox.Show("Utilize o Cadastro de produtos para Editar o Produto ! ", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvArvore.SelectedNode.IsSelected)
                {
                    // The description and node type are stored in UteisForms statics for the form
                    // opened next.
                    UteisForms.strDescricao = tvArvore.SelectedNode.Text.ToString();
                    UteisForms.Tipo = tvArvore.SelectedNode.ImageIndex;
                    if (UteisForms.Tipo == 0)
                    {
                        try
                        {
                            // If this lookup fails, the error is shown but the product form still
                            // opens, with IdFamiliaPreco keeping its previous value.
                            FrmFamiliaPrecoProdutoDetalhe.IdFamiliaPreco = BLL.FamiliaPrecoBll.FamiliaPrecoId(tvArvore.SelectedNode.Text.ToString());
                        }
                        catch (Exception erro)
                        {
                            MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        Formulario = new FrmFamiliaPrecoProdutoDetalhe();
                        UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, "", "RETAGUARDA");
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Permissoes must return true for report access; a false result returns before any
                // data is loaded.
                if (UteisForms.Permissoes("R", Name, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                relatorio();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {
            System.Collections.ArrayList objeto = null;
            objeto = CarregaDados();
            // The family records go to the shared report viewer together with the company data,
            // the rptFamiliaPreco.rdlc layout and the DtsFamiliaPreco data set name.
            RELATORIOS.RelPadrao r = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, objeto, "rptFamiliaPreco.rdlc", "DtsFamiliaPreco", "", "");
            r.ShowDialog();
        }
        private System.Collections.ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql conTemp = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Con = conTemp.Open())
                {
                    DAO.FamiliaPrecoDAO bd = new DAO.FamiliaPrecoDAO(Con);
                    System.Collections.ArrayList todos = new System.Collections.ArrayList();
                    foreach (POJOS.FamiliaPreco valor in bd.TodosRegistros(""))
                    {
                        todos.Add(valor);
                    }

                    conTemp.Close();
                    return todos;
                }
            }
            catch (Exception erro)
            {
                // On error the message is shown and null is returned, and relatorio passes that
                // null on to the viewer.
                MessageBox.Show(erro.Message);
                return null;
            }

        }
    }
}
