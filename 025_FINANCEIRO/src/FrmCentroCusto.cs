/*
 * Shows cost centres as a tree that CentroCustoBll fills again whenever the form is activated. The
 * tree's context menu opens FrmCentroCustoDetalhe in one of two ways: for the selected node's
 * record, whose code is the node text before its first hyphen, or for a new child of that node, by
 * passing that code through the static CodPai. The report button checks report permission,
 * collects every cost centre into an ArrayList and shows it in RelPadrao with the rptCentroCusto
 * layout.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BLL;
using DAO;
using UTEIS;
using POJOS;
using RELATORIOS;
using DB;
using System.Data.SqlClient;


namespace FINANCEIRO
{
    public partial class FrmCentroCusto : FORMSPADRAO.FrmPadraoArvore
    {
        CentroCustoBll bll = new CentroCustoBll();
        public FrmCentroCusto()
        {
            InitializeComponent();
        }
        private void CarregaArvore()
        {
            try {
                // The BLL receives the tree and returns it, and the result is assigned back to
                // tvArvore; on failure the only effect here is the error message.
                tvArvore  = bll.CarregaArvore(tvArvore);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message,"Aviso",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /* Método disparado no evento Activated da Form 
         * Carrega a arvore com os dados da tabela centro_custo ao ativar o formulário */
        private void FrmCentroCusto_Activated(object sender, EventArgs e)
        {
            CarregaArvore();
        }
        
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroCustoDetalhe", "", "RETAGUARDA");
        }

        private void SelecionarToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (tvArvore.SelectedNode != null && tvArvore.SelectedNode.IsSelected)
            {
                int val = 0;
                try
                {
                    // For node text "01.002 - ALUGUEL" the hyphen is at index 7, so Substring
                    // yields "01.002 " and CentroCustoId turns it into the id passed to
                    // menuPrincipal. Text without a hyphen makes IndexOf return -1, so Substring
                    // throws and the message is shown.
                    val = CentroCustoBll.CentroCustoId(tvArvore.SelectedNode.Text.ToString().Substring(0, tvArvore.SelectedNode.Text.ToString().IndexOf("-")));
                    MenuSistema.menuPrincipal("FINANCEIRO.FrmCentroCustoDetalhe", val.ToString(), "RETAGUARDA");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvArvore.SelectedNode != null && tvArvore.SelectedNode.IsSelected)
            {
                try
                {
                    // CodPai is static, so the detail form created next reads it as the parent
                    // code. If the node text has no hyphen the error is shown, but the form still
                    // opens with CodPai unchanged.
                    FrmCentroCustoDetalhe.CodPai = tvArvore.SelectedNode.Text.ToString().Substring(0, tvArvore.SelectedNode.Text.ToString().IndexOf("-"));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                Formulario = new FrmCentroCustoDetalhe();
                // The instance is created so that its Name builds the path
                // "FINANCEIRO.FrmCentroCustoDetalhe" given to menuPrincipal.
                MenuSistema.menuPrincipal("FINANCEIRO." + Formulario.Name, "", "RETAGUARDA");
            }
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Verifica se o usuário tem acesso ao relatório
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    // This is reached when Permissoes returns false, so the report query never
                    // runs.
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
            ArrayList dados = null;
            dados = CarregaDados();
            RelPadrao view = new RelPadrao(UteisEmpresa.DadosEmpresa, dados, "rptCentroCusto.rdlc", "DtsCentroCusto", "", "");
            view.ShowDialog();
        }

        /* Rotina que carrega a consulta completa */
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection conn = objConexao.Open())
                {
                    CentroCustoDAO objCentroDAO = new CentroCustoDAO(conn);

                    ArrayList arrayRelacao = new ArrayList();

                    foreach (CentroCusto objCentro in objCentroDAO.TodosRegistros(""))
                    {
                        //Joga resultado da pesquisa em arrayList
                        arrayRelacao.Add(objCentro);
                    }

                    objConexao.Close();
                    return arrayRelacao;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

    }
}
