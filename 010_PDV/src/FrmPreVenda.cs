/*
 * Configures the pre-sale listing on top of the shared FrmCadPadrao search form. The constructor
 * sets the base query, the grid column layout, the searchable field names, the default search
 * column and the detail form. The query selects the column list returned by FormataGradeDAO for
 * this form's name and is capped with TOP. Unless the system setting allows all companies, it is
 * also limited to the current company. The layout starts with a 30-wide column headed X, followed
 * by the entries stored for this form, and Novo opens the detail form through the system menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using UTEIS;
using POJOS;
using FORMSPADRAO;
using MaskedNumber;
using POJOS.Enumeracoes;

namespace PDV
{
    public partial class FrmPreVenda : FrmCadPadrao
    {

        #region Metodos
        public FrmPreVenda()
        {
            InitializeComponent();
            this.carregaGradeLoad();
        }

        /// <summary>
        /// Runs from the constructor right after InitializeComponent, so base.Name already holds
        /// the designer value used to look up both the select list and the stored layout.
        /// </summary>
        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {
                UteisForms uf = new UteisForms(cn);

                Parametro p = UteisForms.carregaParametro();

                var TotalMaximoRegistroPesquisa = p.TotalMaximoRegistroPesquisa;
                var PesquisaInstanea = p.PesquisaInstanea;

                var sql = new DAO.FormataGradeDAO(cn).RetornaSql(base.Name);
                // Only the exact value N restricts the query to the current company; any other
                // value lists pre-sales from every company.
                if (POJOS.ConfiguracaoSistema.pre_venda_mostrar_todas_empresas == "N")
                {
                    this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +
                   "                       FROM pre_venda O (nolock) " +
                   "                       INNER JOIN pessoa P (nolock) ON (P.pessoa_id = O.vendedor_id)  WHERE o.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
                }
                else
                {
                    this.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sql +
                     "                       FROM pre_venda O (nolock) " +
                     "                       INNER JOIN pessoa P (nolock) ON (P.pessoa_id = O.vendedor_id) ";
                }

            }

            // Added before carregaGrade runs, so this X column is the first entry in al_colunas
            // and the stored entries follow it.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            this.carregaGrade();

            // Field names written with the O and P aliases used in sSqlPadrao.
            this.campos.Add("O.pre_venda_id");
            this.campos.Add("O.codigo_pre_venda");
            this.campos.Add("O.data_emissao");
            this.campos.Add("O.nome_cliente");
            this.campos.Add("O.subtotal");
            this.campos.Add("O.acrescimos");
            this.campos.Add("O.descontos");
            this.campos.Add("O.total_pre_venda");
            this.campos.Add("O.status_pre_venda");
            this.campos.Add("P.nome_pessoa");
            this.campos.Add("O.romaneio_id");
            this.campos.Add("O.nf_saida_id");
            this.campos.Add("O.venda_externa");

           

            this.sColunaTab = "Cliente";
            this.Formulario = new FrmPreVendaDetalhe();
        }

        /// <summary>
        /// Appends one al_colunas entry per stored FormataGrade row for this form, copying each
        /// setting as is. If reading fails, the full exception text is shown and any entries added
        /// before the failure remain.
        /// </summary>
        private void carregaGrade()
        {
            string sNomeForm = base.Name;

            try
            {
                //Formata grade
                ConexaoSql conexao = new ConexaoSql();
                using (SqlConnection cn = conexao.Open())
                {
                    IList<FormataGrade> list = new List<FormataGrade>(new DAO.FormataGradeDAO(cn).TodosRegistros(sNomeForm));
                    foreach (FormataGrade fg in list)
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

                    conexao.Close();
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }

        }

#endregion



        /// <summary>
        /// Sets the shared FormPadrao value before MenuSistema opens the detail form by its type
        /// name under the current module.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "PDV";
            MenuSistema.menuPrincipal("PDV.FrmPreVendaDetalhe", "", UTEIS.UteisForms.ModuloSistema);
        }

        private void FrmPreVenda_Activated(object sender, EventArgs e)
        {

        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
        }
    }
}
