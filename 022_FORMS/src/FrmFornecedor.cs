/*
 * Shows suppliers in a grid inherited from FrmCadPadrao and opens the related new-record and
 * report screens. The constructor builds a row-capped SQL query over person rows flagged
 * tipo_fornecedor = 'S', calls carregaGrade with the form name, and then fills the inherited
 * search fields and detail form. The button handlers set static UteisForms members first, and then
 * MenuSistema.menuPrincipal opens another form by its namespace-qualified name.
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
    public class FrmFornecedor : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent has to run first because it sets Name to "FrmFornecedor", and
        /// carregaGradeLoad passes that name to FormataGradeDAO and carregaGrade.
        /// </summary>
        public FrmFornecedor()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            UteisForms.setTipo("Fornecedor");

            POJOS.Parametro oResultado = UteisForms.carregaParametro();

            String sSql = new FormataGradeDAO().RetornaSql(Name);

            // The column list comes from FormataGradeDAO for this form. With a maximum of 500, the
            // text starts " SELECT TOP 500 " and is followed by those columns. The inner joins
            // keep only persons that have an address, a document, a contact and a city matching
            // the address codibge. pessoa_id 0 is always left out.
            sSqlPadrao = " SELECT TOP " + oResultado.TotalMaximoRegistroPesquisa.ToString() + " " + sSql + "   FROM pessoa P " +
                         "                                                                                INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                         "                             INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id) " +
                         "                           INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id) " +
                         "                             INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) " +
                         "                                        WHERE P.tipo_fornecedor = 'S'  and P.pessoa_id <> 0 ";

            carregaGrade(this.Name);

            // These search columns use the same table aliases as the query above and are added
            // only after carregaGrade has run.
            campos.Add ("P.pessoa_id" );
            campos.Add ("P.nome_pessoa");
            campos.Add ("P.razao_social");
            campos.Add ("PC.telefone_comercial");
            campos.Add ("pc.telefone_celular");
            campos.Add ("PD.cpfcnpj");
            campos.Add ("PD.ie");
            campos.Add ("c.nome_cidade");
            campos.Add ("c.estado");

            sColunaTab = "Nome";
            nomeDaColuna = "nome_pessoa";

            Formulario = new FrmPessoaDetalhe ();
        }
        
        /// <summary>
        /// The FormPadrao value matches the namespace prefix of the form name passed to
        /// menuPrincipal.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", "RETAGUARDA");
        }

        private void btnAlteracaoGrupo_Click(object sender, EventArgs e)
        {
            UteisForms.setlistaAlteradosUteis(listaAlterados);
            UteisForms.setAlteraGrupo("S");
        }

        private void FrmFornecedor_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The title and person-type column are stored before the permission check, so they stay
        /// set even when access is denied. tipo_fornecedor is the same flag the grid query filters
        /// on.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            UteisForms.TituloRelatorio = "Fornecedores";
            UteisForms.TipoPessoaRelatorio = "tipo_fornecedor";
            
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            //Recebe o form para montar o Nome do Formulario
            UteisForms.FormPadrao = "FORMS";

            // FormPadrao is set to "FORMS" just before this call so it matches the "FORMS." prefix
            // of the report form name.
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }

        private void FrmFornecedor_Load(object sender, EventArgs e)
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
            // btnAlteracaoGrupo
            // 
            this.btnAlteracaoGrupo.Click += new System.EventHandler(this.btnAlteracaoGrupo_Click);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmFornecedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmFornecedor";
            this.Text = "Fornecedor";
            this.Activated += new System.EventHandler(this.FrmFornecedor_Activated);
            this.Load += new System.EventHandler(this.FrmFornecedor_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
