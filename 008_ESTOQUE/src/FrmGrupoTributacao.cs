/*
 * Lists tax groups in the search grid inherited from FrmCadPadrao, and adds a new-record button
 * and a printed report. The constructor sets up the grid once. It builds the base query
 * sSqlPadrao, adds a fixed leading column, appends the column formats stored for this screen's
 * Name, then sets the searchable fields and the detail form. Each activation reloads the grid
 * through the inherited carregaDados. The report path checks permission, reads every group through
 * GrupoTributacaoDAO and passes the list to RelPadrao.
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
    public partial class FrmGrupoTributacao : FORMSPADRAO.FrmCadPadrao
    {
        public FrmGrupoTributacao()
        {
            InitializeComponent();
            // InitializeComponent must run first because it sets this.Name, which is the key for
            // both the stored select list and the stored column formats.
            carregaGradeLoad();
        }

        void carregaGradeLoad()
        {
            ConexaoSql conn = new ConexaoSql();
            // The connection is opened only to read parameters and the column SQL, and it is
            // disposed when the using block ends.
            using (var cn = conn.Open())
            {
                UteisForms uteis = new UteisForms(cn);
                Parametro parametro = UteisForms.carregaParametro();
                int totalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstanea = parametro.PesquisaInstanea;
                FormataGradeDAO bcf = new FormataGradeDAO(cn);
                // RetornaSql returns the select list stored for this screen's Name. It is placed
                // between TOP n and FROM, so this list and the formats read later by carregaGrade
                // share the same key.
                string sql = bcf.RetornaSql(this.Name);

                // Example: with a limit of 500 and a stored list "GT.a, GT.b", the text becomes "
                // SELECT TOP 500 GT.a, GT.b   FROM grupo_tributacao GT (NOLOCK) INNER JOIN ...".
                // The limit is taken from ConfiguracaoSistema, not from the parametro locals
                // above. The inner join leaves out groups whose aliquota_ecf_id has no
                // aliquota_ecf row, and NOLOCK reads without waiting on shared locks.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql + "   FROM grupo_tributacao GT  (NOLOCK) "
                           + "\tINNER JOIN aliquota_ecf AE ON (AE.aliquota_ecf_id = GT.aliquota_ecf_id)  ";
            }

            // The 30-wide "X" column is added before carregaGrade appends the stored columns, so
            // it stays the first entry of al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            // campos lists the fields offered for searching, using the same table aliases as the
            // query. nomeDaColuna makes GT.nome_grupo the default search field, shown under the
            // tab title "Descrição".
            campos.Add("GT.grupo_tributacao_id");
            campos.Add("GT.nome_grupo");
            campos.Add("AE.nome_aliquota_ecf");
            sColunaTab = "Descrição";
            nomeDaColuna = "GT.nome_grupo";
            // A single detail form instance is created here and kept in Formulario for the
            // inherited grid code.
            Formulario = new FrmGrupoTributacaoDetalhe();
        }
        
        /// <summary>
        /// Appends one FormataColunaDataGrid for each FormataGrade row stored for this screen, in
        /// the order the DAO returns them. On error the full exception text, including the stack,
        /// is shown, and any columns already added remain in al_colunas.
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
        /// Sets UteisForms.FormPadrao to ESTOQUE, then opens the detail screen through the main
        /// menu by its type name.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmGrupoTributacaoDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// The report is built only when Permissoes grants "R" to the logged-in user for this
        /// screen. Any exception, including one from the report dialog, is shown as a message.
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
            RelPadrao rp = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayList, "rptGrupoTributacao.rdlc", "DtsGrupoTributacao", "", "");
            rp.ShowDialog();
        }

        ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (var cn = conn.Open())
                {
                    GrupoTributacaoDAO bcp = new GrupoTributacaoDAO(cn);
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

        /// <summary>
        /// Runs on every activation, for example on returning from the detail form, so the grid
        /// shows changes made there.
        /// </summary>
        private void FrmGrupoTributacao_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }
    }
}
