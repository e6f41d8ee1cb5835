/*
 * Lists user groups from grupo_usuario in an inherited grid, opens FrmGrupoUsuarioDetalhe for new
 * groups, and runs the inherited report after a permission check. The query has no WHERE clause,
 * so the configured maximum is its only limit. The Load handler calls carregaDados with an empty
 * string once construction has set the query.
 */
using System;
using System.Windows.Forms;
using UTEIS;
using BLL;
using DAO;
using POJOS;
using FORMSPADRAO;
using MaskedNumber;

namespace FORMS
{
    public partial class FrmGrupoUsuario : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent sets Name to "FrmGrupoUsuario" before carregaGradeLoad passes it to
        /// FormataGradeDAO and carregaGrade.
        /// </summary>
        public FrmGrupoUsuario()
        {
            InitializeComponent();
            carregaGradeLoad();
        }
        
        private void carregaGradeLoad()
        {

            POJOS.Parametro oResultado = UteisForms.carregaParametro();
            
            String sSql = new FormataGradeDAO().RetornaSql(Name);

            sSqlPadrao = " SELECT TOP " + oResultado.TotalMaximoRegistroPesquisa.ToString() + " " + sSql +  "   FROM grupo_usuario ";

            carregaGrade(this.Name);

            campos.Add("grupo_usuario_id");
            campos.Add("nome_grupo_usuario");

            sColunaTab = "Descrição";
            nomeDaColuna = "nome_grupo_usuario";
            
            Formulario = new FrmGrupoUsuarioDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmGrupoUsuarioDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // When access is denied, a message is shown and the method returns before
                // relatorio runs. Any exception from the check or the report appears as an error
                // box instead of propagating.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                relatorio();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FrmGrupoUsuario_Activated(object sender, EventArgs e)
        {
        }

        private void FrmGrupoUsuario_Load(object sender, EventArgs e)
        {
            // Load fires after the constructor, so the query and search columns are already in
            // place when carregaDados runs.
            carregaDados("");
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
            // FrmGrupoUsuario
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmGrupoUsuario";
            this.Text = "Grupo de Usuários";
            this.Activated += new System.EventHandler(this.FrmGrupoUsuario_Activated);
            this.Load += new System.EventHandler(this.FrmGrupoUsuario_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
 
    }
}
