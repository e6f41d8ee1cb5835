/*
 * Lists the tipo_documento_fiscal rows in the inherited grid form FrmCadPadrao and offers a report
 * on them. The constructor builds the grid SQL and the column layout, fills the inherited fields,
 * and sets FrmTipoDocumentoFiscalDetalhe as the detail form. Column formats and the column list
 * both come from FormataGradeDAO, keyed by the form's Name. Each time the window is activated, the
 * inherited carregaDados runs. The report button checks the "R" permission first, then loads every
 * record through TipoDocumentoFiscalDAO into an ArrayList for RelPadrao.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmTipoDocumentoFiscal : FORMSPADRAO.FrmCadPadrao
    {
        /// <summary>
        /// InitializeComponent assigns this.Name. carregaGradeLoad uses that name as the key for
        /// the grid layout, so the designer call must come first.
        /// </summary>
        public FrmTipoDocumentoFiscal()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {

            // The connection is only needed while the column list is read. It is disposed before
            // carregaGrade opens its own connection.
            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                UTEIS.UteisForms _Uteis = new UTEIS.UteisForms(cn);

                //carrega o parametro de pesquisa instanea
                var parametro = UTEIS.UteisForms.carregaParametro();
                var _TotalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                var _PesquisaInstanea = parametro.PesquisaInstanea;

                var sqlFormata = new DAO.FormataGradeDAO(cn);
                string strSqlFormata = sqlFormata.RetornaSql(this.Name);

                // The row limit comes from ConfiguracaoSistema, and the column list comes from
                // FormataGradeDAO. For example, with a limit of 500 and a column list "a, b", this
                // gives " SELECT TOP 500 a, b    FROM tipo_documento_fiscal".
                sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + strSqlFormata + "" +
                                            "    FROM tipo_documento_fiscal";
            }

            // This "X" entry, 30 wide, is added before carregaGrade runs, so it is always the
            // first element of al_colunas, ahead of the configured columns.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // campos, sColunaTab, nomeDaColuna and Formulario are inherited from FrmCadPadrao.
            // They are set here, after the grid columns are built.
            campos.Add("tipo_documento_fiscal_id");
            campos.Add("cod_tipo_documento_fiscal");
            campos.Add("nome_tipo_documento_fiscal");
            sColunaTab = "Tipo de Documento";
            nomeDaColuna = "nome_tipo_documento_fiscal";

            Formulario = new FrmTipoDocumentoFiscalDetalhe();
        }

        /// <summary>
        /// Appends one FormataColunaDataGrid to the inherited al_colunas for each FormataGrade row
        /// stored for this form's name. On an exception, the full exception text is shown, and any
        /// columns added before the failure stay in the list.
        /// </summary>
        private void carregaGrade()
        {
            string strNomeForm = this.Name;
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    DAO.FormataGradeDAO _Formula = new DAO.FormataGradeDAO(cn);
                    foreach (POJOS.FormataGrade _Formularios in _Formula.TodosRegistros(strNomeForm))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = _Formularios.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = _Formularios.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = _Formularios.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = _Formularios.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = _Formularios.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = _Formularios.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The "FORMS" prefix matches the namespace of the form name passed to menuPrincipal.
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmTipoDocumentoFiscalDetalhe", "", "RETAGUARDA");
        }

        private void FrmTipoDocumentoFiscal_Activated(object sender, EventArgs e)
        {
            // This runs on every activation, including when focus comes back from a detail or
            // report window.
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // The report opens only when the permission check returns true. Any exception from
                // the check or from the report is shown as an error box.
                if (UTEIS.UteisForms.Permissoes("R", this.Name, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {   
                    MessageBox.Show( "Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    relatorio();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {
            ArrayList dadosempresa = null;
            ArrayList dadosrelatorio = null;

            // CarregaDados returns null if loading failed. That null value is what gets passed to
            // RelPadrao.
            dadosrelatorio = CarregaDados();
            dadosempresa = UTEIS.UteisEmpresa.DadosEmpresa;
            RELATORIOS.RelPadrao _ListarProdutos = new RELATORIOS.RelPadrao(dadosempresa, dadosrelatorio, "rptTipoDocumentoFiscal.rdlc", "DtsTipoDocumentoFiscal" ,"", "" );
            _ListarProdutos.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql conexao = new DB.ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    DAO.TipoDocumentoFiscalDAO _pessoa = new DAO.TipoDocumentoFiscalDAO(cn);

                    ArrayList lista = new ArrayList();
                    foreach (POJOS.TipoDocumentoFiscal _listaPessoa in _pessoa.TodosRegistros(""))
                    {
                        lista.Add(_listaPessoa);
                    }
                    conexao.Close();
                    return lista;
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
