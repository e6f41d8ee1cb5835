/*
 * Lists manufacturers: people of the current company whose tipo_fabricante is 'S', shown with
 * address, document, contact and city data. carregaGradeLoad builds the query, lets the base class
 * load the grid layout, then sets the search columns. New and Report open generic person forms
 * through the menu instead of forms of their own.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using POJOS;
using UTEIS;
using ACBrLib.CTe;
using RELATORIOS;

namespace ESTOQUE
{
    /// <summary>
    /// Implementa o formulário FrmFabricante.cs
    /// </summary>
    public class FrmFabricante : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        #region "Construtocr Padrão"

        public FrmFabricante() : base()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        #endregion "Construtocr Padrão"

        #region "EVENTOS"

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", "RETAGUARDA");
        }

        private void carregaGradeLoad()
        {
            // Sets the "Fabricante" type in UteisForms before anything else in this method runs.
            UteisForms.setTipo("Fabricante");
            Parametro par = UteisForms.carregaParametro();
            String cCampos = new DAO.FormataGradeDAO().RetornaSql((String)this.Name);

            // Inner joins keep only people who have an address, a document and a contact row, and
            // whose address matches a city. A person with two addresses yields two rows, and TOP
            // caps rows, not people. The company id is appended as literal text.
            sSqlPadrao = " SELECT TOP " + par.TotalMaximoRegistroPesquisa + " " + cCampos +
                         "   FROM pessoa P  " +
                         "  INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) " +
                         "  INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id) " +
                         "  INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id) " +
                         "  INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) " +
                         "  WHERE P.tipo_fabricante = 'S'     AND  " +
                         "  P.empresa_id = " + UteisEmpresa.IdEmpresa;
            // Unlike FrmCstPisCofins, this form leaves grid-column loading to the base class,
            // keyed by the form name.
            base.carregaGrade((String)this.Name); //Esse método carrega a grade no form DAO do UTeis
            // Each column name carries the alias of its joined table (P, PC, PD, C) as used in
            // sSqlPadrao.
            campos.Add((Object) "P.pessoa_id");
            campos.Add((Object) "P.nome_pessoa");
            campos.Add((Object) "P.razao_social");
            campos.Add((Object) "PC.telefone_comercial");
            campos.Add((Object) "pc.telefone_celular");
            campos.Add((Object) "PD.cpfcnpj");
            campos.Add((Object) "PD.ie");
            campos.Add((Object) "c.nome_cidade");
            campos.Add((Object) "c.estado");
            // Nome dessa coluna na Tabela
            sColunaTab = "Nome";
            // Nome da coluna na grid
            nomeDaColuna = "P.nome_pessoa";
            Formulario = new FORMSPADRAO.FrmPessoaDetalhe();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            // Title and person type are written before the permission check, so they change even
            // when access is denied.
            UteisForms.TituloRelatorio = "Fabricante";
            UteisForms.TipoPessoaRelatorio = "tipo_fabricante";
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return;
            }
            // The namespace set in FormPadrao matches the "FORMS." prefix of the form name passed
            // to menuPrincipal.
            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");
        }
        #endregion
        #region "Região Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion "Região Dispose"

        #region "INITIALIZE"

        /// <summary>
        /// Realiza a inicialização do formulário
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmFabricante
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmFabricante";
            this.Text = "Fabricante";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
