/*
 * Shows a grid of rows from the convenio table on top of the shared FrmCadPadrao list form. The
 * constructor builds the grid's base SQL and column layout from per-screen settings keyed by the
 * form's Name. It then registers the key fields and FrmConvenioDetalhe as the form for editing a
 * row. Each activation reloads the data through the inherited carregaDados. New opens the detail
 * form through the system menu, and Report opens RelConvenio after a permission check.
 */
using System;
using FORMSPADRAO;                       // FrmCadPadrao
using DB;                                // ConexaoSql
using System.Data.SqlClient;         // SqlConnection (driver SQL Server)
using UTEIS;
using DAO;
using POJOS;
using RELATORIOS;
using System.Windows.Forms;          // MessageBox e enums

namespace FINANCEIRO
{
    public class FrmConvenio : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first, because the grid settings below are looked up by
        /// this.Name, which is only set to "FrmConvenio" inside it.
        /// </summary>
        public FrmConvenio()
        {
            InitializeComponent();
            carregaGradeLoad();
        }
        /// <summary>
        /// Fills the inherited list settings: the base query in sSqlPadrao, the column layout in
        /// al_colunas, the key fields in campos, and the default search column.
        /// </summary>
        private void carregaGradeLoad()
        { 
          using (SqlConnection cn = new ConexaoSql().Open())
            {
               UteisForms retorno = new UteisForms(cn);
              Parametro config =  UteisForms.carregaParametro();
                var tam = config.TotalMaximoRegistroPesquisa;
                var PesquisaInstanea = config.PesquisaInstanea;
                string sql = new FormataGradeDAO(cn).RetornaSql(this.Name);
                // With TotalMaximoRegistroPesquisa 500 and a stored column list "convenio_id,
                // nome_convenio", the result is " SELECT TOP 500 convenio_id, nome_convenio FROM
                // convenio".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql + " FROM convenio";
            }

            // This fixed 30-wide "X" column is added before carregaGrade runs, so it is always the
            // first entry in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // These are the convenio table's key and name columns.
            campos.Add("convenio_id");
            campos.Add("nome_convenio");

            sColunaTab = "Nome";
            nomeDaColuna = "nome_convenio";
            Formulario = new FrmConvenioDetalhe();
        }
        /// <summary>
        /// Appends one grid column entry to al_colunas for each formatting row stored for this
        /// screen, in the order the DAO returns them.
        /// </summary>
        private void carregaGrade()
        {
            string tela = this.Name;
            
            try
            {
                ConexaoSql bdPrincipal = new ConexaoSql();
                 
                using (SqlConnection cn = bdPrincipal.Open())
                {
                    FormataGradeDAO dao = new FormataGradeDAO(cn);
                    foreach (POJOS.FormataGrade objeto in dao.TodosRegistros(tela))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = objeto.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = objeto.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = objeto.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = objeto.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = objeto.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = objeto.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);

                    }
                    bdPrincipal.Close();
                }

            }
            catch (Exception er)
            {
                // Shows the full exception text, stack included; columns appended before the
                // failure stay in al_colunas.
                MessageBox.Show(er.ToString());
            }
        }

        private void relatorio()
        {
            RelConvenio rl = new RelConvenio(UteisEmpresa.DadosEmpresa);
            rl.ShowDialog();
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Opens the detail form by its fully qualified type name through the system menu, not
            // by constructing it here.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmConvenioDetalhe", "", "RETAGUARDA");
        }

        private void FrmConvenio_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so the grid is reloaded whenever the user returns to this
            // window.
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the report right for this screen and the logged-in user before anything
                // is built.
                if (!UteisForms.Permissoes("R", this.Name, POJOS.ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                this.relatorio();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Name set here is the key used for grid settings and report permissions, so renaming
        /// it changes which stored configuration applies.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmConvenio";
            this.Text = "Cadastro de Convênio";
            this.Activated += new System.EventHandler(this.FrmConvenio_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
