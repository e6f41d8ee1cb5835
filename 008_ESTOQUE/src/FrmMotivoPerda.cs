/*
 * Lists motivo_perda records in the inherited registration grid and hands new entries to
 * FrmMotivoPerdaDetalhe. The constructor builds the grid query from the column list returned for
 * this form's name, caps it with TOP, and tells the base class the key column, the search column
 * and the detail form.
 */
namespace ESTOQUE
{
    using DAO;
    using DB;
    using FORMSPADRAO;
    using Newtonsoft.Json;
    using POJOS;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Windows.Forms;
    using UTEIS;

    public class FrmMotivoPerda : FrmCadPadrao
    {
        private IContainer components;
        private string _nomeForm = "FrmMotivoPerda";

        public FrmMotivoPerda()
        {
            this.InitializeComponent();
            this.carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            string str = new FormataGradeDAO().RetornaSql(this._nomeForm);
            // Example: with a maximum of 500 and a column list "motivo_perda_id, descricao", this
            // gives SELECT TOP 500 motivo_perda_id, descricao FROM motivo_perda (NOLOCK). NOLOCK
            // reads without shared locks, so rows still being changed can appear.
            base.sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + str + "   FROM motivo_perda (NOLOCK) ";
            base.carregaGrade(this._nomeForm);
            base.campos.Add("motivo_perda_id");
            base.campos.Add("descricao");
            base.sColunaTab = "Descrição";
            this.nomeDaColuna = "descricao";
            this.Formulario = new FrmMotivoPerdaDetalhe();
        }

        /// <summary>
        /// Copies every row from the DAO into an ArrayList. On any exception it shows the message
        /// and returns null, so a caller must check for null.
        /// </summary>
        private ArrayList CarregaDados()
        {
            try
            {
                ConexaoSql sql = new ConexaoSql();
                using (SqlConnection connection = sql.Open())
                {
                    MotivoPerdaDAO perdaDAO = new MotivoPerdaDAO(connection);
                    ArrayList objetosPesquisa = new ArrayList();
                    foreach (MotivoPerda perda2 in perdaDAO.TodosRegistros(""))
                    {
                        objetosPesquisa.Add(perda2);
                    }
                    sql.Close();
                    return objetosPesquisa;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before the menu call, which opens the detail form by its full type
            // name.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmMotivoPerdaDetalhe", "", "RETAGUARDA");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the inherited New button to btnNovo_Click and sets the window size and title.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3fa, 0x259);
            base.Name = "FrmMotivoPerda";
            this.Text = "Motivo de Perdas";
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
