/*
 * Sets up a searchable list of MEDICO rows on FrmCadPadrao. The constructor builds the layout,
 * then sets the base query, grid, field list, tab caption and FrmMedicoDetalhe as the detail form,
 * and Novo opens that detail screen through MenuSistema.
 */
using DAO;
using POJOS;
using System;
using UTEIS;

namespace FORMS
{
    public class FrmMedico : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;
        string _nomeForm = "FrmMedico";

        public FrmMedico()
        {
            this.InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            string sSql = new FormataGradeDAO().RetornaSql(_nomeForm);

            // The column list comes from FormataGradeDAO for "FrmMedico", and the row cap comes
            // from ConfiguracaoSistema.TotalMaximoRegistroPesquisa.
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSql + "   FROM MEDICO  ";

            carregaGrade(_nomeForm);

            campos.Add("medico_id");
            campos.Add("nome_medico");
            campos.Add("registro");
            campos.Add("nome_medico");

            // The tab caption is "Nome" while the bound column is nome_medico.
            sColunaTab = "Nome";
            nomeDaColuna = "nome_medico";
            Formulario = new FrmMedicoDetalhe();

        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmMedicoDetalhe", "", "RETAGUARDA");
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
            // FrmMedico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmMedico";
            this.Text = "FrmMedico";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
