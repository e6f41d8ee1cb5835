/*
 * Lists cash-register closing records in a grid provided by the base form. The constructor stores
 * a SELECT over caixa_ built from the field list saved for this form's name. It then adds a
 * checkbox column and calls carregaGrade to append the saved column layouts to al_colunas. Each
 * time the form is activated it calls carregaDados with an empty argument, and the new button
 * opens the detail form through the system menu.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using POJOS;
using UTEIS;
using DAO;
using BLL;

namespace FINANCEIRO
{
    public partial class FrmCaixaFechamento : FORMSPADRAO.FrmCadPadrao
    {

        public FrmCaixaFechamento()
        {
             InitializeComponent();
             carregaGradeLoad();
        }

             private void carregaGradeLoad()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                UteisForms u = new UteisForms(conn); 
                Parametro param = UteisForms.carregaParametro();
                int p = param.TotalMaximoRegistroPesquisa;
                string pi = param.PesquisaInstanea;

                FormataGradeDAO objFormataGradeDAO = new FormataGradeDAO(conn);
                string campos = objFormataGradeDAO.RetornaSql(this.Name);
                // The row limit comes from ConfiguracaoSistema, so a limit of 500 gives " SELECT
                // TOP 500 <campos>  FROM caixa_ (NOLOCK) "; the NOLOCK hint reads rows without
                // waiting on locks held by other sessions.
                this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + campos + "  FROM caixa_ (NOLOCK) ";
            }

            //Adiciona Checkbox na grid de consulta
            formataColunaDataGrid = new FormataColunaDataGrid();
            // This entry is added before carregaGrade runs, so the 30-wide checkbox column "X"
            // comes ahead of every saved column in al_colunas.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            carregaGrade();

            //Variável para armazenar os campos que serão retornados para a procedure
            campos.Add("caixa_fechamento_id");
            campos.Add("DataMovimento");
            campos.Add("turnoId");
            campos.Add("Terminal");
            campos.Add("Operador");
            campos.Add("Totalizador");
            campos.Add("ValorMovimento");
            campos.Add("ValorDigitado");
            campos.Add("Diferença");

            sColunaTab = "Banco";
            nomeDaColuna = "nome_bandeira";
            Formulario = new FrmBancoDetalhe();
        }

        /// <summary>
        /// Each column layout saved for this form's name is copied, with its width, format,
        /// visibility, freeze and alignment settings, into a new entry appended to al_colunas. An
        /// error shows the full exception text and keeps the entries already added.
        /// </summary>
        private void carregaGrade()
        {
            string nomeEcf = this.Name;
            try
            {
                ConexaoSql objConexao = new ConexaoSql();
                using (SqlConnection conn = objConexao.Open())
                {
                    FormataGradeDAO objFormataGradeDAO = new FormataGradeDAO(conn);
                    foreach (FormataGrade formataGrade in objFormataGradeDAO.TodosRegistros(nomeEcf))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }

                    objConexao.Close();
                }

             }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// FormPadrao is set to FINANCEIRO before menuPrincipal is asked to open
        /// FrmCaixaFechamentoDetalhe with an empty second argument.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
                UteisForms.FormPadrao = "FINANCEIRO";
                MenuSistema.menuPrincipal("FINANCEIRO.FrmCaixaFechamentoDetalhe", "", "RETAGUARDA");
        }

        private void FrmCaixaFechamento_Activated(object sender, EventArgs e)
        {
            // This runs every time the form is activated, so carregaDados is called again after
            // the user returns from another window.
            carregaDados("");
        }
    }
    }
