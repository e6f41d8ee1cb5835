/*
 * Lists the current company's balance records in an inherited grid form and opens a report of all
 * balance records. The constructor builds the base SELECT for the grid before any data loads. The
 * grid is then reloaded every time the window is activated. The report path checks the user's
 * permission first, then reads every record through BalancoDAO and passes the list to RelPadrao.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;

namespace ESTOQUE
{
    public class FrmBalanco : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmBalanco()
        {
            InitializeComponent();
            carregaGradeLoad();
        }

        /// <summary>
        /// Builds the grid query from the row limit parameter and the column list stored for this
        /// form's name. For example, a limit of 500 and company id 3 give " SELECT TOP 500
        /// &lt;columns&gt;   FROM balanco  WHERE empresa_id=3".
        /// </summary>
        private void carregaGradeLoad()
        {
            Parametro p = UTEIS.UteisForms.carregaParametro();

            FormataGradeDAO f = new FormataGradeDAO();
            String strCmdGrade = f.RetornaSql(this.Name);

            sSqlPadrao = " SELECT TOP " + p.TotalMaximoRegistroPesquisa + " " + strCmdGrade +
                         "   FROM balanco " +
                         " WHERE empresa_id=" + UTEIS.UteisEmpresa.IdEmpresa;

            carregaGrade(this.Name);
            campos.Add("balanco_id");
            campos.Add("data_balanco");
            campos.Add("nome_balanco");
            sColunaTab = "Data";
            nomeDaColuna = "data_balanco";
            // A FrmBalancoDetalhe instance is handed to the inherited form as its detail form.
            Formulario = new FrmBalancoDetalhe();
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // If the report permission check fails, the method returns before any data is
                // read.
                Boolean autorizacao = UTEIS.UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R");
                if (!autorizacao)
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
            System.Collections.ArrayList lista = null;
            lista = CarregaDados();

            RelPadrao relp = new RelPadrao(UTEIS.UteisEmpresa.DadosEmpresa, lista, "rptCargo.rdlc", "DtsCargo", "", "");
            relp.ShowDialog();
        }

        private System.Collections.ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql conSql = new ConexaoSql();
                using (SqlConnection con = conSql.Open())
                {
                    BalancoDAO dao = new BalancoDAO(con);
                    System.Collections.ArrayList lista = new System.Collections.ArrayList();
                    foreach (Balanco obj in dao.TodosRegistros(""))
                    {
                        //populando a lista com os dados utilizados no relatório.
                        lista.Add(obj);
                    }
                    conSql.Close();

                    //retornando a lista.
                    return lista;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmBalancoDetalhe", "", "RETAGUARDA");
        }

        #region "Eventos"
        /// <summary>
        /// Activated fires each time the window regains focus, so the inherited carregaDados is
        /// called again with an empty filter.
        /// </summary>
        private void FrmBalanco_Activated(object sender, EventArgs e)
        {
            carregaDados("");
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 starts at y=528 with height 57, so its bottom edge meets the 585-pixel client
        /// height.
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
            // FrmBalanco
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmBalanco";
            this.Text = "Balanço";
            this.Activated += new System.EventHandler(this.FrmBalanco_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
