/*
 * Lists outgoing invoices (nf_saida joined to pessoa) for the current company in the inherited
 * search grid, and opens other forms through MenuSistema.menuPrincipal. The constructor builds the
 * controls first and then runs carregaGradeLoad. That method fills sSqlPadrao, the campos list,
 * sColunaTab, nomeDaColuna and Formulario for the base FrmCadPadrao. Each button handler sets
 * UteisForms.FormPadrao to "ESTOQUE" before opening its target. The two manager buttons first
 * check a module flag and then a user permission, and stop with a message if either check fails.
 */
using System;
using System.Data.SqlClient;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmNfSaida : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;
        private Button btnGerenciadorNFe;
        private Button btnGerenciadorNFCe;
        readonly ConexaoSql conexaoSQL = new ConexaoSql();

        public FrmNfSaida()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {

            // The connection is opened only to read parameters and the stored column list, and it
            // is disposed before carregaGrade runs.
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                var uteisForms = new UteisForms(conn);
                Parametro parametro = UteisForms.carregaParametro();
                int totalRegistro = parametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstantanea = parametro.PesquisaInstanea;

                FormataGradeDAO formataGridDAO = new FormataGradeDAO(conn);
                //Passa o nome do formulario
                String campos = formataGridDAO.RetornaSql(Name);
                // TOP takes its limit from ConfiguracaoSistema, and the column list comes from the
                // grid format stored under this form's Name. NOLOCK reads without shared locks, so
                // rows still being written can appear. The WHERE clause keeps only
                // UteisEmpresa.IdEmpresa; for example, company 3 gives "... WHERE NS.empresa_id =
                // 3".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + campos + "  FROM nf_saida NS (NOLOCK)  " +
                             "INNER  JOIN pessoa P  (NOLOCK) ON (P.pessoa_id = NS.pessoa_id)   " +
                             "WHERE NS.empresa_id = " + UteisEmpresa.IdEmpresa;
            }

            // Outside the using block campos no longer names the local string, so these Add calls
            // go to the inherited campos member.
            carregaGrade(Name);
            campos.Add("NS.nf_saida_id");
            campos.Add("NS.data_emissao");
            campos.Add("NS.data_saida");
            campos.Add("NS.modelo");
            campos.Add("NS.serie");
            campos.Add("NS.subserie");
            campos.Add("NS.numero_nota");
            campos.Add("P.nome_pessoa");
            campos.Add("NS.valor_nf");
            campos.Add("NS.valor_produtos");
            campos.Add("NS.valor_frete");
            campos.Add("NS.valor_ipi");
            campos.Add("NS.valor_despesas");
            campos.Add("NS.valor_seguro");
            campos.Add("NS.valor_desconto");
            campos.Add("NS.valor_icms");
            campos.Add("NS.valor_icms_st");
            campos.Add("NS.valor_iss");
            campos.Add("NS.valor_pis");
            campos.Add("NS.valor_cofins");
            campos.Add("NS.base_icms");
            campos.Add("P.base_icms_st");
            campos.Add("NS.status_nf_saida");
            campos.Add("NS.chavenfe");
            campos.Add("NS.status_sefaz");
            campos.Add("NS.recibo_sefaz");
            campos.Add("NS.protocolo_sefaz");
            // The caption "Id. NF." and the column NS.nf_saida_id are handed to the base form
            // together with a new FrmNfSaidaDetalhe instance.
            sColunaTab = "Id. NF.";
            nomeDaColuna = "NS.nf_saida_id";
            Formulario = new FrmNfSaidaDetalhe();
        }


        /// <summary>
        /// Abre a classe FrmNfsSaidaDetalhes para inserir um novo registro
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao must be set before menuPrincipal runs; menuPrincipal receives the target
            // by its full type name and the "RETAGUARDA" context.
            UteisForms.FormPadrao = "ESTOQUE";////define a origem do
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfSaidaDetalhe", "", "RETAGUARDA");
        }

        private void FrmNfSaida_Activated(object sender, EventArgs e)
        {
        }

        private void btnGerenciadorNFe_Click(object sender, EventArgs e)
        {
            
            // The flag is compared as text, so only the exact string "1" enables the module. Any
            // other value, including null, shows the CNPJ message and returns.
            if (Informativo.modulo_nfe != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Permission is checked against the manager form's name, not this form's, for the
            // logged-in user.
            if (!UteisForms.Permissoes("C", "FrmGerenciadorNfe", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";////define a origem do
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfe", "", "RETAGUARDA");
        }

        private void btnGerenciadorNFCe_Click(object sender, EventArgs e)
        {
            // This handler applies the same two gates as the NFe button, but uses modulo_nfce and
            // the permission name "FrmGerenciadorNfec".
            if (Informativo.modulo_nfce != "1")
            {
                MessageBox.Show("O Módulo não está ativo para este CNPJ: " + UteisEmpresa.Cnpj, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!UteisForms.Permissoes("C", "FrmGerenciadorNfec", ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";////define a origem do
            MenuSistema.menuPrincipal("ESTOQUE.FrmGerenciadorNfec", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // Report access is checked under this form's own Name with the "R" type, but the
            // screen that opens is FrmVendasNotasFiscais.
            if (!UteisForms.Permissoes("R", Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "ESTOQUE";////define a origem do
            MenuSistema.menuPrincipal("ESTOQUE.FrmVendasNotasFiscais", "", "RETAGUARDA");
        }

        /// <summary>
        /// dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the two manager buttons to the inherited panel1 and wires handlers onto inherited
        /// buttons. Each SetChildIndex(..., 0) moves its control to the front, so the last one
        /// called, btnGerenciadorNFCe, ends up topmost. The NFe button spans x 407 to 501 and the
        /// NFCe button starts at 507, which leaves a 6-pixel gap.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNfSaida));
            this.btnGerenciadorNFe = new System.Windows.Forms.Button();
            this.btnGerenciadorNFCe = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnGerenciadorNFCe);
            this.panel1.Controls.Add(this.btnGerenciadorNFe);
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Size = new System.Drawing.Size(994, 57);
            this.panel1.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel1.Controls.SetChildIndex(this.btnRelatorio, 0);
            this.panel1.Controls.SetChildIndex(this.btnAlteracaoGrupo, 0);
            this.panel1.Controls.SetChildIndex(this.btnBaixarSelecionados, 0);
            this.panel1.Controls.SetChildIndex(this.btnGerenciadorNFe, 0);
            this.panel1.Controls.SetChildIndex(this.btnGerenciadorNFCe, 0);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnGerenciadorNFe
            // 
            this.btnGerenciadorNFe.Image = ((System.Drawing.Image)(resources.GetObject("btnGerenciadorNFe.Image")));
            this.btnGerenciadorNFe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGerenciadorNFe.Location = new System.Drawing.Point(407, 6);
            this.btnGerenciadorNFe.Name = "btnGerenciadorNFe";
            this.btnGerenciadorNFe.Size = new System.Drawing.Size(94, 39);
            this.btnGerenciadorNFe.TabIndex = 184;
            this.btnGerenciadorNFe.Text = "Gerenciador NFe";
            this.btnGerenciadorNFe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGerenciadorNFe.UseVisualStyleBackColor = true;
            this.btnGerenciadorNFe.Click += new System.EventHandler(this.btnGerenciadorNFe_Click);
            // 
            // btnGerenciadorNFCe
            // 
            this.btnGerenciadorNFCe.Image = ((System.Drawing.Image)(resources.GetObject("btnGerenciadorNFCe.Image")));
            this.btnGerenciadorNFCe.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnGerenciadorNFCe.Location = new System.Drawing.Point(507, 6);
            this.btnGerenciadorNFCe.Name = "btnGerenciadorNFCe";
            this.btnGerenciadorNFCe.Size = new System.Drawing.Size(94, 39);
            this.btnGerenciadorNFCe.TabIndex = 185;
            this.btnGerenciadorNFCe.Text = "Gerenciador NFCe";
            this.btnGerenciadorNFCe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnGerenciadorNFCe.UseVisualStyleBackColor = true;
            this.btnGerenciadorNFCe.Click += new System.EventHandler(this.btnGerenciadorNFCe_Click);
            // 
            // FrmNfSaida
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmNfSaida";
            this.Text = "Nota Fiscal  de Saída";
            this.Activated += new System.EventHandler(this.FrmNfSaida_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
