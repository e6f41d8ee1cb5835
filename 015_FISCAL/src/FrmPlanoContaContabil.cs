/*
 * Lists chart-of-accounts records in the inherited FrmCadPadrao grid. The constructor builds a
 * base query capped at the parameter's maximum search count, with columns from FormataGradeDAO,
 * names five columns in campos and sets the detail form. Each activation reloads the grid with an
 * empty filter, and Novo opens the detail form through the system menu.
 */
using FORMSPADRAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace FISCAL
{
    public class FrmPlanoContaContabil : FrmCadPadrao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public FrmPlanoContaContabil()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            Parametro pr = UteisForms.carregaParametro();
            String fGrade = new DAO.FormataGradeDAO().RetornaSql(this.Name);

            // TOP n comes from TotalMaximoRegistroPesquisa, so a value of 500 returns at most 500
            // rows.
            sSqlPadrao = " SELECT TOP " + pr.TotalMaximoRegistroPesquisa.ToString() + " " + fGrade + " FROM  plano_conta_contabil (NOLOCK) ";

            carregaGrade(this.Name);
            campos.Add("cod_nat_cc");
            campos.Add("ind_cta");
            campos.Add("nivel");
            campos.Add("cod_cta");
            campos.Add("nome_cta");

            sColunaTab = "Plano de Conta Contábil";
            Formulario = new FrmPlanoContaContabilDetalhe();
        }


        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FISCAL";
            MenuSistema.menuPrincipal("FISCAL.FrmPlanoContaContabilDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// Runs each time the form is activated, so the grid reloads whenever focus comes back to
        /// it.
        /// </summary>
        private void FrmPlanoContaContabil_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
                // 
                // btnNovo
                // 
                this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
                // 
                // FrmPlanoContaContabil
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.ClientSize = new System.Drawing.Size(1018, 601);
                this.Name = "FrmPlanoContaContabil";
                this.Text = "Plano de Conta Contábil";
                this.Activated += new System.EventHandler(this.FrmPlanoContaContabil_Activated);
                this.panel1.ResumeLayout(false);
                this.ResumeLayout(false);

        }
    }
}
