/*
 * Lists "historico" records in the grid of the shared FrmCadPadrao list screen, builds that
 * screen's query and column layout when constructed, and opens FrmHistoricoDetalhe for editing and
 * a report of every record. The constructor runs InitializeComponent first, which sets Name to
 * "FrmHistorico", and only then carregaGradeLoad, because both the column SQL and the column
 * layout are looked up by that name. Each activation reloads the grid through the base
 * carregaDados with an empty filter.
 */
using DB;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using DAO;
using BLL;
using RELATORIOS;

namespace FINANCEIRO
{
    public class FrmHistorico : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmHistorico()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        /// <summary>
        /// Fills the base-class fields the list screen works from: sSqlPadrao, al_colunas, campos,
        /// sColunaTab, nomeDaColuna and Formulario. The fixed "X" column is added before
        /// carregaGrade runs, so it is always the first entry in al_colunas, ahead of every
        /// configured column.
        /// </summary>
        void carregaGradeLoad()
        {
            using (SqlConnection Conn = new ConexaoSql().Open())
            {

                UteisForms uteis = new UteisForms(Conn);
                Parametro param = UteisForms.carregaParametro();
                int iTotalMaximoRegistroPesquisa = param.TotalMaximoRegistroPesquisa;
                string PesquisaInstantanea = param.PesquisaInstanea;

                FormataGradeDAO form_dao = new FormataGradeDAO(Conn);

                string sSqlFormataGrade = form_dao.RetornaSql(this.Name);

                // The text from RetornaSql sits between TOP and FROM, so it serves as the select
                // list; with a limit of 500 the query begins " SELECT TOP 500 ", then that list,
                // and ends with "FROM historico (NOLOCK) ".
                this.sSqlPadrao = " SELECT TOP "
                               + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " "
                               + sSqlFormataGrade
                               + "           FROM historico (NOLOCK) ";
            }

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            this.carregaGrade();
            this.campos.Add("historico_id");
            this.campos.Add("nome_historico");
            this.sColunaTab = "historico";
            this.nomeDaColuna = "nome_historico";
            this.Formulario = new FrmHistoricoDetalhe();
        }

        /// <summary>
        /// Appends one grid column for each FormataGrade row stored under this form's name, copying
        /// every setting unchanged. On any error the full exception text is shown, and al_colunas
        /// keeps only the columns added before the failure.
        /// </summary>
        void carregaGrade()
        {
            string sNomeForm = this.Name;

            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection Conn = cx.Open())
                {

                    FormataGradeDAO form_dao = new FormataGradeDAO(Conn);

                    foreach (FormataGrade fg in form_dao.TodosRegistros(sNomeForm))
                    {
                        
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = fg.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = fg.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = fg.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = fg.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = fg.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = fg.AlinharColuna;
                        this.al_colunas.Add(formataColunaDataGrid);
                    }
                    cx.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Opens FrmHistoricoDetalhe through MenuSistema.menuPrincipal by its full type name, after
        /// setting the static UteisForms.FormPadrao to "FINANCEIRO".
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmHistoricoDetalhe", "", "RETAGUARDA");
        }

        private void FrmHistorico_Activated(object sender, EventArgs e)
        {
            this.carregaDados("");
        }

        /// <summary>
        /// Shows the report only when UteisForms.Permissoes approves the "R" check for this form
        /// and the logged-in id. A refusal shows a notice and returns, and an exception from the
        /// check or the report is shown as an error.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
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
        /// Passes the company data, the list of all records, the definition "rptHistorico.rdlc" and
        /// the dataset name "DtsHistorico" to RelPadrao, then shows it modally.
        /// </summary>
        void relatorio()
        {
            System.Collections.ArrayList al_dados = null;

            al_dados = CarregaDados();

            RelPadrao Rel = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa,al_dados, "rptHistorico.rdlc", "DtsHistorico","","");
            Rel.ShowDialog();
        }

        private System.Collections.ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection Conn = cx.Open())
                {

                    HistoricoDAO dao = new HistoricoDAO(Conn);

                    System.Collections.ArrayList al = new System.Collections.ArrayList();

                    foreach (Historico f in dao.TodosRegistros(""))
                    {
                        al.Add(f);    
                    }
                    cx.Close();
                    return al;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Wires the button and Activated handlers and sets Name, which carregaGradeLoad reads for
        /// its lookups.
        /// </summary>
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
            // FrmHistorico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmHistorico";
            this.Text = "Histórico";
            this.Activated += new System.EventHandler(this.FrmHistorico_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
