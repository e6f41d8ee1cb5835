/*
 * Sets up a searchable list of MARCA rows on top of FrmCadPadrao. The constructor builds the
 * layout, then fills the base class's query text, grid, field list, tab caption and detail form.
 * The selected columns come from FormataGradeDAO, keyed by the form name, and the Novo button
 * opens FrmMarcaDetalhe through MenuSistema.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DAO;

namespace FORMS
{
    public class FrmMarca : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Key used both to fetch the column list and to load the grid, so both lookups use the
        /// same layout entry.
        /// </summary>
        string _nomeForm = "FrmMarca";
        public FrmMarca()
        {
            this.InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            string sSql = new FormataGradeDAO().RetornaSql(_nomeForm);

            // With TotalMaximoRegistroPesquisa 50 and a column list "marca_id, nome_marca", this
            // gives " SELECT TOP 50 marca_id, nome_marca   FROM MARCA  ".
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSql + "   FROM MARCA  ";

            carregaGrade(_nomeForm);

            campos.Add("marca_id");
            campos.Add("nome_marca");

            sColunaTab = "Marca";
            nomeDaColuna = "nome_marca";
            Formulario = new FrmMarcaDetalhe();
        }
        private System.Collections.ArrayList CarregaDados()
        {
            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                // The using block closes the connection even when the DAO throws. Errors are shown
                // in a message box and the method then returns null, so any caller has to check
                // for it.
                using (System.Data.SqlClient.SqlConnection SQL = con.Open())
                {
                    DAO.MarcaDAO dao = new MarcaDAO(SQL);
                    System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                    foreach (Marca venda in dao.TodosRegistros(""))
                    {
                        arrayList.Add(venda);
                    }
                    con.Close();
                    return arrayList;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }
        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FORMS";
            // FormPadrao is set before the call, and the detail screen is named by its full type
            // name as a string.
            MenuSistema.menuPrincipal("FORMS.FrmMarcaDetalhe", "", "RETAGUARDA");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmMarca
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmMarca";
            this.Text = "FrmMarca";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
