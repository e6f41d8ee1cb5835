/*
 * Shows operation natures and their CFOPs in the inherited tree view and opens the matching detail
 * forms through MenuSistema.menuPrincipal. The tree is rebuilt each time the form is activated, so
 * records saved in forms opened from here show up when focus returns. A node's ImageIndex tells
 * its kind: 0 for a nature, 1 for a CFOP. Selected data reaches the opened forms through static
 * members of UteisForms and FrmNaturezaOperacaoCfopDetalhe, set before each menuPrincipal call.
 * The report button checks permission, then lists every Cfop record.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using BLL;
using DAO;
using FORMSPADRAO;
using RELATORIOS;
using DB;





namespace ESTOQUE
{
    public partial class FrmNaturezaOperacao : FrmPadraoArvore
    {
        

        readonly NaturezaOperacaoCfopBll bllCfop = new NaturezaOperacaoCfopBll();

        readonly NaturezaOperacaoBll bllNatureza = new NaturezaOperacaoBll();

        public FrmNaturezaOperacao()
        {
            InitializeComponent();
        }


        private void CarregaCfop()
        {
            try
            {

                // The BLL fills the tree and returns it, and the field is reassigned to that
                // result.
                tvArvore = bllCfop.carregaDadosTreeViewNaturezaOperacao(tvArvore);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }





        private void FrmCfopTeste_Load(object sender, EventArgs e)
        {          

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The shared FormPadrao is set before opening the nature detail form by type name;
            // button1_Click sets it to 'ESTOQUE' for the CFOP form instead.
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNaturezaOperacaoDetalhe", "", "RETAGUARDA");
            
        }

        private void FrmCfopTeste_Activated(object sender, EventArgs e)
        {
            // The image list is attached before loading so the indexes 0 and 1 that mark node
            // kinds each have an image.
            tvArvore.ImageList= imageList1;
            CarregaCfop();
        }


        /// <summary>
        /// Adds a CFOP under the selected nature: only nature nodes (ImageIndex 0) act, and no
        /// selection or a CFOP node does nothing.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (tvArvore.SelectedNode == null)
                {
                    return;
                }

                if (tvArvore.SelectedNode.IsSelected)
                {
                    UteisForms.strDescricao = tvArvore.SelectedNode.Text;
                    UteisForms.Tipo = tvArvore.SelectedNode.ImageIndex;

                    if (UteisForms.Tipo == 0)
                    {
                        try
                        {
                            // The nature id is found from the node text and stored in a static
                            // field of the CFOP detail form; if the lookup throws, the message is
                            // shown and the form still opens with the field unchanged.
                            FrmNaturezaOperacaoCfopDetalhe.natureza_operacao_id = bllNatureza.retornaCodigoNatureza(UteisForms.strDescricao);
                        }
                        catch (Exception Ex)
                        {
                            MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        
                        // The instance is created only for its Name, which forms the type string
                        // menuPrincipal opens.
                        Formulario = new FrmNaturezaOperacaoCfopDetalhe();
                        MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, "", "RETAGUARDA");
                        
                        
                    }




                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void alterarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void excluirToolStripMenuItem1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCfopDetalhe", "", "RETAGUARDA");
        }

        private void SelecionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Selecionar();
        }


        /// <summary>
        /// Opens the selected node for editing and marks the shared state as 'Alterar'. A nature
        /// node opens FrmNaturezaOperacaoDetalhe with the nature id as text; if the lookup throws,
        /// intTemp stays 0 and '0' is passed.
        /// </summary>
        private void Selecionar()
        {
            int intTemp = 0;
            try
            {
                if (tvArvore.SelectedNode == null)
                {
                    return;
                }

                if (tvArvore.SelectedNode.IsSelected)
                {
                    UteisForms.sAltDelInc = "Alterar";
                    UteisForms.Tipo = tvArvore.SelectedNode.ImageIndex;

                    if (UteisForms.Tipo == 0)
                    {

                        UteisForms.strDescricao = tvArvore.SelectedNode.Text;

                        try
                        {
                            intTemp = bllNatureza.retornaCodigoNatureza(UteisForms.strDescricao);
                        }
                        catch (Exception Ex)
                        {
                            MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        Formulario = new FrmNaturezaOperacaoDetalhe();
                        MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, intTemp.ToString(), "RETAGUARDA");
                    }

                    if (UteisForms.Tipo == 1)
                    {
                        // A CFOP node passes its FullPath, the node texts from the root joined by
                        // the tree's separator, and keeps the first four characters of its text in
                        // strDescricao; text shorter than four characters throws and reaches the
                        // outer catch.
                        string caminhopath = tvArvore.SelectedNode.FullPath;
                        UteisForms.strDescricao = tvArvore.SelectedNode.Text.Substring(0, 4);
                        Formulario = new FrmNaturezaOperacaoCfopDetalhe();
                        MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, caminhopath, "RETAGUARDA");
                    }




                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Without the report permission for this form and the logged user, a notice is
                // shown and no data is read.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                relatorio();

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);           
                
            }
            
        }

        private void relatorio()
        {

            ArrayList lista = null;
            lista = CarregaDados();

            // The list is bound to rptCfop.rdlc under the dataset name DtsCfop, with no filter
            // text.
            RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, lista, "rptCfop.rdlc", "DtsCfop", "", "");

            rel.ShowDialog();

        }




        private ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql cd = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection con = cd.Open())
                {

                    CfopDAO dao = new CfopDAO(con);

                    var list = new ArrayList();
                    // carrega os registros.
                    foreach (Cfop objFP in dao.TodosRegistros(""))
                    {
                        list.Add(objFP);
                    }
                    cd.Close();
                    return list;
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
                return null;

            }

        }






    }
}
