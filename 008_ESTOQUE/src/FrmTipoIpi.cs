/*
 * Search grid for tipo_ipi records built on FrmCadPadrao. The constructor builds the grid query,
 * which joins cst_ipi twice to get both the entry and the exit CST names, loads the grid through
 * the base class, and sets the searchable columns and the detail form. The report button checks
 * permission first, then loads every record through TipoIpiDAO into an ArrayList and shows it in
 * RelPadrao. The new-record button opens FrmTipoIpiDetalhe through MenuSistema.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmTipoIpi : FrmCadPadrao
    {
        public FrmTipoIpi()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {

            Parametro parametro = UteisForms.carregaParametro();

            FormataGradeDAO formataGradeDAO = new FormataGradeDAO();

            String consultaFormatada = formataGradeDAO.RetornaSql(this.Name);


            // The column list comes from FormataGradeDAO for this form's name, and TOP caps the
            // rows; for example a limit of 500 gives "SELECT TOP 500 ...". Aliases E and S join
            // cst_ipi separately for the entry and the exit code.
            sSqlPadrao = " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa.ToString() + " " + consultaFormatada +
                "    FROM tipo_ipi T (NOLOCK) " +
                "       INNER JOIN cst_ipi E (NOLOCK)  ON (E.cod_cst_ipi = T.cod_cst_ipi_entrada) " +
                "       INNER JOIN cst_ipi S (NOLOCK)ON(S.cod_cst_ipi = T.cod_cst_ipi_saida) ";

            // sSqlPadrao is assigned before this call so the base grid load has the query.
            base.carregaGrade(this.Name);
            
            // The search columns use the same T, E and S aliases as the query.
            campos.Add("T.tipo_ipi_id");
            campos.Add("T.nome_tipo_ipi");
            campos.Add("E.nome_ipi");
            campos.Add("S.nome_ipi");
            campos.Add("T.cod_enquadramento_ipi_inicial");
            campos.Add("T.cod_enquadramento_ipi_final");
            sColunaTab = "Descrição";
            nomeDaColuna = "T.nome_tipo_ipi";
            Formulario = new FrmTipoIpiDetalhe();

        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // The permission check comes before any data access, so a user without rights sees
                // the message and no query runs.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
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
            ArrayList arrayGrupoFinanceiro = null;
            arrayGrupoFinanceiro = CarregaDados();

            
            RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayGrupoFinanceiro, "rptTipoIpi.rdlc", "DtsTipoIpi", "", "");
            rel.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql banco = new ConexaoSql();
                // The using block closes the connection when the block ends, even if an exception
                // is thrown.
                using (SqlConnection conn = banco.Open())
                {
                    TipoIpiDAO TipoIpiDAO = new TipoIpiDAO(conn);

                    ArrayList lista = new ArrayList();

                    foreach (TipoIpi grupoFinanceiro in TipoIpiDAO.TodosRegistros(""))
                    {
                        lista.Add(grupoFinanceiro);
                    }
                    banco.Close();
                    return lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // After the message, null is returned and relatorio passes it on to RelPadrao
                // unchanged.
                return null;
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before menuPrincipal is called so that call can read it.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmTipoIpiDetalhe", "", "RETAGUARDA");
        }
    }
}
