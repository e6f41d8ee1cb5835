/*
 * Lists CFOP rows in the inherited search grid and sets FrmCfopDetalhe as its detail form. The
 * constructor builds the grid's query and column layout once. The query is a TOP-limited SELECT
 * over cfop using the field list stored for this form's name, and the columns are a fixed narrow
 * "X" column followed by the stored column formats in order. Every activation reloads the grid
 * through the inherited carregaDados. The report button checks report permission and prints all
 * CfopDevolucao rows through RelPadrao.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace ESTOQUE
{
    public class FrmCfop : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmCfop()
        {
            InitializeComponent();
            // Runs in the constructor, so the query and columns are fixed before the first reload
            // on Activated.
            carregaGradeLoad();
        }
        private void carregaGradeLoad()
        {
            // The connection is needed only to read the stored field list and is closed before the
            // column setup below.
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                UteisForms utForms = new UteisForms(conn);
                Parametro _Parametros = UteisForms.carregaParametro();

                int TotalReg = _Parametros.TotalMaximoRegistroPesquisa;
                string _pesquisaInstaneaDo = _Parametros.PesquisaInstanea;

                FormataGradeDAO fgDAO = new FormataGradeDAO(conn);
                // The select list stored for this form's Name is spliced verbatim into sSqlPadrao;
                // with a limit of 500 the query starts SELECT TOP 500 followed by those fields.
                string campos = fgDAO.RetornaSql(this.Name);

                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + campos + "   FROM cfop (NOLOCK) ";
            }
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Added first so the 30-wide "X" column comes before the stored columns that
            // carregaGrade appends.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";

            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();

            // The local string campos went out of scope with the using block, so these Add calls
            // go to the inherited campos collection.
            campos.Add("cfop");
            campos.Add("nome_cfop");
            // Pairs the caption Descrição with the nome_cfop column.
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_cfop";

            // Detail form instance held by the base list form.
            Formulario = new FrmCfopDetalhe();
        }

        private void carregaGrade()
        {
            string nomeform = this.Name;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    FormataGradeDAO fgDAO = new FormataGradeDAO(conexao);

                    List<FormataGrade> ListagemGrade = new List<FormataGrade>(fgDAO.TodosRegistros(nomeform));
                    foreach (POJOS.FormataGrade item in ListagemGrade)
                    {

                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = item.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = item.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = item.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = item.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = item.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = item.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text; any columns added before the failure stay in
                // al_colunas.
                MessageBox.Show(ex.ToString());
            }
        }

        #region Eventos

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Sets the default module before MenuSistema opens the detail form by its type name
            // with an empty key.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCfopDetalhe", "", "RETAGUARDA");
        }

        private void FrmCfopDevolucao_Activated(object sender, EventArgs e)
        {
            // Reloads the grid with an empty filter on every activation, such as when focus
            // returns from the detail form.
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Report access is checked for this form name and the logged-in user; without it
                // the report is not built.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                relatorio();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void relatorio()
        {
            ArrayList al_dados = null;
            al_dados = this.CarregaDados();

            // Feeds the company data and the loaded rows to rptCfopDevolucao.rdlc under the
            // dataset name DtsCfopDevolucao.
            RelPadrao _RelPadrao = new RelPadrao(UteisEmpresa.DadosEmpresa, al_dados, "rptCfopDevolucao.rdlc", "DtsCfopDevolucao", "", "");
            _RelPadrao.ShowDialog();
        }

        /// <summary>
        /// Collects all CfopDevolucao rows with an empty filter; on any error it shows the message
        /// and returns null.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection SqlCon = conn.Open())
                {
                    CfopDevolucaoDAO _CfopDevolucaoDAO = new CfopDevolucaoDAO(SqlCon);
                    ArrayList retorno = new ArrayList();
                    
                    foreach (CfopDevolucao rd in _CfopDevolucaoDAO.TodosRegistros(""))
                    {
                        retorno.Add(rd);
                    }
                    conn.Close();
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }



        #endregion

        ///<summary>Dispose </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases components before the base form disposes its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        ///<summary>InitializeComponent </summary>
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
            // FrmCfop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmCfop";
            this.Text = "CFOP";
            this.Activated += new System.EventHandler(this.FrmCfopDevolucao_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
