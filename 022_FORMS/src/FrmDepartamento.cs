/*
 * Builds the list screen for the departamento table on top of FrmCadPadrao, with the same steps as
 * FrmCor. InitializeComponent sets Name to "FrmDepartamento", and carregaGradeLoad then uses that
 * name to read the stored column list and grid layout. It fills the inherited query, column, field
 * and detail-form members, with FrmDepartamentoDetalhe as the detail form. The report button
 * checks the "R" permission, loads all Departamento rows through DepartamentoDAO and shows them in
 * RelPadrao with rptDepartamento.rdlc. Every activation calls the inherited carregaDados with an
 * empty filter.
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



namespace FORMS
{
    public class FrmDepartamento : FrmCadPadrao
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        public FrmDepartamento()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the grid and query lookups use this.Name,
            // which is set there.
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
                rSelect = DAOGrade.RetornaSql(this.Name);

                // The FROM clause carries the NOLOCK table hint. For example, a limit of 50 and
                // the list "departamento_id, nome_departamento" give " SELECT TOP 50
                // departamento_id, nome_departamento FROM departamento (NOLOCK) ".
                sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + rSelect + " FROM departamento (NOLOCK) ";


            }

            formataColunaDataGrid = new FormataColunaDataGrid();

            // Added ahead of the stored columns, so the 30-wide "X" column is always first in
            // al_colunas.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // Only two fields are registered, id and name, and nome_departamento is paired with
            // the caption "Departamento".
            this.campos.Add("departamento_id");
            this.campos.Add("nome_departamento");
            this.sColunaTab = "Departamento";
            this.nomeDaColuna = "nome_departamento";

            this.Formulario = new FrmDepartamentoDetalhe();
        }


        /// <summary>
        /// Appends one FormataColunaDataGrid per FormataGrade row stored under this form name,
        /// copying the six string settings. An exception shows its full text and keeps the columns
        /// appended so far.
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
            MenuSistema.menuPrincipal("FORMS.FrmDepartamentoDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // The "R" permission for this form and login is checked before any data is read; a
                // false result shows a notice and returns.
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

            RelPadrao Form1 = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, dR, "rptDepartamento.rdlc", "DtsDepartamento", "", "");

            Form1.ShowDialog();
        }
        private ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql conn = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conn.Open())
                {
                    DAO.DepartamentoDAO banc = new DAO.DepartamentoDAO(conexao);

                    ArrayList ar = new ArrayList();

                    foreach (Departamento pc in banc.TodosRegistros(""))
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

        private void FrmDepartamento_Activated(object sender, EventArgs e)
        {
            // Inherited lowercase carregaDados, distinct from CarregaDados, runs with an empty
            // filter each time the form is activated.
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
            this.Name = "FrmDepartamento";
            this.Text = "Departamento";
            this.Activated += new System.EventHandler(this.FrmDepartamento_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
