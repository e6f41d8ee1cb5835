/*
 * Vendor list screen built on FrmCadPadrao. The constructor lays out the controls and then calls
 * carregaGradeLoad. That method composes the base query in sSqlPadrao and builds the column
 * formats in al_colunas: a fixed first column, then the rows stored for this form. It also
 * registers the searchable fields, the default search column and the detail form. The New button
 * opens the person detail screen through MenuSistema, and the Report button checks a read
 * permission before opening the person report.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BLL;
using UTEIS;
using POJOS;
using DAO;
using DB;
using System.Data.SqlClient;
using FORMSPADRAO;

namespace FORMS
{
    public class FrmVendedor : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;
        public FrmVendedor()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because this.Name is only set to "FrmVendedor"
            // there and both query and column lookups are keyed by it.
            this.carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {


                UteisForms.setTipo("Vendedor");
                UteisForms u = new UteisForms(cn);


                // The returned select-list text goes between TOP n and FROM; with
                // TotalMaximoRegistroPesquisa at 500 the query starts "SELECT TOP 500 " followed
                // by that text.
                string Comando = new FormataGradeDAO(cn).RetornaSql(this.Name);
                // Every join is INNER, so a vendor missing an address, document, contact,
                // information or sale row, or whose codibge matches no city, does not appear;
                // pessoa_id 0 is also excluded.
                sSqlPadrao = @" SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + @" " + Comando + @"
                   FROM pessoa P   
                        INNER JOIN pessoa_endereco PE ON (PE.pessoa_id = P.pessoa_id) 
                        INNER JOIN pessoa_documento PD  ON (PD.pessoa_id = P.pessoa_id)
                        INNER JOIN pessoa_contato PC  ON (PC.pessoa_id = P.pessoa_id) 
                        INNER JOIN pessoa_informacao PI  ON (PI.pessoa_id = P.pessoa_id)
                        INNER JOIN cidade C ON (C.cod_cidade = PE.codibge) 
                        INNER JOIN pessoa_venda PV   ON (PV.pessoa_id = P.pessoa_id) 
                        INNER JOIN empresa E ON (E.empresa_id = P.empresa_id) 
                        WHERE P.tipo_vendedor = 'S'   and P.pessoa_id <> 0  ";

            }
            // This "X" column of width 30 is added before carregaGrade runs, so it always sits
            // first in al_colunas, ahead of the stored formats.
            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();

            // Field names keep their table aliases so they can be used against sSqlPadrao; "Nome"
            // is paired with P.nome_pessoa as the default search column.
            campos.Add("P.pessoa_id");
            campos.Add("P.nome_pessoa");
            campos.Add("PC.telefone_residencial");
            campos.Add("pc.telefone_celular");
            campos.Add("PD.cpfcnpj");
            campos.Add("PD.rg");
            campos.Add("c.nome_cidade");
            campos.Add("c.estado");
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";
            Formulario = new FrmPessoaDetalhe();

        }

        private void carregaGrade()
        {
            String nomeForm = this.Name;
            try
            {
                DB.ConexaoSql cConexao = new DB.ConexaoSql();

                using (SqlConnection cn = cConexao.Open())
                {

                    // Each stored row gets its own FormataColunaDataGrid, so list entries stay
                    // distinct while the field ends up holding the last one.
                    foreach (POJOS.FormataGrade formataGrade in new FormataGradeDAO(cn).TodosRegistros(nomeForm))
                    {
                        this.formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        this.formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        this.formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        this.formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        this.formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        this.formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        this.formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;
                        al_colunas.Add(this.formataColunaDataGrid);
                    }
                    cConexao.Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the full exception text is shown, and columns added before the error
                // stay in al_colunas.
                MessageBox.Show(ex.ToString());
            }
        }


        private void btnNovo_Click(object sender, EventArgs e)
        {

            // FormPadrao is set before the call and matches the namespace prefix of the type name
            // passed.
            UteisForms.FormPadrao = "FORMSPADRAO";
            MenuSistema.menuPrincipal("FORMSPADRAO.FrmPessoaDetalhe", "", UteisForms.ModuloSistema);

        }



        private void FrmVendedor_Activated(object sender, EventArgs e)
        {
         
        }


        private void FrmVendedor_Load(object sender, EventArgs e)
        {
         
        }


        private void btnRelatorio_Click(object sender, EventArgs e)
        {

            // Title and person type are set even when the permission check below refuses access.
            UteisForms.TituloRelatorio = "Vendedores";
            UteisForms.TipoPessoaRelatorio = "tipo_funcionario";
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FORMS";
            MenuSistema.menuPrincipal("FORMS.FrmPessoaRelatorio", "", "RETAGUARDA");

        }


        /// <summary>
        /// Disposes the designer container, then lets the base form release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region InitializeComponent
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
            // FrmVendedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmVendedor";
            this.Text = "Vendedor";
            this.Activated += new System.EventHandler(this.FrmVendedor_Activated);
            this.Load += new System.EventHandler(this.FrmVendedor_Load);
            this.panel1.ResumeLayout(false);            
            this.ResumeLayout(false);

        }
        #endregion
       
     
    }

}
