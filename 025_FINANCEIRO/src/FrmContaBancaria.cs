/*
 * Builds a bank-account listing screen on top of a standard registration form. On construction it
 * composes the base SQL query for the current company's accounts, joined to the bank and
 * chart-of-accounts tables, and registers the grid columns: a fixed 30-wide "X" column first, then
 * the formats stored for this form name. It also registers the searchable fields and the detail
 * form. Each activation reloads the grid through the inherited load, while the Report button
 * checks permission before listing all accounts in a report dialog.
 */
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;
using System.Data.SqlClient;

namespace FINANCEIRO
{
    public class FrmContaBancaria : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components = null;

        public FrmContaBancaria()
        {
            
            InitializeComponent();
            // Must run after InitializeComponent, because that is where this.Name is set, and the
            // column SQL and stored column formats are both looked up by that name.
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (var conn = new ConexaoSql().Open())
            {
                UteisForms uteis = new UteisForms(conn);
                int tmax;
                string pesInstantanea;

                Parametro parametro = UteisForms.carregaParametro();
                tmax = parametro.TotalMaximoRegistroPesquisa;
                pesInstantanea = parametro.PesquisaInstanea;
                
                String nomeForm = this.Name;
                FormataGradeDAO FormataGradeDAO = new FormataGradeDAO(conn);
                String nomeColuna = FormataGradeDAO.RetornaSql(nomeForm);
                // The select list comes from the formats stored for this form, and the row limit
                // comes from ConfiguracaoSistema. The company id is appended to the WHERE clause,
                // so only the current company's accounts are listed.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + nomeColuna + "  " +
                " FROM conta_bancaria (NOLOCK) C  " +
                " INNER JOIN banco b on (b.banco_id = c.banco_id) " +
                " INNER JOIN plano_conta P ON (P.plano_conta_id = c.plano_conta_id)" +
                " WHERE C.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
            }
            // Added before carregaGrade runs, so the "X" column always sits at position zero in
            // al_colunas, ahead of every stored column.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Appends one format per stored row for this form name after the "X" column; if
            // nothing is stored, the grid gets only the "X" column.
            carregaGrade();
            // These qualified names reuse the aliases C, B and P from sSqlPadrao, so each one must
            // match a column reachable through those joins.
            campos.Add("C.conta_bancaria_id");
            campos.Add("C.numero_conta");
            campos.Add("C.agencia");            
            campos.Add("C.banco_id");
            campos.Add("B.nome_banco");
            campos.Add("C.plano_conta_id");
            campos.Add("P.descricao_conta");
            campos.Add("P.cod_conta");

            // The caption and the field here form the default search column and must refer to the
            // same column.
            sColunaTab = "Nº Conta";
            nomeDaColuna = "C.numero_conta";
            Formulario = new FrmContaBancariaDetalhe();

        }

        private void carregaGrade()
        {
            String nomeFormulario = this.Name;
            try
            {
                ConexaoSql objBanco = new ConexaoSql();
                using (var conn = objBanco.Open())
                {
                    // Each FormataGrade row is copied field by field into a new
                    // FormataColunaDataGrid, keeping the stored order.
                    foreach (FormataGrade item in new DAO.FormataGradeDAO(conn).TodosRegistros(nomeFormulario))
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = item.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = item.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = item.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = item.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = item.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = item.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    objBanco.Close();
                }                
            }
            catch (Exception e)
            {
                // The full exception text is shown and the constructor carries on with whatever
                // columns were already added.
                MessageBox.Show(e.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            // Opens the detail form by its type name string through the system menu, with
            // FormPadrao set to "FINANCEIRO" first.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaBancariaDetalhe", "", "RETAGUARDA");
        }

        private void FrmContaBancaria_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including when focus returns from the detail form, so
            // saved changes show up without a manual refresh.
            carregaDados("");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks the "R" permission for this form and the current login; on false the
                // method returns before any query is made.
                Boolean retorno = UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R");
                if (!retorno)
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

        private void relatorio()
        {
            ArrayList dados = null;
            // Calls the local CarregaDados (capital C), which lists all accounts through
            // ContaBancariaDAO, not the inherited carregaDados used by the grid.
            dados = CarregaDados();
            Form rp_produto = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, dados, "rptContaBancaria.rdlc", "DtsContaBancaria", "", "");

            rp_produto.ShowDialog();
        }

        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql ConnST = new ConexaoSql();

                using (var conn = ConnST.Open())
                {

                    DAO.ContaBancariaDAO objGenericaBLL = new DAO.ContaBancariaDAO(conn);

                    ArrayList retorno = new ArrayList();

                    foreach (POJOS.ContaBancaria oGenericaBLL in objGenericaBLL.TodosRegistros(""))
                    {
                        retorno.Add(oGenericaBLL);
                    }

                    ConnST.Close();
                    return retorno;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // After showing the message, returns null instead of rethrowing, so relatorio
                // still receives a value.
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, before the base form
            // releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmContaBancaria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmContaBancaria";
            this.Text = "Cadastro de Conta Bancária";
            this.Activated += new System.EventHandler(this.FrmContaBancaria_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
