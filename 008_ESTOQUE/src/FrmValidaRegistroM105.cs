/*
 * Lists rows of the valida_registro_M105 table in the base form's grid, joined to the CFOP,
 * PIS/COFINS calculation-base nature and credit-type tables. The constructor builds the base query
 * and field list once. Each activation reloads the grid, and the New button opens the detail form
 * through the system menu.
 */
using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using DAO;
namespace ESTOQUE
{
	public class FrmValidaRegistroM105 : FORMSPADRAO.FrmCadPadrao
	{
        private System.ComponentModel.IContainer components = null;
        public FrmValidaRegistroM105()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            Parametro parametro = new Parametro();
            parametro = UteisForms.carregaParametro();

            FormataGradeDAO info = new FormataGradeDAO();
            // The column list comes from the grid format stored under this form's Name, so
            // InitializeComponent must run first to set Name.
            string sInfo = info.RetornaSql(this.Name);

            // TOP caps the rows at the configured maximum search total, so a setting of 500 yields
            // SELECT TOP 500. The inner joins drop M105 rows that have no matching CFOP, nature or
            // credit type.
            sSqlPadrao = " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa.ToString() + " " + sInfo +
                         "   \t   FROM  valida_registro_M105 M (NOLOCK)" +
                         "   INNER JOIN cfop C (NOLOCK)" +
                         "ON(C.cfop = M.cfop)" +
                         "   INNER JOIN natureza_base_calculo_pis_cofins N(NOLOCK) " +
                         "ON(N.natureza_base_calculo_pis_cofins = M.natureza_base_calculo_pis_cofins)" +
                         "  INNER JOIN tipo_credito_pis_cofins T(NOLOCK) " +
                         "ON(T.tipo_credito_pis_cofins = M.tipo_credito_pis_cofins)  ";

            this.carregaGrade(this.Name);

            // Field names carry the table aliases used in the query above.
            this.campos.Add("M.valida_registro_M105_id");
            this.campos.Add("M.cfop");
            this.campos.Add("C.nome_cfop");
            this.campos.Add("M.natureza_base_calculo_pis_cofins");
            this.campos.Add("N.nome_natureza_base_calculo_pis_cofins");
            this.campos.Add("M.tipo_credito_pis_cofins");
            this.campos.Add("M.tipo_credito_pis_cofins");
            this.campos.Add("T.nome_tipo_credito_pis_cofins"); 
            this.sColunaTab = "CFOP";
            this.Formulario = new FrmValidaRegistroM105Detalhe();
        }
        private void FrmValidaRegistroM105_Activated(object sender, EventArgs e)
        {
            // Runs on every activation with an empty string as the argument, including when focus
            // returns from another window.
            carregaDados("");
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // Sets the module name before opening the detail form by its full type name.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmValidaRegistroM105Detalhe", "", "RETAGUARDA");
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
            // FrmValidaRegistroM105
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmValidaRegistroM105";
            this.Text = "ValidaRegistro M105";
            this.Activated += new System.EventHandler(this.FrmValidaRegistroM105_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
