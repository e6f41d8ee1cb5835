using FORMSPADRAO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UTEIS;
using POJOS;

namespace FISCAL
{
    public class FrmCreditoPisCofins : FrmCadPadrao
    {        
        private System.ComponentModel.IContainer components = null;

        public FrmCreditoPisCofins()
        {
            InitializeComponent();                     
            
            // Must run after InitializeComponent, which sets this.Name, the key used for the grid
            // format and carregaGrade.
            carregaGradeLoad();
        }

        #region CARREGA GRADE E FORMULÁRIO AO ABRIR A TELA

        private void carregaGradeLoad()
        {
            //define a sql a ser carregada dentro da grid

            String fomartaGrade = new DAO.FormataGradeDAO().RetornaSql(this.Name);

            // Rows are capped by the system search limit and kept to the current company. The
            // column list comes from the grid format stored for this form.
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + fomartaGrade + "  FROM tipo_credito_pis_cofins_apuracao T (NOLOCK)   INNER JOIN tipo_credito_pis_cofins C (NOLOCK)ON(C.tipo_credito_pis_cofins_id = T.credito_pis_cofins_id)   WHERE T.empresa_id = " + UteisEmpresa.IdEmpresa;

            //chama metodo generico passando a sql
            carregaGrade(this.Name);

            //informa qual sera o campo chave passando ele como o proeiro campo da sql 
            campos.Add("T.tipo_credito_pis_cofins_id");
            campos.Add("C.tipo_credito_pis_cofins");
            campos.Add("T.data_competencia");
            campos.Add("T.descricao");
            campos.Add("T.valor_pis");
            campos.Add("T.valor_cofins");

            //informa qual eh o nome da coluna que voce quer exibir no momento que clica no botao editar

            sColunaTab = "Cod. Tipo Crédito";

            //informa qual eh o formulario que sera executado quando o botao novo ou editar forem clicados

            Formulario = new FrmCreditoPisCofinsDetalhe();

        }

        #endregion

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FISCAL";
            // The detail form is opened by its type name as a string, so renaming that class
            // breaks this only at run time.
            MenuSistema.menuPrincipal("FISCAL.FrmCreditoPisCofinsDetalhe", "", "RETAGUARDA");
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
            // FrmCreditoPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmCreditoPisCofins";
            this.Text = "Crédito PIS/COFINS ";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
