/*
 * Shows the current company's stock locations in a list grid and opens the detail form for a new
 * one. The constructor builds the controls and then runs carregaGradeLoad. That method builds the
 * SELECT from the column list saved for this form and defines the grid columns, which are a
 * leading "X" status column followed by the stored column formats. It also sets the search fields
 * and attaches a FrmLocalEstoqueDetalhe instance. Each activation reloads the data with an empty
 * filter, and the report button checks the "R" permission before printing every stock location
 * through an RDLC report.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using POJOS;
using BLL;
using FORMSPADRAO;
using RELATORIOS;
using UTEIS;
using DB;
using System.Data.SqlClient;
using DAO;
using System.Collections.Generic;
using System.Drawing;

namespace ESTOQUE
{
    public class FrmLocalEstoque : FrmCadPadrao
    {
        public FrmLocalEstoque()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the queries look up grid settings by
            // this.Name, which the designer sets to "FrmLocalEstoque".
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            ConexaoSql conn = new ConexaoSql();
            using (SqlConnection cn = conn.Open())
            {
                UteisForms ufs = new UteisForms(cn);
                Parametro pr = UteisForms.carregaParametro(); //Parâmetros
                int totReg = pr.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = pr.PesquisaInstanea;
                FormataGradeDAO formatarGrade = new FormataGradeDAO(cn);

                // RetornaSql gives the column list saved for this form, placed between TOP and
                // FROM.
                string sColuna = formatarGrade.RetornaSql(this.Name);
                // The row count comes from ConfiguracaoSistema and the rows are limited to the
                // current company. For a limit of 500 and company 3 the query reads "SELECT TOP
                // 500 <columns> FROM local_estoque le ... WHERE le.empresa_id = 3".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sColuna + 
                    "   FROM local_estoque le (NOLOCK)    INNER JOIN empresa E (NOLOCK) ON  (e.empresa_id = le.empresa_id)  WHERE le.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
            }

            //Atribuindo a lista de colunas somente para exibir status
            formataColunaDataGrid = new FormataColunaDataGrid();
            //Coluna X o mesmo que statusExportacao
            formataColunaDataGrid.NomeColuna = "X";
            // The "X" column is added before carregaGrade runs, so it is the first entry in
            // al_colunas.
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Appends the stored column formats after the "X" column.
            carregaGrade();
            // The search fields use the aliases le and e, so they must match the aliases in
            // sSqlPadrao.
            campos.Add("le.local_estoque_id ");
            campos.Add("le.nome");
            campos.Add("le.empresa_id");
            campos.Add("e.nome_empresa");
            sColunaTab = "Nome";
            nomeDaColuna = "le.nome";
            this.Formulario = new FrmLocalEstoqueDetalhe();
        }

        /// <summary>
        /// Reads every FormataGrade row saved under this form's name and appends one grid column
        /// per row. If the read fails, the full exception text is shown and the columns added so
        /// far stay in place.
        /// </summary>
        private void carregaGrade()
        {
            string sNomeFormulario = this.Name;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    List<FormataGrade> lstGrade = new List<FormataGrade>(new FormataGradeDAO(cn).TodosRegistros(sNomeFormulario));
                    foreach (FormataGrade objGrade in lstGrade)
                    {
                        // A new object is made on each pass because al_colunas keeps references,
                        // and reusing one instance would make every entry the same column.
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = objGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = objGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = objGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = objGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = objGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = objGrade.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conn.Close();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Sets the shared flag before the menu opens the detail form, so it sees it was opened
            // from the stock module.
            UteisForms.FormPadrao = "ESTOQUE"; //Variável Forms Utilizada para validar se o forms para estoque não cadastrara registros na retaguarda
            MenuSistema.menuPrincipal("ESTOQUE.FrmLocalEstoqueDetalhe", "", "RETAGUARDA");
        }

        private void FrmLocalEstoque_Activated(object sender, EventArgs e)
        {
            // Activated fires each time this window regains focus, so returning from the detail
            // form refreshes the grid.
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops with a message when the logged-in user lacks report access for this form.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                relatorio();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void relatorio()
        {
            ArrayList dados = null;
            // If loading fails, CarregaDados has already shown the error and returns null.
            dados = CarregaDados();
            var rdlc = new RelPadrao(UteisEmpresa.DadosEmpresa, dados, "rptLocalEstoque.rdlc", "DtsLocalEstoque", "", "");
            rdlc.ShowDialog();
        }
        private ArrayList CarregaDados()
        {
            try
            {
                var db = new ConexaoSql();

                using (SqlConnection cn = db.Open())
                {
                    var dao = new LocalEstoqueDAO(cn);
                    ArrayList array = new ArrayList();
                    // An empty filter asks the DAO for all records, which are copied into an
                    // ArrayList for the report.
                    foreach (LocalEstoque obj in dao.TodosRegistros(""))
                    {
                        array.Add(obj);
                    }
                    db.Close();
                    return array;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        #region CODIGO DESIGNER
        private System.ComponentModel.IContainer components = null;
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
            panel1.SuspendLayout();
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
            // FrmLocalEstoque
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmLocalEstoque";
            this.Text = "Local de Estoque";
            this.Activated += new System.EventHandler(this.FrmLocalEstoque_Activated);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
