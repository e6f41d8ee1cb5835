/*
 * Lists CST PIS/COFINS records in the inherited search grid and prints them as a report. The
 * constructor calls carregaGradeLoad, which builds the grid query from the column list stored for
 * this form's name. It then adds a fixed first column and calls carregaGrade to append the stored
 * columns. btnNovo_Click opens the detail form through the menu. btnRelatorio_Click checks report
 * permission, then relatorio loads every record through CarregaDados and shows them in a modal
 * report window.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using POJOS;
using UTEIS;
using ACBrLib.CTe;
using RELATORIOS;
using DAO;

namespace ESTOQUE
{
    /// <summary>
    /// Implementa o formulário FrmCstPisCofins.cs
    /// </summary>
    public class FrmCstPisCofins : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        #region "Construtocr Padrão"

        public FrmCstPisCofins() : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so this.Name already holds "FrmCstPisCofins", the
            // key for both the stored select list and the stored grid layout.
            carregaGradeLoad();
        }

        #endregion "Construtocr Padrão"

        /// <summary>
        /// Carrega parâmetros iniciais da forma de pesquisa
        /// </summary>
        private void carregaGradeLoad()
        {
            using (SqlConnection cn = new ConexaoSql().Open())
            {
                var frm = new UteisForms(cn);
                Parametro par = UteisForms.carregaParametro();
                int cont = par.TotalMaximoRegistroPesquisa;
                string pesInstan = par.PesquisaInstanea;
                var dao = new FormataGradeDAO(cn);
                // RetornaSql returns the select-list text registered for this form name. It is
                // pasted as-is between TOP n and FROM, so it must be a valid column list for
                // cst_piscofins.
                String cCampos = dao.RetornaSql((String)this.Name);
                // The row cap is read from ConfiguracaoSistema. With a cap of 500 the text becomes
                // " SELECT TOP 500 <columns>   FROM cst_piscofins (NOLOCK) ". NOLOCK lets SQL
                // Server read without shared locks, so uncommitted rows can appear.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + cCampos +
                             "   FROM cst_piscofins (NOLOCK) ";
            }

            // Inicializa as variáveis do cabeçalho do grid
            formataColunaDataGrid = new FormataColunaDataGrid();
            // A fixed column named "X", 30 wide, goes into al_colunas first. It stays at index 0,
            // ahead of the columns carregaGrade appends.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            // Adiciona no array list
            al_colunas.Add(formataColunaDataGrid);
            // Must come after the fixed column is added. Calling it earlier would place the stored
            // columns ahead of "X".
            carregaGrade();

            //realiza a consulta ao carregar o formulário
            campos.Add((Object) "cst_piscofins_id");
            campos.Add((Object) "cod_cst");
            campos.Add((Object) "descricao_cst");
            campos.Add((Object) "tipo");

            // Nome dessa coluna na Tabela
            sColunaTab = "Código CST";

            // Nome da coluna na grid
            nomeDaColuna = "cod_cst";

            // Seta o formulário de detalhe para abertura do modo novo.
            Formulario = new FrmCstPisCofinsDetalhe();
        }

        /// <summary>
        /// Carrega Colunas Grid
        /// </summary>
        private void carregaGrade()
        {
            String nomeform = this.Name;
            // Any failure while reading the layout is shown with ex.ToString(), which includes the
            // stack trace. The constructor then continues with whatever columns were already
            // added.
            try
            {
                var conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    var dao = new FormataGradeDAO(cn);
                    var all = dao.TodosRegistros(nomeform);
                    foreach (FormataGrade fg in all)
                    {
                        // Inicializa as variáveis do cabeçalho do grid
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = fg.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = fg.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = fg.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = fg.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = fg.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = fg.AlinharColuna;
                        // Adiciona no array list
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #region "EVENTOS"

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE.FrmCstPisCofinsDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission is checked before any data is read. Without it, the user sees a
                // message and relatorio is never reached.
                if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a relatório!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                relatorio();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {

            ArrayList cstPisCofins = null;

            // CarregaDados shows its own error and returns null when loading fails, so
            // cstPisCofins can be null at this point.
            cstPisCofins = CarregaDados();

            RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, cstPisCofins, "rptCstPisCofins.rdlc", "DtsCstPisCofins", "", "");
            rel.ShowDialog();
        }
        #endregion

        #region "METODOS"

        private ArrayList CarregaDados()
        {
            try
            {
                var Conn = new ConexaoSql();
                using (SqlConnection cn = Conn.Open())
                {
                    CstPisCofinsDAO dao = new CstPisCofinsDAO(cn);
                    ArrayList ArCstPisCofins = new ArrayList();

                    foreach (CstPisCofins cp in dao.TodosRegistros(""))
                    {
                        ArCstPisCofins.Add(cp);
                    }
                    Conn.Close();
                    return ArCstPisCofins;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        #region "Região Dispose"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never created in this form's InitializeComponent, so the check fails
            // and only the base cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion "Região Dispose"

        #endregion

        #region "INITIALIZE"

        /// <summary>
        /// Realiza a inicialização do formulário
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
            // FrmCstPisCofins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmCstPisCofins";
            this.Text = "Cadastro de Cst Pis Cofins";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
