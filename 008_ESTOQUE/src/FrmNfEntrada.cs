/*
 * Lists incoming invoices for the current company in the inherited registration grid.
 * carregaGradeLoad fills the base form's fields: a SELECT joining each invoice to its supplier's
 * person, document, address and city rows, the column formats, the filter columns and the detail
 * form. The New button opens the detail form through the main menu, and the Report button, after
 * the "R" permission check, opens the purchases invoice form rather than a report viewer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BLL;
using UTEIS;
using DAO;
using DB;
using POJOS;
using System.Data.SqlClient;

namespace ESTOQUE
{
    #region NOTAS DE ENTRADAS PADRAO
	public class FrmNfEntrada : FORMSPADRAO.FrmCadPadrao
    {
        #region NOTAS DE ENTRADAS PADRAO
        public FrmNfEntrada()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            #region SQL COM CONEXÃO
            Parametro MParametro = UteisForms.carregaParametro();
            // The select list comes from the grade definition stored for this form's Name, which
            // InitializeComponent has already set.
            string sql = new FormataGradeDAO().RetornaSql(this.Name);
            // The row limit comes from the parameter, so 200 gives "SELECT TOP 200 <columns> FROM
            // nf_entrada E ...". Because the joins are INNER, an invoice whose supplier has no
            // document, address or matching city row is left out, and a supplier with several
            // addresses or documents repeats the invoice.
            this.sSqlPadrao =
                        " SELECT TOP " + MParametro.TotalMaximoRegistroPesquisa.ToString() + " "+sql+"   FROM nf_entrada E "+
                        "   INNER  JOIN pessoa P  (NOLOCK) ON (P.pessoa_id = E.fornecedor_id) "+
                        "   INNER  JOIN pessoa_documento PD  (NOLOCK) ON (PD.pessoa_id = E.fornecedor_id) "+
                        "   INNER  JOIN pessoa_endereco PE  (NOLOCK) ON (PE.pessoa_id = E.fornecedor_id) "+
                        "   INNER  JOIN cidade CI  (NOLOCK) ON (PE.codibge = CI.cod_cidade) " +
                        "   WHERE empresaid = " + UteisEmpresa.IdEmpresa.ToString();
            #endregion

            #region FORMATO GRADE PADRAO
            // Loads the column formats stored for this form name through the base form.
            carregaGrade(this.Name);
            #endregion



            #region PARAMENTROS PARA FILTROS PADRAO
            // Filter columns are qualified with the table aliases of sSqlPadrao, so each one has
            // to name an alias used in that query.
            this.campos.Add("E.nf_entrada_id");
            this.campos.Add("E.data_emissao");
            this.campos.Add("E.data_entrada");
            this.campos.Add("E.modelo");
            this.campos.Add("E.serie");
            this.campos.Add("E.subserie");
            this.campos.Add("E.numero_nota");
            this.campos.Add("PD.cpfcnpj");
            this.campos.Add("P.nome_pessoa");
            this.campos.Add("CI.estado");
            this.campos.Add("E.valor_nf");
            this.campos.Add("E.valor_produtos");
            this.campos.Add("E.valor_frete");
            this.campos.Add("E.valor_ipi");
            this.campos.Add("E.valor_despesas");
            this.campos.Add("E.valor_seguro");
            this.campos.Add("E.valor_desconto");
            this.campos.Add("E.valor_icms");
            this.campos.Add("E.valor_icms_st");
            this.campos.Add("E.valor_iss");
            this.campos.Add("E.valor_pis");
            this.campos.Add("P.valor_cofins");
            this.campos.Add("E.base_icms");
            this.campos.Add("E.base_icms_st");
            this.campos.Add("E.status_nf_entrada");
            this.campos.Add("E.chavenfe");
            this.campos.Add("E.valor_diferenca");
            this.sColunaTab = "Nº da Nota";//COLUNA PARA FAZER O FILTRO DE PESQUISA
            this.nomeDaColuna = "E.numero_nota";//COLUNA QUE SERA VALIDADA SE EXISTE REGISTROS
            this.Formulario = new FrmNfEntradaDetalhe();
            #endregion
        }

        #endregion

        #region NOTAS DE ENTRADAS ACTIONS 
        /// <summary>
        /// FormPadrao is set to "ESTOQUE" before the detail form is opened by its full type name.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmNfEntradaDetalhe", "", "RETAGUARDA");
        }
        #region FrmNfEntrada evento 
        private void FrmNfEntrada_Activated(object sender, EventArgs e)
        {
        }
        #endregion
        #endregion

        #region NOTAS DE ENTRADAS RELATORIO
        /// <summary>
        /// Any exception from the permission check or from opening the form is shown in an error
        /// box.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                //RELATÓRIO PARA TODOS USUARIOS SOMENTE FORMULARIO PRINCIPAL E (SALVAR SOMENTE LIBERA SEM CODIGO DE ADM)
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                relatorio();
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #region NOTAS DE ENTRADAS RELATORIO 
        /// <summary>
        /// Checks the "R" permission again, with its own message, before opening
        /// FrmComprasNotasFiscais through the main menu.
        /// </summary>
        private void relatorio()
        {
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmComprasNotasFiscais", "", "RETAGUARDA");
        }
        #endregion

        #endregion
        #region Designer

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves panel1 to the bottom of the form, 57 high across the full 994 width.
        /// </summary>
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
            // FrmNfEntrada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmNfEntrada";
            this.Text = "Nota Fiscal de Entrada";
            this.Activated += new System.EventHandler(this.FrmNfEntrada_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
	#endregion
	}
}
