/*
 * Builds the search grid for ICMS apuração adjustment records and opens the detail form. The query
 * joins ajuste_apuracao to ajuste and keeps only rows of the current company. The number of rows
 * is capped by TotalMaximoRegistroPesquisa, and the column list comes from a grid formatter keyed
 * by the form name. The base-class fields sSqlPadrao, campos, sColunaTab and Formulario are filled
 * here. The New button opens the detail form through the system menu, and every activation calls
 * carregaDados again.
 */
using System;
using UTEIS;
using System.Windows.Forms;

namespace FISCAL
{//Classe principal que chama a pesquisa de registros

    public class FrmAjusteApuracao : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmAjusteApuracao()
        {
            // InitializeComponent must run before carregaGradeLoad because it sets this.Name, the
            // key passed to RetornaSql and carregaGrade.
            InitializeComponent();

            carregaGradeLoad();
        }

        /// <summary>
        /// Carrega Grid para pesquisa
        /// </summary>
        private void carregaGradeLoad()
        {
            //Configura Grid
            var formata = new DAO.FormataGradeDAO();
            String query;

            query = formata.RetornaSql(this.Name);

            // The statement is put together from text: with a limit of 500 and a column list
            // "AA.descricao", it starts "SELECT TOP 500 AA.descricao FROM ajuste_apuracao AA". The
            // company id comes last, in the WHERE clause.
            sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa
                + " " + query + "  FROM ajuste_apuracao AA (NOLOCK)"
                + "   INNER JOIN ajuste A (NOLOCK)ON(A.ajuste_id = AA.ajuste_id)"
               + "   WHERE AA.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            carregaGrade(this.Name);

            // These names qualify the columns with the same AA and A aliases that the query uses.
            campos.Add("AA.ajuste_apuracao_id");
            campos.Add("A.cod_ajur");
            campos.Add("AA.data_competencia");
            campos.Add("AA.descricao");
            campos.Add("AA.valor");


            sColunaTab = "Cod. Ajuste";
            Formulario = new FrmAjusteApuracaoDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmAjusteApuracaoDetalhe", "", "RETAGUARDA");
        }

        private void FrmAjusteApuracao_Activated(object sender, EventArgs e)
        {
            // Runs on every activation with an empty argument, including when the form regains
            // focus after the detail form closes.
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

        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmAjusteApuracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmAjusteApuracao";
            this.Text = "Ajuste de Apuração - ICMS";
            this.Activated += new System.EventHandler(this.FrmAjusteApuracao_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
