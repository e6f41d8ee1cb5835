/*
 * Lists promotion combo records joined with their product, on top of the inherited standard
 * registration form. The constructor sets up the grid query, the field list and the detail form.
 * Each time the form is activated, the grid reloads. The new button opens the detail form through
 * the system menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    public class FrmProdutoPromocaoCombo : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmProdutoPromocaoCombo()
        {
            // Must run before the grid setup, because it sets Name, which that setup uses as its
            // key.
            InitializeComponent();

            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            POJOS.Parametro parametro = UTEIS.UteisForms.carregaParametro();
            string sFormata = new DAO.FormataGradeDAO().RetornaSql(this.Name);

            // The row limit comes from the loaded parameters and the column list from the stored
            // grid format for this form, so a limit of 500 gives SELECT TOP 500 followed by those
            // columns.
            sSqlPadrao =
                " SELECT TOP " + parametro.TotalMaximoRegistroPesquisa.ToString() + sFormata +
                " FROM produto_promocao_combo PR (NOLOCK) " +
                " INNER JOIN produto P (NOLOCK) on (p.produto_id = PR.produto_id ) ";

            carregaGrade(this.Name);

            campos.Add("PR.produto_promocao_combo_id");
            campos.Add("PR.nome_produto_promocao_combo");
            campos.Add("p.nome_produto");
            campos.Add("PR.valor_compra");
            campos.Add("PR.produto_id");
            campos.Add("PR.percentual_desconto");
            campos.Add("PR.quantidade_item");
            campos.Add("PR.inativo");

            sColunaTab = "Promoção";

            Formulario = new FrmProdutoPromocaoComboDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The module name is set before the menu call opens the detail form by its type name.
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmProdutoPromocaoComboDetalhe", "", UTEIS.UteisForms.ModuloSistema);
        }

        private void FrmProdutoPromocaoCombo_Activated(object sender, EventArgs e)
        {
            // Reloads with an empty filter on each activation.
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
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmProdutoPromocaoCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmProdutoPromocaoCombo";
            this.Text = "Promoçao - Combo";
            this.Activated += new System.EventHandler(this.FrmProdutoPromocaoCombo_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
