/*
 * Lists tipo_produto_sped records in the standard searchable grid of FrmCadPadrao and opens
 * FrmTipoProdutoSpedDetalhe for new or chosen entries. The constructor prepares everything the
 * base grid needs: the base SELECT with its row limit, the column formats, the searchable fields
 * and the detail form. Each activation then reloads rows with an empty filter. The report button
 * checks permission and feeds all records to a standard RDLC viewer.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ESTOQUE
{
    public partial class FrmTipoProdutoSped : FORMSPADRAO.FrmCadPadrao
    {
        public FrmTipoProdutoSped()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            // This connection is used only to read the grid's column list, which is stored per
            // form Name; it is closed before column formatting starts.
            using (SqlConnection myConnection = new DB.ConexaoSql().Open())
            {
                var util = new UTEIS.UteisForms(myConnection);
                POJOS.Parametro param = UTEIS.UteisForms.carregaParametro();
                var totalMaximoRegistroPesquisa = param.TotalMaximoRegistroPesquisa;
                var pesquisaInstanea = param.PesquisaInstanea;

                var strSql = new DAO.FormataGradeDAO(myConnection).RetornaSql(Name);
                // The system-wide row cap and the stored columns make up the base query. For
                // example, a cap of 500 and columns "a, b" give " SELECT TOP 500 a, b   FROM
                // tipo_produto_sped (NOLOCK) "; NOLOCK reads without waiting on locks.
                sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + strSql + "   FROM tipo_produto_sped (NOLOCK) ";
            }
            

            // A fixed column named X, 30 wide, is added before the stored formats, so it sits
            // first in al_colunas.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();

            // campos, sColunaTab, nomeDaColuna and Formulario are settings read by the base
            // FrmCadPadrao: here the code and name fields, the caption Nome for
            // nome_tipo_produto_sped, and the detail form.
            campos.Add("cod_tipo_produto_sped");
            campos.Add("nome_tipo_produto_sped");
            sColunaTab = "Nome";
            nomeDaColuna = "nome_tipo_produto_sped";
            Formulario = new FrmTipoProdutoSpedDetalhe();
        }

        /// <summary>
        /// Appends one column format per FormataGrade row stored under this form's Name, in DAO
        /// order. On error the full exception text is shown and only the formats added so far
        /// remain.
        /// </summary>
        private void carregaGrade()
        {
            var sArquivo = Name;
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection myConnection = conn.Open())
                {
                    var dao = new DAO.FormataGradeDAO(myConnection);
                    foreach (POJOS.FormataGrade o in dao.TodosRegistros(sArquivo))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = o.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = o.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = o.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = o.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = o.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = o.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }


        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Sets the shared FormPadrao value before menuPrincipal opens the detail form by its
            // type name with an empty id.
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmTipoProdutoSpedDetalhe", "", "RETAGUARDA");
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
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
            teste = CarregaDados();
            RELATORIOS.RelPadrao relatorio = new RELATORIOS.RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, teste, "rptTipoProdutoSped.rdlc", "DtsTipoProdutoSped", "", "");
            relatorio.ShowDialog();
        }

        /// <summary>
        /// Loads every TipoProdutoSped into an ArrayList for the report; on failure it shows the
        /// message and returns null.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    DAO.TipoProdutoSpedDAO dao = new DAO.TipoProdutoSpedDAO(conexao);
                    ArrayList retornos = new ArrayList();
                    foreach (POJOS.TipoProdutoSped u in dao.TodosRegistros(""))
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
        /// <summary>
        /// Runs on every activation, so the grid refreshes with an empty filter after the user
        /// returns from the detail form.
        /// </summary>
        private void FrmTipoProdutoSped_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }
    }
}
