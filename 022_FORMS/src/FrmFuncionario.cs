/*
 * Shows employees in a grid inherited from FrmCadPadrao and opens the new-record and report
 * screens. The constructor builds a row-capped query over person rows flagged tipo_funcionario =
 * 'S', calls carregaGrade with the form name, and then sets the inherited search fields and detail
 * form. The handlers store values in static UteisForms members before MenuSistema.menuPrincipal
 * opens the target form by its qualified name.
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
    public class FrmFuncionario : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent sets Name to "FrmFuncionario", so it must come before
        /// carregaGradeLoad, which uses Name for both the column lookup and carregaGrade.
        /// </summary>
        public  FrmFuncionario()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            UteisForms.setTipo("Funcionario");

            POJOS.Parametro oResultado = UteisForms.carregaParametro();
            
            String sSql = new FormataGradeDAO().RetornaSql(Name);

            // The joins match the supplier list, and only the WHERE flag differs. A person lacking
            // an address, document, contact or matching city row drops out because the joins are
            // inner. pessoa_id 0 is excluded.
            sSqlPadrao = " SELECT TOP " + oResultado.TotalMaximoRegistroPesquisa.ToString() + " " + sSql + "   FROM pessoa P " +
                         "                                                                                INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                         "                             INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id) " +
                         "                           INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id) " +
                         "                             INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) " +
                         "                                        WHERE P.tipo_funcionario = 'S'   and P.pessoa_id <> 0 ";


            carregaGrade(this.Name);

            // For employees, the search list offers the residential phone and rg instead of the
            // company name, commercial phone and ie.
            campos.Add ("P.pessoa_id");
            campos.Add ("P.nome_pessoa");
            campos.Add ("PC.telefone_residencial");
            campos.Add ("pc.telefone_celular");
            campos.Add ("PD.cpfcnpj");
            campos.Add ("PD.rg");
            campos.Add ("c.nome_cidade");
            campos.Add ("c.estado");

            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";
            
            Formulario = new FrmPessoaDetalhe();
        }
   

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// The title and tipo_funcionario are stored before the permission check and remain set
        /// when it fails. The same column drives the grid query filter.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Funcionários";
            UteisForms.TipoPessoaRelatorio = "tipo_funcionario";
            
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //Recebe o form para montar o Nome do Formulario
            UteisForms.FormPadrao = "FORMS";

            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");

        }

        private void FrmFuncionario_Activated(object sender, EventArgs e)
        {
        }

        private void FrmFuncionario_Load(object sender, EventArgs e)
        {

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
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmFuncionario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmFuncionario";
            this.Text = "Funcionário";
            this.Activated += new System.EventHandler(this.FrmFuncionario_Activated);
            this.Load += new System.EventHandler(this.FrmFuncionario_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
