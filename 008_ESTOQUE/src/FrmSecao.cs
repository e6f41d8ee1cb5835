    /*
     * Lists sections (secao) in the inherited search grid and prints them as a report.
     * carregaGradeLoad builds sSqlPadrao from the column list stored for this form. It then fills
     * al_colunas with one fixed "X" column followed by the stored column formats, and registers
     * the search fields and the FrmSecaoDetalhe detail form. The grid is reloaded through
     * carregaDados each time the form is activated. The report path checks permission, reads every
     * section through SecaoDAO and shows the result in RelPadrao.
     */
    using System;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using BLL;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using UTEIS;
using DB;
using DAO;

namespace ESTOQUE
{
    public class FrmSecao : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmSecao()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                var uteisForms = new UteisForms(conn);
                Parametro parametro = UteisForms.carregaParametro();
                int totalRegistro = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = parametro.PesquisaInstanea;

                FormataGradeDAO formataGridDAO = new FormataGradeDAO(conn);
                //Passa o nome do formulario
                String campos = formataGridDAO.RetornaSql(Name);

                // The query has no WHERE clause, so rows are limited only by TOP. NOLOCK reads
                // without shared locks.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + campos + " FROM secao (NOLOCK) ";


            }
            // The fixed "X" column, 30 wide, is appended before carregaGrade runs, so it comes
            // ahead of the stored formats added next.
            formataColunaDataGrid = new FormataColunaDataGrid(); ;
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();
            // These Add calls go to the inherited campos member, not the local string declared
            // inside the using block.
            campos.Add("secao_id ");
            campos.Add("nome_secao");
            sColunaTab = "Seção";
            nomeDaColuna = "nome_secao";
            Formulario = new FrmSecaoDetalhe();
        }

        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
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
            // FrmSecao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmSecao";
            this.Text = "Cadastro de Seção";
            this.Activated += new System.EventHandler(this.FrmSecao_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void carregaGrade()
        {
            string nomeForm = Name;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var formataGridDAO = new FormataGradeDAO(conn);
                    var lstFormataGrids = formataGridDAO.TodosRegistros(nomeForm);
                    foreach (FormataGrade grades in lstFormataGrids)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = grades.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = grades.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = grades.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = grades.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = grades.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = grades.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);

                    }
                    con.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Abre a classe FrmSecaoDetalhes para inserir um novo registro
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";////define a origem do  
            MenuSistema.menuPrincipal("ESTOQUE.FrmSecaoDetalhe", "", "RETAGUARDA");
        }

        private void FrmSecao_Activated(object sender, EventArgs e)
        {
            // This runs on every activation, so the grid is reloaded with an empty filter whenever
            // the form becomes active again, for example after the detail form closes.
            carregaDados("");

        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Report permission is checked under this form's Name, and a refusal returns
                // before any data is read.
                if (!UteisForms.Permissoes("R", Name, ConfigRetaguarda.IdLogin, "R"))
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

        /// <summary>
        /// Loads every section and shows it modally with rptSecao.rdlc bound to the data source
        /// DtsSecao. If CarregaDados fails it returns null, and that null is passed to RelPadrao as
        /// is.
        /// </summary>
        private void relatorio()
        {
            System.Collections.ArrayList colecao = null;

            colecao = CarregaDados();
            RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, colecao, "rptSecao.rdlc", "DtsSecao", "", "");
            rel.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var secaoDAO = new SecaoDAO(conn);
                    var colecao = new ArrayList();
                    foreach (var secao in secaoDAO.TodosRegistros(""))
                    {
                        colecao.Add(secao);
                    }
                    con.Close();
                    return colecao;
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
