/*
 * Lists cattle rows from the GADO table in an inherited grid and opens FrmGadoDetalhe for new
 * entries. Unlike the person lists, it reads the row limit straight from ConfiguracaoSistema and
 * sets no nomeDaColuna.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using BLL;
using DAO;
using POJOS;
using FORMSPADRAO;

namespace FORMS
{
    public class FrmGado : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components = null;

        public FrmGado()
        {
            InitializeComponent();            
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {

            String sSql = new FormataGradeDAO().RetornaSql(Name);

            // NOLOCK is a SQL Server hint that reads without shared locks, so rows from
            // uncommitted transactions can appear. With no WHERE clause, TOP is the only limit.
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSql + " FROM GADO  (NOLOCK)  ";

            carregaGrade(this.Name);

            campos.Add("gado_id");
            campos.Add("nome_gado");

            sColunaTab = "Nome";

            Formulario = new FrmGadoDetalhe();

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGadoDetalhe", "", "RETAGUARDA");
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
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmGado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmGado";
            this.Text = "FrmGado";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
