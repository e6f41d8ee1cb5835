/*
 * Lists returns for the current company in a grid inherited from the standard registration form.
 * At construction it builds the base query from this screen's saved column layout, adds a leading
 * 30-wide "X" column followed by the stored column formats, registers field names and sets the
 * detail form. The grid is reloaded through the base class each time the form is activated, and
 * the two buttons open the pre-sale return and report screens through the system menu.
 */
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
using DB;
using DAO;

namespace ESTOQUE
{
    public partial class FrmDevolucao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmDevolucao()
        {
            UteisForms.FormPadrao = "ESTOQUE";
            InitializeComponent();
            carregaGradeLoad();
        }

        

        /// <summary>
        /// Must run after InitializeComponent, because this.Name keys both the column SQL and the
        /// stored layout lookup.
        /// </summary>
        private void carregaGradeLoad()
        {
            using(SqlConnection conn=new ConexaoSql().Open())
            {
                UteisForms al = new UteisForms(conn);
                String x = new FormataGradeDAO(conn).RetornaSql(this.Name);

                // Rows are capped at the configured search maximum and limited to the current
                // company; each return is joined to the outgoing invoice it came from.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + x + "                       FROM devolucao a (NOLOCK)  INNER JOIN nf_saida b (NOLOCK)  ON a.nf_saida_id_origem = b.nf_saida_id   WHERE a.empresa_id = " + UteisEmpresa.IdEmpresa;
            };

            formataColunaDataGrid = new FormataColunaDataGrid
            {
                NomeColuna = "X",
                TamanhoColuna = "30",
                FormatoColuna = "",
                InvisivelColuna = "",
                TravarColuna = "",
                AlinharColuna = ""
            };

            // Added before carregaGrade so the "X" column comes ahead of the stored columns.
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // Names use the a and b aliases of the query built above.
            campos.Add("a.devolucao_id");
            campos.Add("b.nome_pessoa");
            campos.Add("a.destino_credito");
            campos.Add("a.nf_saida_id_origem");
            campos.Add("a.nf_saida_id_destino");
            campos.Add("a.data_devolucao");
            campos.Add("a.valor");


            sColunaTab = "Id";

            Formulario = new FrmDevolucaoDetalhe();
        }


        private void carregaGrade()
        {
            string nomeTela = this.Name;
            try
            {
                var connection = new ConexaoSql();
                using (SqlConnection conn = connection.Open())
                {
                    // One grid column per stored record for this screen; on any failure the
                    // exception text is shown and only the columns added so far remain.
                    var lista = new FormataGradeDAO(conn).TodosRegistros(nomeTela);

                    foreach (FormataGrade gradeRegistro in lista)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid
                        {
                            NomeColuna = gradeRegistro.NomeColuna,
                            TamanhoColuna = gradeRegistro.TamanhoColuna,
                            FormatoColuna = gradeRegistro.FormatoColuna,
                            InvisivelColuna = gradeRegistro.InvisivelColuna,
                            TravarColuna = gradeRegistro.TravarColuna,
                            AlinharColuna = gradeRegistro.AlinharColuna
                        };
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    connection.Close();
                }
            }
            catch (Exception e)
            {
                String x = e.ToString();
                MessageBox.Show(x);
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The module is set again before opening another screen, as in the constructor.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmDevolucaoPreVenda", "", ConfigFrenteCaixa.Modulo);
        }

        private void FrmDevolucao_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, with an empty string argument.
            base.carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmDevolucaoRelatorio", "", ConfigFrenteCaixa.Modulo);
        }
    }
}
