/*
 * Lists the current company's electronic document manifests in the inherited search grid, capped
 * at the configured maximum row count, and opens the detail form to create new ones. The
 * constructor lays out the form first, then builds the grid query and registers the searchable
 * columns.
 */
namespace ESTOQUE
{
    using DAO;
    using FORMSPADRAO;
    using POJOS;
    using System;
    using System.Windows.Forms;
    using UTEIS;

    public class FrmNfSaidaManifestoDocumento : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmNfSaidaManifestoDocumento()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because that method sets base.Name, which is used
            // here to look up the grid's column SQL and layout.
            this.carregaGradeLoad();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            // The detail form is opened by its type-name string through the system menu, not
            // instantiated here.
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaManifestoDocumentoDetalhe", "", "RETAGUARDA");
        }

        private void carregaGradeLoad()
        {
            string sSql = new FormataGradeDAO().RetornaSql(base.Name);
            // With a maximum of 500, this yields "SELECT TOP 500 <stored columns> FROM ... WHERE
            // M.empresa_id = <company id>".
            base.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSql + "    FROM nf_saida_manifesto_documento M (NOLOCK)  WHERE M.empresa_id  = " + UteisEmpresa.IdEmpresa;
            base.carregaGrade(base.Name);
            this.campos.Add("M.nf_saida_manifesto_documento_id ");
            this.campos.Add("M.modelo");
            this.campos.Add("M.serie");
            this.campos.Add("M.nMDF");
            this.campos.Add("M.dhEmi");
            this.campos.Add("M.chave_mdfe");
            this.campos.Add("M.status_sefaz");
            // The label "Nº Nota" is paired with M.nMDF as the grid's default search column.
            base.sColunaTab = "Nº Nota";
            base.nomeDaColuna = "M.nMDF";
            base.Formulario = new FrmNfSaidaManifestoDocumentoDetalhe();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            base.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.ClientSize = new System.Drawing.Size(0x3fa, 0x259);
            base.Name = "FrmNfSaidaManifestoDocumento";
            this.Text = "Manifesto Eletrônico de Documentos";
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
