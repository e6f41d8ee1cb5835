/*
 * Lists vehicle records in the grid inherited from FrmCadPadrao. The constructor builds the base
 * query for the veiculo table, loads the grid, registers the searchable columns and attaches
 * FrmVeiculoDetalhe as the detail form. The new button opens that same detail form through the
 * system menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FORMS
{
    public class FrmVeiculo : FORMSPADRAO.FrmCadPadrao
    {
        // Variáveis
        private System.ComponentModel.IContainer components = null;

        private string _nomeForm = "FrmVeiculo";


        public FrmVeiculo()
        {
            InitializeComponent();
            carregaGradeLoad();            
        }

        private void carregaGradeLoad()
        {
            string sCampos = new DAO.FormataGradeDAO().RetornaSql(_nomeForm);

            // With TotalMaximoRegistroPesquisa at 500 and a column list of "a, b", this yields
            // "SELECT TOP 500 a, b FROM veiculo", so the grid query is capped at the configured
            // row count.
            this.sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sCampos + "   FROM veiculo  ";

            carregaGrade(_nomeForm); // aguarda o carregamento do evento

            campos.Add("veiculo_id");
            campos.Add("nome_veiculo");
            campos.Add("placa");
            campos.Add("renavam");
            campos.Add("tara");
            

            sColunaTab = "Nome";
            nomeDaColuna = "nome_veiculo";

            this.Formulario = new FrmVeiculoDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "FORMS";
            UTEIS.MenuSistema.menuPrincipal("FORMS.FrmVeiculoDetalhe", "", "RETAGUARDA");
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
            // FrmVeiculo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmVeiculo";
            this.Text = "Veículo";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
