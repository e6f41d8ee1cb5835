/*
 * Lists IBPT records in the search grid inherited from FrmCadPadrao, with a button that opens
 * FrmIbptDetalhe and a report of all rows. All setup happens once in the constructor: the base
 * query over the ibpt table, a fixed leading column, the column formats stored for this screen's
 * Name, and the fourteen searchable fields. Each activation reloads the grid through carregaDados.
 * The report path checks the "R" permission before reading every row through IbptDAO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DB;
using RELATORIOS;
using POJOS;
using BLL;
using DAO;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmIbpt : FORMSPADRAO.FrmCadPadrao
    {
        public FrmIbpt()
        {
            InitializeComponent();
            // carregaGradeLoad needs the Name set by InitializeComponent, because both the stored
            // select list and the column formats are looked up by it.
            carregaGradeLoad();
        }
        
        void carregaGradeLoad()
        {
            ConexaoSql conn = new ConexaoSql();
            using (var cn = conn.Open())
            {
                UteisForms uteis = new UteisForms(cn);
                Parametro parametro = UteisForms.carregaParametro();
                int totalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstanea = parametro.PesquisaInstanea;
                FormataGradeDAO bcf = new FormataGradeDAO(cn);
                // The select list stored for this screen's Name is placed into the query. For
                // example, a limit of 500 and the list "codigo, descricao" give " SELECT TOP 500
                // codigo, descricao FROM ibpt  ". The query has no join and no NOLOCK hint, and
                // the limit comes from ConfiguracaoSistema rather than from the parametro locals.
                string sql = bcf.RetornaSql(this.Name);

                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql + " FROM ibpt  ";
            }

            // Added before carregaGrade runs, so the 30-wide "X" column stays first in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();
            // The field names are unqualified, matching the single-table query. nomeDaColuna makes
            // descricao the default search field, shown under the "Descrição" tab.
            campos.Add("ibpt_id");
            campos.Add("codigo");
            campos.Add("ex");
            campos.Add("tipo");
            campos.Add("descricao");
            campos.Add("nacionalfederal");
            campos.Add("importadosfederal");
            campos.Add("estadual");
            campos.Add("municipal");
            campos.Add("vigenciainicio");
            campos.Add("vigenciafim");
            campos.Add("chave");
            campos.Add("versao");
            campos.Add("fonte");
            sColunaTab = "Descrição";
            nomeDaColuna = "descricao";
            // A single FrmIbptDetalhe is created and kept in Formulario for the inherited grid
            // code.
            Formulario = new FrmIbptDetalhe();
        }
        
        /// <summary>
        /// Appends one FormataColunaDataGrid for each FormataGrade row stored for this screen, in
        /// the order the DAO returns them. On error the full exception text is shown, and any
        /// columns added so far remain.
        /// </summary>
        void carregaGrade()
        {
            string pNomeTela = this.Name;

            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (var cn = conn.Open())
                {
                    FormataGradeDAO bcf = new FormataGradeDAO(cn);
                    List<FormataGrade> lp = new List<FormataGrade>(bcf.TodosRegistros(pNomeTela));

                    foreach (var p in lp)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = p.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = p.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = p.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = p.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = p.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = p.AlinharColuna;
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
        
        /// <summary>
        /// Sets UteisForms.FormPadrao to ESTOQUE first, then opens the detail screen by its type
        /// name through the main menu.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmIbptDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// Reloads the grid with an empty filter on each activation, so rows changed in the detail
        /// screen appear on return.
        /// </summary>
        private void FrmIbpt_Activated(object sender, EventArgs e)
        {
           carregaDados("");
        }

        /// <summary>
        /// Builds the report only if Permissoes grants "R" to the logged-in user on this screen.
        /// Any exception is shown as a message.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                relatorio();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void relatorio()
        {
            ArrayList arrayList = null;
            arrayList = CarregaDados();
            // The rows are passed together with the company data from UteisEmpresa, the report
            // file rptIbpt.rdlc and the data set name DtsIbpt, and the dialog is shown modally.
            RelPadrao rp = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptIbpt.rdlc", "DtsIbpt", "", "");
            rp.ShowDialog();
        }

        ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (var cn = conn.Open())
                {
                    IbptDAO bcp = new IbptDAO(cn);
                    ArrayList lp = new ArrayList();

                    foreach (var p in bcp.TodosRegistros(""))
                    {
                        lp.Add(p);
                    }
                    conn.Close();
                    return lp;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }
    }
}
