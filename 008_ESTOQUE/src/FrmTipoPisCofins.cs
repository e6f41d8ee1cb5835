/*
 * Shows PIS/COFINS types and their natureza receita entries as a tree and opens the matching
 * detail forms. Each activation attaches the image list and reloads the tree through the business
 * layer, so changes made in a detail form show when the user returns. Selecionar and Incluir tell
 * node kinds apart by ImageIndex, 0 for a type and 1 for a natureza receita. They turn the node
 * text into an id and open forms through MenuSistema.menuPrincipal after setting static fields
 * that those forms read. The report button checks permission, then sends every record to a
 * standard RDLC viewer.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmTipoPisCofins : FORMSPADRAO.FrmPadraoArvore
    {
        readonly BLL.TipoPisCofinsBll bll = new BLL.TipoPisCofinsBll();
        public FrmTipoPisCofins()
        {
            InitializeComponent();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is shared static state, set before menuPrincipal opens the detail form by
            // its type name; the empty second argument passes no id, unlike Selecionar, which
            // passes one.
            UTEIS.UteisForms.FormPadrao = "FORMSPADRAO";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmTipoPisCofinsDetalhe", "", "RETAGUARDA");
        }

        private void CarregaDados()
        {
            try
            {
                // The business layer fills the tree it receives and returns it, and the result is
                // assigned back to tvArvore.
                tvArvore = bll.carregaDadosTreeViewTipoSpedProduto(tvArvore); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmTipoPisCofinsTeste_Activated(object sender, EventArgs e)
        {
            // The image list is attached before loading because ImageIndex values 0 and 1 are how
            // Selecionar and Incluir recognise the two node kinds.
            tvArvore.ImageList = imageList1;
            CarregaDados();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FORMSPADRAO";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmTipoPisCofinsNaturezareceitaDetalhe", "", "RETAGUARDA");
        }

        private void SelecionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Selecionar();
        }

        private void Selecionar()
        {
            var tipo_pis_cofins_id = 0;
            
            try
            {

                if (tvArvore.SelectedNode == null)
                {
                    return;
                }

                if (tvArvore.SelectedNode.IsSelected == true)
                {
                    UTEIS.UteisForms.sAltDelInc = "Alterar";
                    UTEIS.UteisForms.Tipo = tvArvore.SelectedNode.ImageIndex;
                    if (tvArvore.SelectedNode.ImageIndex == 0)
                    {
                        UTEIS.UteisForms.strDescricao = tvArvore.SelectedNode.Text.ToString();
                        try
                        {
                            // If this lookup throws, its message is shown and the detail form
                            // still opens, receiving id 0 as the string "0".
                            tipo_pis_cofins_id = BLL.TipoPisCofinsBll.TipoPisCofinsId(UTEIS.UteisForms.strDescricao);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Formulario = new FrmTipoPisCofinsDetalhe();
                        UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, tipo_pis_cofins_id + "", "RETAGUARDA");
                    }


                    // This is a separate if on the stored Tipo, not an else, so each node kind
                    // opens only its own form.
                    if (UTEIS.UteisForms.Tipo == 1)
                    {
                        // The id lookup uses the text after the first hyphen and the space that
                        // follows it. For "05 - ABC", IndexOf gives 3, so indx is 5; length 8
                        // minus 5 gives 3, and Substring(5, 3) yields "ABC". Without a hyphen
                        // IndexOf is -1, so only the first character is dropped.
                        var indx = tvArvore.SelectedNode.Text.ToString().IndexOf("-") + 2;
                        var x = tvArvore.SelectedNode.Text.ToString().Length - indx;
                        var teste = BLL.TipoPisCofinsNaturezareceitaBll.NaturezaReceitaSpedId(tvArvore.SelectedNode.Text.ToString().Substring(indx, x));
                        Formulario = new FrmTipoPisCofinsNaturezareceitaDetalhe();
                        UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, teste + "", "RETAGUARDA");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Incluir();
        }

        private void Incluir()
        {
            try
            {
                if (tvArvore.SelectedNode == null)
                {
                    return;
                }

                if (tvArvore.SelectedNode.IsSelected == true)
                {
                    UTEIS.UteisForms.strDescricao = tvArvore.SelectedNode.Text.ToString();
                    UTEIS.UteisForms.Tipo = tvArvore.SelectedNode.ImageIndex;
                    // Only type nodes (kind 0) can receive a new natureza receita; selecting any
                    // other node kind opens nothing.
                    if (UTEIS.UteisForms.Tipo == 0)
                    {
                        try
                        {
                            // The parent type id reaches the new form through its static
                            // TipoPisCofinsId field, so it must be set before the form opens;
                            // menuPrincipal gets an empty id argument.
                            FrmTipoPisCofinsNaturezareceitaDetalhe.TipoPisCofinsId = BLL.TipoPisCofinsBll.TipoPisCofinsId(UTEIS.UteisForms.strDescricao);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        Formulario = new FrmTipoPisCofinsNaturezareceitaDetalhe();
                        UTEIS.MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, "", "RETAGUARDA");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission is checked for this form's Name and the logged-in user; when access
                // is denied, no data is loaded.
                if (UTEIS.UteisForms.Permissoes("R", Name, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                relatorio();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {
            ArrayList teste = null;
            teste = CarregaDados1();
            RELATORIOS.RelPadrao relatorio = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, teste, "rptTipoPisConfins.rdlc", "DtsTipoPisConfins", "", "");
            relatorio.ShowDialog();
        }

        private ArrayList CarregaDados1()
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    DAO.TipoPisCofinsDAO dao = new DAO.TipoPisCofinsDAO(conexao);
                    ArrayList retornos = new ArrayList();
                    foreach (POJOS.TipoPisCofins u in dao.TodosRegistros(""))
                    {
                        retornos.Add(u);
                    }
                    conn.Close();
                    return retornos;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
    }
}
