/*
 * Lists the current company's account movements in the shared FrmCadPadrao grid, joined to their
 * bank account. It opens FrmMovimentacaoContaCorrenteDetalhe for editing and
 * FrmContaMovimentoExtrato as the report. InitializeComponent runs first, so Name is already
 * "FrmMovimentacaoContaCorrente" when the column SQL and layout are looked up by it.
 */
using DB;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using POJOS;
using UTEIS;
using FORMSPADRAO;
using DAO;
using BLL;
using RELATORIOS;

namespace FINANCEIRO
{
    public class FrmMovimentacaoContaCorrente : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmMovimentacaoContaCorrente()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        /// <summary>
        /// Fills the base-class query, columns, campos, sColunaTab and Formulario. The fixed "X"
        /// column is added before carregaGrade runs, so it is always first in al_colunas.
        /// </summary>
        void carregaGradeLoad()
        {
            using (SqlConnection Conn = new ConexaoSql().Open())
            {

                UteisForms uteis = new UteisForms(Conn);
                Parametro param = UteisForms.carregaParametro();
                int iTotalMaximoRegistroPesquisa = param.TotalMaximoRegistroPesquisa;
                string PesquisaInstantanea = param.PesquisaInstanea;

                FormataGradeDAO form_dao = new FormataGradeDAO(Conn);

                string sSqlFormataGrade = form_dao.RetornaSql(this.Name);

                // The company filter is built into the text: with IdEmpresa 3 the query ends
                // "WHERE CM.empresa_id = 3", so only rows of the company that is current at
                // construction are listed. The select list from RetornaSql can refer to the CM and
                // CB aliases defined here.
                this.sSqlPadrao = " SELECT TOP "
                               + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " "
                               + sSqlFormataGrade
                               + "    FROM conta_movimentacao CM (NOLOCK)"
                               + "   INNER JOIN conta_bancaria CB ON (CB.conta_bancaria_id = CM.conta_bancaria_id)"
                               + "  WHERE CM.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
            }

            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            this.al_colunas.Add(formataColunaDataGrid);

            this.carregaGrade();
            // The field names carry the CM and CB aliases of the join because both tables are in
            // the query. Some entries keep a trailing space as written.
            this.campos.Add("CM.conta_movimentacao_id ");
            this.campos.Add("CB.numero_conta");
            this.campos.Add("CM.data_lancamento");
            this.campos.Add("CM.observacao ");
            this.campos.Add("CM.valor_debito");
            this.campos.Add("CM.valor_credito");

            this.sColunaTab = "Conta";
            this.Formulario = new FrmMovimentacaoContaCorrenteDetalhe();
        }

        /// <summary>
        /// Appends a grid column for each stored FormataGrade row under this form's name. On error,
        /// the full exception text is shown and only the columns added so far remain.
        /// </summary>
        void carregaGrade()
        {
            string sNomeForm = this.Name;

            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection Conn = cx.Open())
                {

                    FormataGradeDAO form_dao = new FormataGradeDAO(Conn);

                    foreach (FormataGrade fg in form_dao.TodosRegistros(sNomeForm))
                    {
                        
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = fg.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = fg.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = fg.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = fg.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = fg.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = fg.AlinharColuna;
                        this.al_colunas.Add(formataColunaDataGrid);
                    }
                    cx.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Opens the detail screen by its full type name through MenuSistema.menuPrincipal, after
        /// setting UteisForms.FormPadrao.
        /// </summary>
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmMovimentacaoContaCorrenteDetalhe", "", "RETAGUARDA");
        }

        /// <summary>
        /// Runs the report only if the "R" permission check passes for this form and login. A
        /// refusal shows a notice, and exceptions are shown as errors.
        /// </summary>
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                if (UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R") == false)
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
        /// <summary>
        /// The title and FormPadrao are stored in UteisForms before the extract screen is opened,
        /// so both are already set when that screen starts.
        /// </summary>
        void relatorio()
        {
            UteisForms.TituloRelatorio = "Conta Corrente - Extrato";
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaMovimentoExtrato", "", "RETAGUARDA");
        }

       
        private System.Collections.ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql cx = new ConexaoSql();
                using (SqlConnection Conn = cx.Open())
                {

                    ContaMovimentacaoDAO dao = new ContaMovimentacaoDAO(Conn);

                    System.Collections.ArrayList al = new System.Collections.ArrayList();

                    foreach (ContaMovimentacao f in dao.TodosRegistros(""))
                    {
                        al.Add(f);
                    }
                    cx.Close();
                    return al;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void FrmCest_Activated(object sender, EventArgs e)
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
        /// <summary>
        /// Wires the report and new buttons and sets Name, which carregaGradeLoad reads for its
        /// lookups.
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
            // FrmMovimentacaoContaCorrente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmMovimentacaoContaCorrente";
            this.Text = "Movimentação Conta Corrente";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
