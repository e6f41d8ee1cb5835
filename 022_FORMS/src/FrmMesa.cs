/*
 * Sets up a searchable list of mesa rows joined to their setor on FrmCadPadrao. It reads the row
 * cap from the parameter record and opens FrmMesaDetalhe from Novo.
 */
using DAO;
using POJOS;
using System;
using UTEIS;

namespace FORMS
{
    public class FrmMesa : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmMesa()
        {
            this.InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            POJOS.Parametro param = UteisForms.carregaParametro();

            // this.Name is "FrmMesa" here only because InitializeComponent runs first in the
            // constructor. Calling carregaGradeLoad earlier would look up the layout under
            // whatever Name held before.
            string sSql = new FormataGradeDAO().RetornaSql(this.Name);

            sSqlPadrao = " SELECT TOP " + param.TotalMaximoRegistroPesquisa.ToString() + " " + sSql + "   FROM mesa M (NOLOCK) " +
                "  INNER JOIN setor S (NOLOCK) ON (S.setor_id = M.setor_id)";

            carregaGrade(this.Name);

            // The fields carry the M and S aliases from the join, so each name is unambiguous in
            // the query.
            campos.Add("M.mesa_id");
            campos.Add("M.nome_mesa");
            campos.Add("S.nome_setor");

            sColunaTab = "Mesa";
            nomeDaColuna = "M.mesa_id";
            Formulario = new FrmMesaDetalhe();

        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMesaDetalhe", "", "RETAGUARDA");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            // FrmMesa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmMesa";
            this.Text = "Mesa";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
