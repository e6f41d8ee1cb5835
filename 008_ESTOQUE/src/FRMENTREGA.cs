/*
 * Shows the current company's deliveries in a grid inherited from FrmCadPadrao. The constructor
 * sets up the grid: it builds the base SQL and the column layout, and lists the searchable fields.
 * The first column is a fixed 30-wide "X" column, followed by the columns stored for this form's
 * name. Every time the form is activated it calls carregaDados with an empty string. The new and
 * report buttons open other forms by type name through MenuSistema.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using BLL;
using DB;

using POJOS;
using DAO;
using UTEIS;
using FORMSPADRAO;

using System.Drawing;

namespace ESTOQUE
{
    public class FrmEntrega : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmEntrega()
        {
            this.InitializeComponent();
            // This has to run after InitializeComponent, because that is where Name becomes
            // "FrmEntrega". Both the column lookup and the layout lookup use this.Name as their
            // key.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {

            using (SqlConnection conn = new ConexaoSql().Open())
            {
                UteisForms uteisForms = new UteisForms(conn);
                Parametro parametro = UteisForms.carregaParametro();
                Int32 TotalMaximoRegistroPesquisa = parametro.TotalMaximoRegistroPesquisa;
                string PesquisaInstanea = parametro.PesquisaInstanea;
                // The SELECT column list is read from FormataGradeDAO for this form's name, so the
                // visible columns come from stored configuration rather than this code.
                var nom_coluna = new FormataGradeDAO(conn).RetornaSql(this.Name);

                // Because of the inner joins on pessoa_endereco and produto, deliveries with no
                // address row or no product row drop out. The left join on cidade keeps rows whose
                // IBGE code has no matching city. DISTINCT removes rows that would repeat when a
                // person has several addresses but no address column is selected.
                base.sSqlPadrao = " SELECT DISTINCT " + nom_coluna + "  FROM entrega A "
                                + " INNER JOIN nf_saida NS (NOLOCK) ON (NS.nf_saida_id = A.nf_saida_id) "
                                + " INNER JOIN pessoa P (NOLOCK) ON (NS.pessoa_id = P.pessoa_id) "
                                + "  INNER JOIN pessoa_endereco PE (NOLOCK) ON (p.pessoa_id = PE.pessoa_id)"
                                + " LEFT JOIN cidade cid (NOLOCK) ON (cid.cod_cidade = PE.codibge)"
                                + "  INNER JOIN produto PR (NOLOCK) ON (PR.produto_id = A.produto_id) "
                                + "  WHERE a.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "";
            }

            // This is added before carregaGrade so that "X" is always the first entry in
            // al_colunas.
            base.formataColunaDataGrid = new FormataColunaDataGrid();
            base.formataColunaDataGrid.NomeColuna = "X";
            base.formataColunaDataGrid.TamanhoColuna = "30";
            base.formataColunaDataGrid.FormatoColuna = "";
            base.formataColunaDataGrid.InvisivelColuna = "";
            base.formataColunaDataGrid.TravarColuna = "";
            base.formataColunaDataGrid.AlinharColuna = "";
            base.al_colunas.Add(formataColunaDataGrid);
            carregaGrade();
            // These names use the query aliases A, NS and P, so they must stay in step with the
            // joins above.
            base.campos.Add("A.nf_saida_id");
            base.campos.Add("NS.pre_venda_id");
            base.campos.Add("NS.data_saida");
            base.campos.Add("P.nome_pessoa");
            base.campos.Add("A.data_previsao_entrega");
            base.sColunaTab = "Cliente";
            base.nomeDaColuna = "P.nome_pessoa";
            base.Formulario = new FrmEntregaDetalhe();


        }

        private void carregaGrade()
        {

            String nome_grade = this.Name;


            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection conn = conexaoSql.Open())
                {

                    // One FormataColunaDataGrid is appended per stored row, in the order the DAO
                    // returns them.
                    List<FormataGrade> formataGrades = new List<FormataGrade>(new FormataGradeDAO(conn).TodosRegistros(nome_grade));

                    foreach (FormataGrade formataGrade in formataGrades)
                    {
                        base.formataColunaDataGrid = new FormataColunaDataGrid();
                        base.formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        base.formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        base.formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        base.formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        base.formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        base.formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;

                        base.al_colunas.Add(formataColunaDataGrid);
                    }

                    conexaoSql.Close();
                }
            }
            catch (System.Exception erro)
            {
                // On failure the full exception text is shown, and al_colunas keeps whatever
                // columns were added before the error.
                MessageBox.Show(erro.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before the call so it is in place when the detail form is opened
            // by its type name.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmEntregaDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                relatorio();

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message.ToString(), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


        }

        private void relatorio()
        {
            UteisForms.FormPadrao = "ESTOQUE";
            // Unlike btnNovo_Click, which passes the fixed "RETAGUARDA", this passes the module
            // from ConfigFrenteCaixa.
            MenuSistema.menuPrincipal("ESTOQUE.FrmEntregaRelatorio", "", ConfigFrenteCaixa.Modulo);
        }

        private void FrmEntrega_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the form regains focus, so the grid is reloaded after
            // returning from the detail or report form.
            carregaDados("");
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
        /// btnNovo starts disabled here, so its click handler only runs once something else enables
        /// the button.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Size = new System.Drawing.Size(994, 57);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Enabled = false;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmEntrega
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmEntrega";
            this.Text = "Entrega";
            this.Activated += new System.EventHandler(this.FrmEntrega_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
