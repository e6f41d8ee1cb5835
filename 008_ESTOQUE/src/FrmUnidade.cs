/*
 * Lists units of measure in a grid built on FrmCadPadrao. The constructor composes a default
 * SELECT over unidade_medida from stored column definitions, then fills the inherited column list
 * with a fixed "X" column followed by stored formats for this form. It also registers the field
 * names, the search column and a FrmUnidadeDetalhe instance. The report button checks the user's
 * permission before showing a report of all units, and every activation of the form calls the
 * inherited carregaDados.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using DB;
using POJOS;
using DAO;
using RELATORIOS;

namespace ESTOQUE
{
    public class FrmUnidade : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmUnidade()
        {
            // InitializeComponent must run first because it sets this.Name to "FrmUnidade", which
            // carregaGradeLoad and carregaGrade use to look up stored columns and formats.
            InitializeComponent();
            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (SqlConnection Conexao = new ConexaoSql().Open())
            {
          
                UteisForms Forms = new UteisForms(Conexao);

                Parametro retorno = UteisForms.carregaParametro();
                int limite = retorno.TotalMaximoRegistroPesquisa;
                string instantaneo = retorno.PesquisaInstanea;

                // The selected column list is read from FormataGradeDAO for this form's name.
                String names = new FormataGradeDAO(Conexao)
                    .RetornaSql(this.Name);

                // The TOP count comes from ConfiguracaoSistema. With a limit of 100 and names "a,
                // b", the query becomes " SELECT TOP 100 a, b FROM unidade_medida".
                sSqlPadrao =
                    @" SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + @" " + names +
                    @" FROM unidade_medida";
            }
            
            // This fixed 30-wide "X" column is added before carregaGrade appends the stored
            // formats, so it always sits first in al_colunas.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            // Must run after the "X" column is added so the stored formats follow it in order.
            carregaGrade();

          
            // Field names of unidade_medida registered in this order.
            campos.Add("unidade_medida_id");
            campos.Add("nome_unidade_medida");
            campos.Add("fator_conversao_entrada");
            campos.Add("fator_conversao_saida");
            campos.Add("sigla_saida");
            campos.Add("sigla_entrada");
            campos.Add("operador");
    

            // sColunaTab is the label "Nome" shown for searching, and nomeDaColuna is the database
            // column it maps to.
            sColunaTab = "Nome";
           
            nomeDaColuna = "nome_unidade_medida";
            Formulario = new FrmUnidadeDetalhe();
        }

        private void carregaGrade()
        {
            string formulario = this.Name;

            try
            {
                ConexaoSql conn = new ConexaoSql();

                using (SqlConnection Conexao = conn.Open())
                {
                    // Each stored FormataGrade row for this form becomes one
                    // FormataColunaDataGrid, copied field by field.
                    List<FormataGrade> formatagrid = new List<FormataGrade>(new FormataGradeDAO(Conexao).TodosRegistros(formulario));

                    foreach (var formata in formatagrid)
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formata.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formata.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formata.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formata.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formata.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formata.AlinharColuna;


                        al_colunas.Add(formataColunaDataGrid);
                    }

                    conn.Close();

                }
            }
            catch (Exception es)
            {
                // On failure the full exception text is shown, and any columns added before the
                // error stay in al_colunas.
                MessageBox.Show(es.ToString());
            }

        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // FormPadrao is set before MenuSistema opens the detail form by its type name string.
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmUnidadeDetalhe", "", "RETAGUARDA");

        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                bool? Acesso = UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R");

                // Acesso is nullable, so both null and false deny access.
                if (Acesso != true)
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                    relatorio();
            }

            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção",
                                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void relatorio()
        {
            ArrayList al_Busca = null;

            al_Busca = CarregaDados();
            RelPadrao janelaRelatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, al_Busca, "rptUnidadeMedida.rdlc", "DtsUnidadeMedida", "", "");
            janelaRelatorio.ShowDialog();
        }

        /// <summary>
        /// On any error this shows the message and returns null instead of a list.
        /// </summary>
        ArrayList CarregaDados()
        {
            try
            {

                ConexaoSql _conn = new ConexaoSql();


                using (SqlConnection Conexao = _conn.Open())
                {
                    UnidadeMedidaDAO iDao = new UnidadeMedidaDAO(Conexao);
                    ArrayList dados = new ArrayList();
                    foreach (var Un in iDao.TodosRegistros(""))
                    {
                        // Each unit record is copied into an ArrayList, the form of data RelPadrao
                        // receives.
                        dados.Add(Un);

                    }
                    _conn.Close();
                    return dados;
                }

            }
            catch (Exception es)
            {
                MessageBox.Show(es.Message);
                return null;
            }

        }

        private void FrmUnidade_Activated(object sender, EventArgs e)
        {
            // Runs on every activation of the form, not only the first, so the grid reloads each
            // time.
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
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmUnidade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmUnidade";
            this.Text = "Unidade";
            this.Activated += new System.EventHandler(this.FrmUnidade_Activated);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
