/*
 * Lists payment methods on a FrmCadPadrao screen. The constructor builds the grid query from
 * stored column settings for this form name and sets the column formats, the search column and the
 * detail form. Each time the form becomes active, the base grid is reloaded. The new button opens
 * the detail form through the system menu. The report button checks report permission, then sends
 * every payment method to RelPadrao.
 */
using BLL;
using DAO;
using DB;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmFormaPagamento : FORMSPADRAO.FrmCadPadrao
    {
        public FrmFormaPagamento()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it reads this.Name, which the designer sets.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection conexao = new ConexaoSql().Open())
            {
                UteisForms uf_utilitario = new UteisForms(conexao);

                POJOS.Parametro parametro = UteisForms.carregaParametro();
                int TotalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                string PesquisaInstanea = parametro.PesquisaInstanea;


                // The column list of the SELECT comes from the stored grid configuration keyed by
                // this form's name.
                string Sql2 = new DAO.FormataGradeDAO(conexao).RetornaSql(this.Name);


                // TOP caps the rows with ConfiguracaoSistema.TotalMaximoRegistroPesquisa.
                this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa +" " +Sql2+"   FROM forma_pagamento (NOLOCK) ";
          
            }
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            // A fixed "X" column, 30 wide, goes first in al_colunas, ahead of the stored columns
            // that carregaGrade appends.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();
            // The id and name fields, plus the search column "Descrição" mapped to
            // nome_forma_pagamento, are stored in fields of the base form.
            campos.Add("forma_pagamento_id");
            campos.Add("nome_forma_pagamento");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_forma_pagamento";
            // Detail form instance kept by the base form for this screen.
            Formulario = new FrmFormaPagamentoDetalhe();
        }

        /// <summary>
        /// Appends one column format per stored FormataGrade row for this form name, in the order
        /// the DAO returns them. On an error it shows the full exception text and keeps any columns
        /// already added.
        /// </summary>
        private void carregaGrade()
        {
            string Formulario = this.Name;
            try
            {
                DB.ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    foreach (FormataGrade itemimprimir in new FormataGradeDAO(conexao).TodosRegistros(Formulario))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = itemimprimir.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = itemimprimir.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = itemimprimir.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = itemimprimir.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = itemimprimir.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = itemimprimir.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conn.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
                private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before menuPrincipal, which opens the detail form by its type name
            // under the RETAGUARDA module.
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmFormaPagamentoDetalhe", "", "RETAGUARDA");
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks report permission for the current login before any data is loaded.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                this.relatorio();
            }
            catch (Exception p)
            {
                MessageBox.Show(p.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        private void relatorio()
        {
            ArrayList al_resultado = null;
            al_resultado = CarregaDados();
            RelPadrao relPadrao = new RelPadrao(UteisEmpresa.DadosEmpresa, al_resultado, "rptFormaPagamento.rdlc", "DtsFormaPagamento");
            relPadrao.ShowDialog();
        }
        private ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql conn = new ConexaoSql();
                using (SqlConnection conexao = conn.Open())
                {
                    FormaPagamentoDAO dao = new FormaPagamentoDAO(conexao);
                    ArrayList al_Lista = new ArrayList();
                    foreach (FormaPagamento itemimprimir in dao.TodosRegistros(""))
                    {
                        al_Lista.Add(itemimprimir);
                    }
                    conn.Close();

                    return al_Lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }
        private void FrmFormaPagamento_Activated(object sender, EventArgs e)
        {
            // Reloads the grid with an empty filter every time the form becomes active, for
            // example after returning from the detail form.
            base.carregaDados("");
        }
    }
}
