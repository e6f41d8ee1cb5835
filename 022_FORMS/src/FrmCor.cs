/*
 * Builds the list screen for the cor table on top of FrmCadPadrao. The constructor runs
 * InitializeComponent, which sets Name to "FrmCor". It then runs carregaGradeLoad, which uses that
 * name to read the stored select list and grid layout for this form. carregaGradeLoad fills the
 * inherited sSqlPadrao, al_colunas, campos, sColunaTab, nomeDaColuna and Formulario members, with
 * FrmCorDetalhe as the detail form. The report button checks the "R" permission, loads every Cor
 * row through CorDAO and shows them in RelPadrao with rptCor.rdlc. Each activation calls the
 * inherited carregaDados with an empty filter.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using POJOS;
using UTEIS;
using RELATORIOS;
using System.Data.SqlClient;
using DB;
using FORMSPADRAO;
using DAO;



namespace FORMS
{
    public class FrmCor : FrmCadPadrao
    {
        /// <summary>
        /// InitializeComponent never creates this container, so it stays null and Dispose skips it.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        public FrmCor()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because carregaGradeLoad keys its database
            // lookups on this.Name, which is "FrmCor" only once InitializeComponent has set it.
            carregaGradeLoad();
        }


        private void carregaGradeLoad()
        {
            DB.ConexaoSql conn = new DB.ConexaoSql();
            using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
            {
                UTEIS.UteisForms u = new UteisForms(conexao);

                POJOS.Parametro pParametro = UTEIS.UteisForms.carregaParametro();
                int totalMaximoRegistroPesquisa = pParametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = pParametro.PesquisaInstanea;
                string rSelect = "";
                DAO.FormataGradeDAO DAOGrade = new DAO.FormataGradeDAO(conexao);
                // RetornaSql returns the column list stored for this form name; it is placed
                // between TOP n and FROM in the query below.
                rSelect = DAOGrade.RetornaSql(this.Name);

                // For example, a limit of 100 and a stored list "cor_id, nome_cor" give " SELECT
                // TOP 100 cor_id, nome_cor FROM cor ".
                sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + rSelect + " FROM cor ";


            }

            formataColunaDataGrid = new FormataColunaDataGrid();

            // This column is added before carregaGrade appends the stored ones, so the 30-wide "X"
            // column is always the first entry in al_colunas.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // These inherited fields take the three cor columns in order (id, name, reference),
            // and pair the caption "Nome" with nome_cor; they are set only after the grid columns
            // exist.
            this.campos.Add("cor_id");
            this.campos.Add("nome_cor");
            this.campos.Add("ref_cor");
            this.sColunaTab = "Nome";
            this.nomeDaColuna = "nome_cor";

            // A single FrmCorDetalhe instance is created with the list form and handed to the base
            // class through Formulario.
            this.Formulario = new FrmCorDetalhe();
        }


        /// <summary>
        /// Reads the FormataGrade rows stored for this form name and appends one
        /// FormataColunaDataGrid per row to al_colunas, copying all six settings as strings. On any
        /// exception the full exception text is shown, and columns already appended stay in the
        /// list.
        /// </summary>
        private void carregaGrade()
        {
            string FormName = this.Name;
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
                {
                    DAO.FormataGradeDAO DAOGrade = new DAO.FormataGradeDAO(conexao);

                    ArrayList arFormataGrade = new ArrayList();

                    arFormataGrade = new ArrayList(new System.Collections.Generic.List<POJOS.FormataGrade>(DAOGrade.TodosRegistros(FormName)));

                    foreach (POJOS.FormataGrade PFormataGrad in arFormataGrade)
                    {

                        formataColunaDataGrid = new FormataColunaDataGrid();

                        formataColunaDataGrid.NomeColuna = PFormataGrad.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = PFormataGrad.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = PFormataGrad.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = PFormataGrad.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = PFormataGrad.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = PFormataGrad.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }

                    conn.Close();

                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.ToString());
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            // Opens the detail form by its fully qualified type name through the menu helper,
            // after setting FormPadrao.
            MenuSistema.menuPrincipal("FORMS.FrmCorDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission is checked with the "R" code for this form name and the logged-in id;
                // a false result stops before any data is read.
                if (UTEIS.UteisForms.Permissoes("R", this.Name, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                this.relatorio();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void relatorio()
        {
            ArrayList dR = null;

            dR = this.CarregaDados();

            RelPadrao Form1 = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, dR, "rptCor.rdlc", "DtsCor", "", "");

            Form1.ShowDialog();
        }
        private ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
                {
                    CorDAO banc = new CorDAO(conexao);

                    ArrayList ar = new ArrayList();

                    foreach (Cor pc in banc.TodosRegistros(""))
                    {
                        ar.Add(pc);
                    }

                    conn.Close();
                    return ar;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        private void FrmCor_Activated(object sender, EventArgs e)
        {
            // Calls the inherited lowercase carregaDados, a different member from CarregaDados
            // above, so it runs with an empty filter every time the form is activated.
            this.carregaDados("");
        }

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
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmCor";
            this.Text = "Cor";
            this.Activated += new System.EventHandler(this.FrmCor_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
