/*
 * Lists NCM records in the inherited registration grid and prints them as a report. The
 * constructor builds the designer controls, then carregaGradeLoad fills the inherited fields the
 * base form reads: the SELECT in sSqlPadrao, the column formats in al_colunas, the filter columns
 * in campos and the detail form to open. The grid's select list and its column formats both come
 * from FormataGradeDAO keyed by this.Name, so the Name set in InitializeComponent has to exist
 * first. The report button checks the "R" permission, reads every NCM through NcmDAO and hands the
 * list to the shared report viewer.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using UTEIS;
using DAO;
using DB;
using POJOS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    #region NCM NÃO TRIBUTÁDO PADRAO
    public class FrmNcm : FORMSPADRAO.FrmCadPadrao
    {
        #region NCM NÃO TRIBUTÁDO PADRAO
        public FrmNcm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the SQL and the column formats are looked
            // up by this.Name, which the designer sets to "FrmNcm".
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            #region SQL COM CONEXÃO
            using (SqlConnection con = new ConexaoSql().Open())
            {
                UteisForms pegaparametro = new UteisForms(con);
                Parametro MParametro = UteisForms.carregaParametro();
                int totalReg = MParametro.TotalMaximoRegistroPesquisa;//TRAZ O TOTAL DE REGISTROS CONFIGURADO NO PARAMETRO
                string PesquisaInstanea = MParametro.PesquisaInstanea;
                // Only the column list comes from the stored grade definition; the TOP limit and
                // FROM ncm are added around it, so a limit of 500 gives " SELECT TOP 500 <columns>
                // FROM ncm".
                string sql = new FormataGradeDAO(con).RetornaSql(this.Name);
                this.sSqlPadrao =
                            " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +
                            " FROM ncm";
            }
            #endregion

            #region FORMATO GRADE PADRAO
            // A fixed column "X", 30 wide, goes into al_colunas before the stored columns, so it
            // leads the grid.
            this.formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            this.formataColunaDataGrid.NomeColuna = "X";
            this.formataColunaDataGrid.TamanhoColuna = "30";
            this.formataColunaDataGrid.FormatoColuna = "";
            this.formataColunaDataGrid.InvisivelColuna = "";
            this.formataColunaDataGrid.TravarColuna = "";
            this.formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(this.formataColunaDataGrid);
            #endregion

            this.carregaGrade();//CARREGA FORMATAÇÃO DAS COLUNAS DA DATABASE

            #region PARAMENTROS PARA FILTROS PADRAO
            // Database columns the base form's filter can search.
            this.campos.Add("cod_ncm");
            this.campos.Add("nome_ncm");
            this.sColunaTab = "NCM";//COLUNA PARA FAZER O FILTRO DE PESQUISA
            this.nomeDaColuna = "cod_ncm";//COLUNA QUE SERA VALIDADA SE EXISTE REGISTROS
            // Detail form instance the base form uses for editing a record.
            this.Formulario = new FrmNcmDetalhe();
            #endregion
        }

        /// <summary>
        /// Reads the grade format rows stored for this form's Name and adds one
        /// FormataColunaDataGrid per row to al_colunas. Any failure, a connection error included,
        /// is shown with its full exception text and leaves al_colunas holding only the formats
        /// added before the error.
        /// </summary>
        private void carregaGrade()
        {
            string Fform = this.Name;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection con = conexao.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(con);
                    ArrayList registros = new ArrayList(formataGradeDAO.TodosRegistros(Fform).ToList());
                    foreach (FormataGrade mp in registros)
                    {
                        this.formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        this.formataColunaDataGrid.NomeColuna = mp.NomeColuna;
                        this.formataColunaDataGrid.TamanhoColuna = mp.TamanhoColuna;
                        this.formataColunaDataGrid.FormatoColuna = mp.FormatoColuna;
                        this.formataColunaDataGrid.InvisivelColuna = mp.InvisivelColuna;
                        this.formataColunaDataGrid.TravarColuna = mp.TravarColuna;
                        this.formataColunaDataGrid.AlinharColuna = mp.AlinharColuna;
                        this.al_colunas.Add(this.formataColunaDataGrid);
                    }
                    conexao.Close();
                } //fim do using da conexao
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.ToString());
            }
        }
        #endregion

        #region NCM NÃO TRIBUTÁDO ACTIONS 
        /// <summary>
        /// Opens the detail form through the main menu by its full type name, with FormPadrao set
        /// to "ESTOQUE" first.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNcmDetalhe", "", "RETAGUARDA");
        }
       
        #endregion

        #region NCM NÃO TRIBUTÁDO RELATORIO
        /// <summary>
        /// The permission check runs first, so without the "R" right no data is read; any exception
        /// from the check or the report is shown instead of propagating.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                //RELATÓRIO PARA TODOS USUARIOS SOMENTE FORMULARIO PRINCIPAL E (SALVAR SOMENTE LIBERA SEM CODIGO DE ADM)
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                relatorio();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region NCM NÃO TRIBUTÁDO RELATORIO 
        private void relatorio()
        {
            ArrayList alDados = null;
            alDados = this.CarregaDados();
            // Passes company data, the NCM list, the report definition file and its dataset name
            // to the viewer, which is shown modally.
            RELATORIOS.RelPadrao RFTPadrao = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, alDados, "rptNcm.rdlc", "DtsNcm", "", "");
            RFTPadrao.ShowDialog();
        }

        #region NCM NÃO TRIBUTÁDO CARREGA dados do relatorio 
        private ArrayList CarregaDados()
        {
            ArrayList registros = new ArrayList();
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection con = conexao.Open())
                {
                    NcmDAO pessoa = new NcmDAO(con);
                    ArrayList registrosPessoa = new ArrayList();
                    registrosPessoa = new ArrayList(pessoa.TodosRegistros("").ToList());
                    foreach (Ncm mp in registrosPessoa)
                    {
                        registros.Add(mp);
                    }
                    conexao.Close();
                    return registros;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message);
                return null;
            }
        }
        #endregion

        #endregion

        #endregion
        #region Designer

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmNcm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmNcm";
            this.Text = "Cadastro de NCM não tributado";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion

}
