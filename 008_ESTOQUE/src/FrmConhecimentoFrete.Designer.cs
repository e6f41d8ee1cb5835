using System;

namespace ESTOQUE
{
    public class FrmConhecimentoFrete : FORMSPADRAO.FrmCadPadrao
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FrmConhecimentoFrete()
        {
            InitializeComponent();
            carregaGradeLoad();
        }
        //em cada módulo , deve-se passar o valor necessário para cada variávei!
        private void carregaGradeLoad()
        {
            String colunas = new DAO.FormataGradeDAO().RetornaSql(this.Name);// se mudar o nome da janela irá cair na exception informando qual coluna o recurso esta pedindo!
            this.sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + colunas +
                   "   FROM nf_entrada_conhecimento_frete F (NOLOCK)" +
                "  INNER JOIN pessoa T (NOLOCK)ON(T.pessoa_id = F.transportador_id)";

            carregaGrade(this.Name);
            campos.Add("F.nf_entrada_conhecimento_frete_id");
            campos.Add("F.numero_nota");
            campos.Add("T.razao_social");
            campos.Add("F.chavenfe");
            sColunaTab = "Nº Nota";
            nomeDaColuna = "F.numero_nota";
            this.Formulario = new FrmConhecimentoFreteDetalhe();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UTEIS.UteisForms.FormPadrao = "ESTOQUE";
            UTEIS.MenuSistema.menuPrincipal("ESTOQUE.FrmConhecimentoFreteDetalhe", "", "RETAGUARDA");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmConhecimentoFrete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmConhecimentoFrete";
            this.Text = "Conhecimento de Frete";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
