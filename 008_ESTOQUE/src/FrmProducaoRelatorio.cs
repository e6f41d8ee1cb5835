/*
 * Builds a report of finished production items for a date range, optionally narrowed by product,
 * classification, supplier, manufacturer and fiscal attributes. On load the lookup combos are
 * filled from their tables, and the grupo → subgrupo → categoria combos cascade through
 * SelectedIndexChanged handlers. The inherited audit button assembles the SQL from the base form's
 * date boxes plus the AND clauses from retornaFiltro. It loads ProducaoItem rows through
 * CarregaDadosAnalitico and opens the report dialog only when rows come back. The product,
 * supplier and manufacturer code boxes look up a name on each text change, and open a search
 * dialog on F2 whose choice is read back from ConfiguracaoSistema.CodigoSelecionado.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using FORMSPADRAO;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Adds a product filter group to the period-report base form; ctl_data_inicial,
    /// ctl_data_final, btnAuditoria, btnSair, panel1 and groupBox2 are inherited from
    /// FrmFiltroRelatorioPeriodo and only repositioned or wired here.
    /// </summary>
    public class FrmProducaoRelatorio : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Container released in Dispose; InitializeComponent never assigns it, so it stays null
        /// and Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private GroupBox gbFiltro;
        private Button button1;
        private Label label101;
        private TextBox ctl_produto_id;
        private TextBox ctl_nome_produto;
        private PictureBox pictureBox5;
        private Label label1;
        private Button button5;
        /// <summary>
        /// Categoria list depends on the selected subgrupo; it starts disabled in the designer and
        /// is enabled only by ctl_subgrupo_id_SelectedIndexChanged.
        /// </summary>
        private ComboBox ctl_categoria_id;
        private Button button4;
        /// <summary>
        /// Subgrupo list depends on the selected grupo; it starts disabled and is enabled only by
        /// ctl_grupo_id_SelectedIndexChanged.
        /// </summary>
        private ComboBox ctl_subgrupo_id;
        private Button button3;
        private ComboBox ctl_grupo_id;
        private Button button2;
        private ComboBox ctl_secao_id;
        private Label label3;
        private Label label2;
        private Label label4;
        private Label lblSecao;
        private Button button9;
        private Button button8;
        private Label label7;
        private Label label6;
        private Button button12;
        private ComboBox ctl_tipo_pis_cofins_id;
        private Button button13;
        private ComboBox ctl_aliquota_ecf_id;
        private Button button11;
        private ComboBox ctl_localizacao_id;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label lblFornecedor;
        private PictureBox pictureBox2;
        private TextBox ctl_fornecedor_id;
        private Label lblFabricante;
        private PictureBox pictureBox1;
        private TextBox ctl_fabricante_id;

        /// <summary>
        /// Report header text: retornaFiltro appends one "label : value" line per active filter,
        /// and btnAuditoria_Click then assigns the date-range line to it before passing it to the
        /// report.
        /// </summary>
        string Filtro = "";
        /// <summary>
        /// Starts true; retornaFiltro sets it false as soon as any product filter applies, and
        /// nothing in this form sets it back to true.
        /// </summary>
        bool AtivaEnergia = true;

        public FrmProducaoRelatorio()
        {
            // Must run before Load so the controls exist and their event handlers are attached.
            InitializeComponent();
        }

        #region----  Load form 0

        /// <summary>
        /// Order matters: the main combos are filled first, then subgrupo and categoria are emptied
        /// and disabled so the cascade starts from a grupo choice.
        /// </summary>
        private void FrmProducaoRelatorio_Load(object sender, EventArgs e)
        {
            lblFabricante.Text = "";
            lblFornecedor.Text = "";

            // Both ends default to the server's current date, so a report for today can run
            // without editing either box.
            ctl_data_inicial.Text =  UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();

            carregaCombo();

            LimpaSubGrupo();
            LimpaCategoria();
        }

        #endregion

        #region---  Metodos

        /// <summary>
        /// Each UteisForms.carregaCombo call takes the query, the combo, and the value and display
        /// columns, and its result replaces the field. A single try covers all five, so a failure
        /// in one query shows a message and leaves the later combos unloaded.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                ctl_secao_id = UteisForms.carregaCombo(" SELECT secao_id , nome_secao   FROM secao (NOLOCK) ", ctl_secao_id, "secao_id", "nome_secao");
                // Index -1 leaves the combo with nothing selected and empty Text, which is what
                // retornaFiltro reads as "no filter".
                ctl_secao_id.SelectedIndex = -1;

                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;

                ctl_localizacao_id = UteisForms.carregaCombo(" SELECT produto_localizacao_id , nome_localizacao FROM produto_localizacao (NOLOCK)", ctl_localizacao_id, "produto_localizacao_id", "nome_localizacao");
                ctl_localizacao_id.SelectedIndex = -1;

                ctl_aliquota_ecf_id = UteisForms.carregaCombo(" SELECT aliquota_ecf_id, nome_aliquota_ecf  FROM aliquota_ecf (NOLOCK)", ctl_aliquota_ecf_id, "aliquota_ecf_id", "nome_aliquota_ecf");
                ctl_aliquota_ecf_id.SelectedIndex = -1;

                ctl_tipo_pis_cofins_id = UteisForms.carregaCombo(" SELECT tipo_piscofins_id, nome_tipo  FROM tipo_piscofins (NOLOCK) ", ctl_tipo_pis_cofins_id, "tipo_piscofins_id", "nome_tipo");
                ctl_tipo_pis_cofins_id.SelectedIndex = -1;
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lists the subgrupos of one grupo; the id is concatenated straight into the WHERE clause,
        /// and LimpaSubGrupo passes "-1" to load the list for parent id -1.
        /// </summary>
        private void carregaComboSubGrupo(string IdGrupo)
        {
            try
            {
                ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo   FROM subgrupo (NOLOCK) WHERE grupo_id =  " + IdGrupo, ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                // Selects by value -1 instead of by index, the same way the localizacao, aliquota
                // and PIS/COFINS clear buttons do.
                ctl_subgrupo_id.SelectedValue = -1;
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same pattern as carregaComboSubGrupo, one level down: lists the categorias whose
        /// subgrupo_id equals the given id.
        /// </summary>
        private void carregaComboCategoria(string IdSubGrupo)
        {
            try
            {
                ctl_categoria_id = UteisForms.carregaCombo(" SELECT categoria_id , nome_categoria  FROM categoria WHERE subgrupo_id  =  " + IdSubGrupo, ctl_categoria_id, "categoria_id", "nome_categoria");
                ctl_categoria_id.SelectedValue = -1;
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region----  Combos

        /// <summary>
        /// The guard skips the event raised while the combo is being bound, when SelectedValue is
        /// still the row object and its ToString is the type name. Choosing a new grupo reloads
        /// subgrupo but not categoria, which keeps its previous list until subgrupo changes.
        /// </summary>
        private void ctl_grupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_grupo_id.Text != "" && ctl_grupo_id.SelectedIndex != -1 && ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_subgrupo_id.Enabled = true;
                carregaComboSubGrupo(ctl_grupo_id.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Same guard as the grupo handler; it loads categorias for the chosen subgrupo and enables
        /// that combo.
        /// </summary>
        private void ctl_subgrupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ctl_subgrupo_id.Text != "" && ctl_subgrupo_id.SelectedIndex != -1 && ctl_subgrupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_categoria_id.Enabled = true;
                carregaComboCategoria(ctl_subgrupo_id.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Disables categoria and reloads it for parent id -1; button3, button4, button5 and Load
        /// all use this to reset the lowest level.
        /// </summary>
        private void LimpaCategoria()
        {
            ctl_categoria_id.Enabled = false;
            carregaComboCategoria("-1");
        }

        /// <summary>
        /// Disables subgrupo and reloads it for parent id -1; callers pair it with LimpaCategoria
        /// so the level below is reset too.
        /// </summary>
        private void LimpaSubGrupo()
        {
            ctl_subgrupo_id.Enabled = false;
            carregaComboSubGrupo("-1");
        }

        #endregion

        #region----  Retorna Filtro

        /// <summary>
        /// Produces the AND clauses appended after the date condition, all against alias P.
        /// Example: product 15 with grupo 3 selected yields " AND P.produto_id =  15 AND P.grupo_id
        /// = 3". It returns "" when nothing is set. Combo filters test Text, so text typed into a
        /// combo that matches no item leaves SelectedValue null, and ToString throws into the
        /// caller's catch.
        /// </summary>
        private String retornaFiltro()
        {
            string sFiltro = "";

            // The product filter needs both boxes filled; BuscaProduto fills the name when the id
            // is found. Convert.ToInt64 throws on a value containing the comma the KeyPress filter
            // lets through.
            if (ctl_produto_id.Text != "" && ctl_nome_produto.Text != "")
            {
                sFiltro = sFiltro + " AND P.produto_id =  " + Convert.ToInt64(ctl_produto_id.Text);
                Filtro = Filtro + "Produto :  " + ctl_nome_produto.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_secao_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.secao_id  = " + ctl_secao_id.SelectedValue.ToString();
                Filtro = Filtro + "Seção : " + ctl_secao_id.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_grupo_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.grupo_id = " + ctl_grupo_id.SelectedValue.ToString();
                Filtro = Filtro + "Grupo : " + ctl_grupo_id.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_subgrupo_id.Text != "")
            {
                sFiltro = sFiltro + " AND  P.subgrupo_id = " + ctl_subgrupo_id.SelectedValue.ToString();
                Filtro = Filtro + "Sub Grupo : " + ctl_subgrupo_id.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_categoria_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.categoria_id = " + ctl_categoria_id.SelectedValue.ToString();
                Filtro = Filtro + "Categoria : " + ctl_categoria_id.Text + "\n";
                AtivaEnergia = false;
            }

            // Fabricante and fornecedor use the id box for the SQL and the looked-up label text
            // for the header line, so an id with no match still filters while its header line
            // shows an empty name.
            if (ctl_fabricante_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.fabricante_id  = " + Convert.ToInt64(ctl_fabricante_id.Text);
                Filtro = Filtro + "Fabricante : " + lblFabricante.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_fornecedor_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.fornecedor_id  = " + Convert.ToInt64(ctl_fornecedor_id.Text);
                Filtro = Filtro + "Fornecedor : " + lblFornecedor.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_localizacao_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.produto_localizacao_id  = " + ctl_localizacao_id.SelectedValue.ToString();
                Filtro = Filtro + "Localizacao : " + ctl_localizacao_id.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_aliquota_ecf_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.aliquota_ecf_id  = " + ctl_aliquota_ecf_id.SelectedValue.ToString();
                Filtro = Filtro + "Aíquota ECF : " + ctl_aliquota_ecf_id.Text + "\n";
                AtivaEnergia = false;
            }

            if (ctl_tipo_pis_cofins_id.Text != "")
            {
                sFiltro = sFiltro + " AND P.tipo_piscofins_id  = " + ctl_tipo_pis_cofins_id.SelectedValue.ToString();
                Filtro = Filtro + "Tipo PIS/COFINS : " + ctl_tipo_pis_cofins_id.Text + "\n";
                AtivaEnergia = false;
            }
            // Returned unparenthesised and without a leading WHERE, so it must be appended after a
            // WHERE condition and before ORDER BY.
            return sFiltro;
        }
        #endregion

        #region---  Botoes Limpar Campos

        /// <summary>
        /// Clearing the id raises TextChanged with empty text, so no lookup runs.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_produto_id.Clear();
            ctl_nome_produto.Clear();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ctl_secao_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clearing grupo alone would not reach the lower levels, since the grupo handler ignores
        /// index -1; the two Limpa calls reset them.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedIndex = -1;
            LimpaSubGrupo();
            LimpaCategoria();
        }

        /// <summary>
        /// Resets subgrupo and categoria while keeping the grupo choice; subgrupo stays disabled
        /// until grupo is chosen again.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            LimpaSubGrupo();
            LimpaCategoria();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            LimpaCategoria();
        }

        /// <summary>
        /// Emptying the id also fires ctl_fabricante_id_TextChanged, whose else branch blanks the
        /// same label.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            ctl_fabricante_id.Text = "";
            lblFabricante.Text = "";
        }

        private void button9_Click(object sender, EventArgs e)
        {
            ctl_fornecedor_id.Text = "";
            lblFornecedor.Text = "";
        }

        /// <summary>
        /// These three combos have no dependents, so clearing the selection is enough.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            ctl_localizacao_id.SelectedValue = -1;
        }

        private void button13_Click(object sender, EventArgs e)
        {
            ctl_aliquota_ecf_id.SelectedValue = -1;
        }

        private void button12_Click(object sender, EventArgs e)
        {
            ctl_tipo_pis_cofins_id.SelectedValue = -1;
        }

        #endregion

        #region-----  Botoes de Auditoria

        /// <summary>
        /// Lists finished productions (status_producao 'F') of the current company with their items
        /// and product names. Apostrophes in the date text are doubled before being embedded. The
        /// cast to date makes both ends inclusive by day: 01/03 to 01/03 covers every production of
        /// that day, whatever its time.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                string sSql = " select a.data_producao, a.producao_id, b.produto_id, p.nome_produto, b.quantidade "
                     + " from producao(nolock) a "
                     + " INNER JOIN producao_item(nolock) b on a.producao_id = b.producao_id "
                     + " INNER JOIN produto(nolock) p on b.produto_id = p.produto_id  "
                     + " WHERE a.empresa_id = " + UteisEmpresa.IdEmpresa + " AND a.status_producao = 'F' "
                     + " AND cast(a.data_producao as date)  BETWEEN '" + ctl_data_inicial.Text.Replace("'", "''")
                     + "' AND '" + ctl_data_final.Text.Replace("'", "''") + "'";
                
                sSql += retornaFiltro();

                sSql += " order by a.data_producao,  p.nome_produto ";

                // Dates are checked after the string is built but before anything runs, so an
                // invalid date stops here with a message and no query.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Filtro = "";
                // The header holds only the date range when it is passed to the report.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                ArrayList Collecao = null;

                string rptRel = "";
                rptRel = "rptRelProducaoPeriodo.rdlc";

                // On error CarregaDadosAnalitico shows its own message and returns null;
                // Collecao.Count then throws and the catch below shows a second message.
                Collecao = this.CarregaDadosAnalitico(sSql);

                // An empty result opens no report and shows no message.
                if (Collecao.Count > 0)
                {
                    // Opens the report dialog with the company data, the rows, the report file
                    // name, the data set name and the header text.
                    RELATORIOS.RelPadrao rel = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Collecao, rptRel, "DtsProducao", Filtro, "");
                    rel.ShowDialog();
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region-----  Carrega Relatorios

        /// <summary>
        /// Runs the assembled SQL through ProducaoItemDAO.RelProducao and copies each ProducaoItem
        /// into an ArrayList for the report. The using block disposes the connection even when the
        /// DAO throws. On failure it shows the error and returns null.
        /// </summary>
        private ArrayList CarregaDadosAnalitico(string Sql)
        {
            try
            {
                ConexaoSql conm = new ConexaoSql();
                using (SqlConnection cn = conm.Open())
                {
                    ProducaoItemDAO dao = new ProducaoItemDAO(cn);

                    ArrayList colecao = new ArrayList();
                    foreach (ProducaoItem obj in dao.RelProducao(Sql))
                    {
                        colecao.Add(obj);
                    }
                    conm.Close();

                    return colecao;
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message);
                return null;
            }
        }

        #endregion

        #region-----  Busca Dados Produto

        /// <summary>
        /// F2 is the only key that opens the product search; the "F2" label beside the box
        /// advertises it.
        /// </summary>
        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Shows the search dialog over produto with Id and Descrição columns. Afterwards it copies
        /// ConfiguracaoSistema.CodigoSelecionado into the id box, which fires TextChanged and so
        /// BuscaProduto fills the name. An empty selection clears the box and triggers no lookup.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable hashCampos_Pesquisa = new Hashtable();
            hashCampos_Pesquisa.Add("Código", "produto_id");
            hashCampos_Pesquisa.Add("Descrição", "nome_produto");

            FormataColunaDataGrid ColunaGrid = null;
            List<FormataColunaDataGrid> FormataGrid = new List<FormataColunaDataGrid>();

            ColunaGrid = new FormataColunaDataGrid();
            ColunaGrid.NomeColuna = "Id";
            ColunaGrid.TamanhoColuna = "90";
            ColunaGrid.FormatoColuna = "";
            ColunaGrid.InvisivelColuna = "";
            ColunaGrid.TravarColuna = "";
            ColunaGrid.AlinharColuna = "X";
            FormataGrid.Add(ColunaGrid);

            ColunaGrid = new FormataColunaDataGrid();
            ColunaGrid.NomeColuna = "Descrição";
            ColunaGrid.TamanhoColuna = "500";
            ColunaGrid.FormatoColuna = "";
            ColunaGrid.InvisivelColuna = "";
            ColunaGrid.TravarColuna = "";
            ColunaGrid.AlinharColuna = "";
            FormataGrid.Add(ColunaGrid);

            string Sql = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";

            FrmPesquisaPadrao vPesquisa = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", hashCampos_Pesquisa, ctl_produto_id.Text,
            "Código Produto", 
            "produto", 
            FormataGrid, 
            Sql, 
            "Descrição", 
            "nome_produto", 
            0, 
            "R", 
            "", 
            true);
            vPesquisa.ShowDialog();


            ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_produto_id.Focus();

        }

        /// <summary>
        /// Looks up the product by id for the current company and writes its name. It leaves the
        /// name unchanged when no product matches. Exceptions are rethrown, so a failed lookup
        /// propagates out of the TextChanged handler that calls it.
        /// </summary>
        public void BuscaProduto(string IdProduto)
        {
            try
            {
                ConexaoSql conexao = new ConexaoSql();

                using (SqlConnection cn = conexao.Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(cn);
                    Produto POJO = null;

                    POJO = dao.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);

                    if (POJO != null)
                    {
                        ctl_nome_produto.Text = POJO.nome_produto;
                    }

                    conexao.Close();
                }

            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs on every change, so typing "123" looks up 1, then 12, then 123; only the last
        /// result remains in the name box.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto(ctl_produto_id.Text);
            }
        }

        #endregion

        #region----  Busca Pessoa

        /// <summary>
        /// Each change looks up the supplier name; an emptied box blanks the label without a query.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
            {
                BuscaPessoa(ctl_fornecedor_id.Text, "FO");
            }
            else
            {
                lblFornecedor.Text = "";
            }
        }

        /// <summary>
        /// Tipo "FO" maps to the tipo_fornecedor flag column and "FA" to tipo_fabricante; any other
        /// value leaves the column name empty. Convert.ToInt32 throws on text with a comma, and the
        /// catch shows the message. A person found under the flag fills the matching label;
        /// otherwise that label is blanked.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            string sql = "";
            try
            {
                if (Tipo == "FO")
                {
                    sql = "tipo_fornecedor";
                }

                if (Tipo == "FA")
                {
                    sql = "tipo_fabricante";
                }

                         
                        using (SqlConnection cn = new ConexaoSql().Open())
                        {
                            PessoaDAO dao = new PessoaDAO(cn);
                            Pessoa POJBairro = null;

                            POJBairro = dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa),  sql );

                            if (POJBairro != null)
                            {
                                if (Tipo == "FO")
                                {
                                    lblFornecedor.Text = POJBairro.nome_pessoa;
                                }

                                if (Tipo == "FA")
                                {
                                    lblFabricante.Text = POJBairro.nome_pessoa;
                                }
                            }
                            else
                            {
                                if (Tipo == "FO")
                                {
                                    lblFornecedor.Text = "";
                                }

                                if (Tipo == "FA")
                                {
                                    lblFabricante.Text = "";
                                }
                            }
                        }
                   
                    
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 opens the person search restricted to suppliers.
        /// </summary>
        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FO");
            }
        }

        /// <summary>
        /// Serves both suppliers ("FO") and manufacturers ("FA"). Tipo picks the flag column, so
        /// only people with that column set to 'S' are listed. It also picks which id box receives
        /// CodigoSelecionado after the dialog. That assignment fires TextChanged, which runs
        /// BuscaPessoa to fill the label.
        /// </summary>
        private void CarregaPesquisaFornecedor(string Tipo)
        {
            string SqlC = "";
            Hashtable hashCampos_Pesquisa = new Hashtable();
            hashCampos_Pesquisa.Add("Código", "pessoa_id");
            hashCampos_Pesquisa.Add("Nome", "nome_pessoa");
            hashCampos_Pesquisa.Add("Razão Social", "razao_social");

            FormataColunaDataGrid ColunaGrid = null;
            List<FormataColunaDataGrid> FormataGrid = new List<FormataColunaDataGrid>();

            ColunaGrid = new FormataColunaDataGrid();
            ColunaGrid.NomeColuna = "Código";
            ColunaGrid.TamanhoColuna = "90";
            ColunaGrid.FormatoColuna = "";
            ColunaGrid.InvisivelColuna = "";
            ColunaGrid.TravarColuna = "";
            ColunaGrid.AlinharColuna = "X";
            FormataGrid.Add(ColunaGrid);

            ColunaGrid = new FormataColunaDataGrid();
            ColunaGrid.NomeColuna = "Nome";
            ColunaGrid.TamanhoColuna = "130";
            ColunaGrid.FormatoColuna = "";
            ColunaGrid.InvisivelColuna = "";
            ColunaGrid.TravarColuna = "";
            ColunaGrid.AlinharColuna = "";
            FormataGrid.Add(ColunaGrid);

            ColunaGrid = new FormataColunaDataGrid();
            ColunaGrid.NomeColuna = "Razão Social";
            ColunaGrid.TamanhoColuna = "400";
            ColunaGrid.FormatoColuna = "";
            ColunaGrid.InvisivelColuna = "";
            ColunaGrid.TravarColuna = "";
            ColunaGrid.AlinharColuna = "";
            FormataGrid.Add(ColunaGrid);

            if (Tipo == "FO")
            { 
                SqlC = "tipo_fornecedor";
            }

            if (Tipo == "FA")
            {
                SqlC = "tipo_fabricante";
            }

            string Sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE " + SqlC + " = 'S' ";
            if (Tipo == "FO")
            { 
            FrmPesquisaPadrao vPesquisa = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", hashCampos_Pesquisa, ctl_fornecedor_id.Text,
            "Nome",
            "pessoa",
            FormataGrid, 
            Sql, 
            "Nome", 
            "nome_pessoa", 
            0,
            "R",
            "",
            true);
            vPesquisa.ShowDialog();

            ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_fornecedor_id.Focus();
            }

            if (Tipo == "FA")
            {
                FrmPesquisaPadrao vPesquisa = new FrmPesquisaPadrao("FrmComprasProduto", "detalhe", hashCampos_Pesquisa, ctl_fabricante_id.Text,
                "Nome",
                "pessoa",
                FormataGrid,
                Sql,
                "Nome",
                "nome_pessoa",
                0,
                "R",
                "",
                true);
                vPesquisa.ShowDialog();

                ctl_fabricante_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                ctl_fabricante_id.Focus();
            }
        }


        /// <summary>
        /// Allows digits, comma and backspace (char 8) and swallows every other key; ctl_produto_id
        /// and ctl_fabricante_id use identical handlers.
        /// </summary>
        private void ctl_fornecedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// F2 opens the same person search, restricted to manufacturers.
        /// </summary>
        private void ctl_fabricante_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FA");
            }
        }

        private void ctl_produto_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_fabricante_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != ',' && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void ctl_fabricante_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fabricante_id.Text != "")
            {
                BuscaPessoa(ctl_fabricante_id.Text, "FA");
            }
            else
            {
                lblFabricante.Text = "";
            }
        }
        #endregion

        /// <summary>
        /// Enter moves focus to the next control in tab order, or the previous one with Shift held.
        /// Escape closes the form.
        /// </summary>
        private void FrmComprasProduto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(
                        this.ActiveControl,
                        !e.Shift,
                        true,
                        true,
                        true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        #region----  Designer

        /// <summary>
        /// Disposes the designer container when present, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the filter group under the inherited date controls, moves panel1
        /// and btnSair, and attaches every handler. Only grupo and subgrupo get
        /// SelectedIndexChanged handlers, so only they cascade. Only subgrupo and categoria start
        /// disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmProducaoRelatorio));
            this.gbFiltro = new GroupBox();
            this.lblFabricante = new Label();
            this.pictureBox1 = new PictureBox();
            this.ctl_fabricante_id = new TextBox();
            this.lblFornecedor = new Label();
            this.pictureBox2 = new PictureBox();
            this.ctl_fornecedor_id = new TextBox();
            this.button12 = new Button();
            this.ctl_tipo_pis_cofins_id = new ComboBox();
            this.button13 = new Button();
            this.ctl_aliquota_ecf_id = new ComboBox();
            this.button11 = new Button();
            this.ctl_localizacao_id = new ComboBox();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.button9 = new Button();
            this.button8 = new Button();
            this.label7 = new Label();
            this.label6 = new Label();
            this.button5 = new Button();
            this.ctl_categoria_id = new ComboBox();
            this.button4 = new Button();
            this.ctl_subgrupo_id = new ComboBox();
            this.button3 = new Button();
            this.ctl_grupo_id = new ComboBox();
            this.button2 = new Button();
            this.ctl_secao_id = new ComboBox();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label4 = new Label();
            this.lblSecao = new Label();
            this.label1 = new Label();
            this.pictureBox5 = new PictureBox();
            this.ctl_nome_produto = new TextBox();
            this.label101 = new Label();
            this.ctl_produto_id = new TextBox();
            this.button1 = new Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new Point(3, 371);
            this.panel1.Size = new Size(499, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new Size(220, 51);
            // 
            // btnSair
            // 
            this.btnSair.Location = new Point(397, 9);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.lblFabricante);
            this.gbFiltro.Controls.Add(this.pictureBox1);
            this.gbFiltro.Controls.Add(this.ctl_fabricante_id);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.button12);
            this.gbFiltro.Controls.Add(this.ctl_tipo_pis_cofins_id);
            this.gbFiltro.Controls.Add(this.button13);
            this.gbFiltro.Controls.Add(this.ctl_aliquota_ecf_id);
            this.gbFiltro.Controls.Add(this.button11);
            this.gbFiltro.Controls.Add(this.ctl_localizacao_id);
            this.gbFiltro.Controls.Add(this.label11);
            this.gbFiltro.Controls.Add(this.label10);
            this.gbFiltro.Controls.Add(this.label9);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Controls.Add(this.button8);
            this.gbFiltro.Controls.Add(this.label7);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.button5);
            this.gbFiltro.Controls.Add(this.ctl_categoria_id);
            this.gbFiltro.Controls.Add(this.button4);
            this.gbFiltro.Controls.Add(this.ctl_subgrupo_id);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.ctl_grupo_id);
            this.gbFiltro.Controls.Add(this.button2);
            this.gbFiltro.Controls.Add(this.ctl_secao_id);
            this.gbFiltro.Controls.Add(this.label3);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.label4);
            this.gbFiltro.Controls.Add(this.lblSecao);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.pictureBox5);
            this.gbFiltro.Controls.Add(this.ctl_nome_produto);
            this.gbFiltro.Controls.Add(this.label101);
            this.gbFiltro.Controls.Add(this.ctl_produto_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Location = new Point(3, 61);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new Size(499, 299);
            this.gbFiltro.TabIndex = 33;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // lblFabricante
            // 
            this.lblFabricante.AutoSize = true;
            this.lblFabricante.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFabricante.Location = new Point(183, 159);
            this.lblFabricante.Name = "lblFabricante";
            this.lblFabricante.Size = new Size(89, 17);
            this.lblFabricante.TabIndex = 1610;
            this.lblFabricante.Text = "lblFabricante";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(162, 157);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(19, 23);
            this.pictureBox1.TabIndex = 1609;
            this.pictureBox1.TabStop = false;
            // 
            // ctl_fabricante_id
            // 
            this.ctl_fabricante_id.Location = new Point(112, 157);
            this.ctl_fabricante_id.Name = "ctl_fabricante_id";
            this.ctl_fabricante_id.Size = new Size(48, 20);
            this.ctl_fabricante_id.TabIndex = 1608;
            this.ctl_fabricante_id.TextChanged += new EventHandler(this.ctl_fabricante_id_TextChanged);
            this.ctl_fabricante_id.KeyDown += new KeyEventHandler(this.ctl_fabricante_id_KeyDown);
            this.ctl_fabricante_id.KeyPress += new KeyPressEventHandler(this.ctl_fabricante_id_KeyPress);
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFornecedor.Location = new Point(183, 182);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new Size(95, 17);
            this.lblFornecedor.TabIndex = 1607;
            this.lblFornecedor.Text = "lblFornecedor";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new Point(162, 180);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(19, 23);
            this.pictureBox2.TabIndex = 1606;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new Point(112, 180);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 1605;
            this.ctl_fornecedor_id.TextChanged += new EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new KeyEventHandler(this.ctl_fornecedor_id_KeyDown);
            this.ctl_fornecedor_id.KeyPress += new KeyPressEventHandler(this.ctl_fornecedor_id_KeyPress);
            // 
            // button12
            // 
            this.button12.Image = ((Image)(resources.GetObject("button12.Image")));
            this.button12.Location = new Point(460, 256);
            this.button12.Name = "button12";
            this.button12.Size = new Size(30, 23);
            this.button12.TabIndex = 204;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new EventHandler(this.button12_Click);
            // 
            // ctl_tipo_pis_cofins_id
            // 
            this.ctl_tipo_pis_cofins_id.FormattingEnabled = true;
            this.ctl_tipo_pis_cofins_id.Location = new Point(112, 254);
            this.ctl_tipo_pis_cofins_id.Name = "ctl_tipo_pis_cofins_id";
            this.ctl_tipo_pis_cofins_id.Size = new Size(342, 21);
            this.ctl_tipo_pis_cofins_id.TabIndex = 203;
            // 
            // button13
            // 
            this.button13.Image = ((Image)(resources.GetObject("button13.Image")));
            this.button13.Location = new Point(460, 228);
            this.button13.Name = "button13";
            this.button13.Size = new Size(30, 23);
            this.button13.TabIndex = 202;
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new EventHandler(this.button13_Click);
            // 
            // ctl_aliquota_ecf_id
            // 
            this.ctl_aliquota_ecf_id.FormattingEnabled = true;
            this.ctl_aliquota_ecf_id.Location = new Point(112, 229);
            this.ctl_aliquota_ecf_id.Name = "ctl_aliquota_ecf_id";
            this.ctl_aliquota_ecf_id.Size = new Size(342, 21);
            this.ctl_aliquota_ecf_id.TabIndex = 201;
            // 
            // button11
            // 
            this.button11.Image = ((Image)(resources.GetObject("button11.Image")));
            this.button11.Location = new Point(460, 206);
            this.button11.Name = "button11";
            this.button11.Size = new Size(30, 23);
            this.button11.TabIndex = 200;
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new EventHandler(this.button11_Click);
            // 
            // ctl_localizacao_id
            // 
            this.ctl_localizacao_id.FormattingEnabled = true;
            this.ctl_localizacao_id.Location = new Point(112, 204);
            this.ctl_localizacao_id.Name = "ctl_localizacao_id";
            this.ctl_localizacao_id.Size = new Size(342, 21);
            this.ctl_localizacao_id.TabIndex = 199;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(8, 256);
            this.label11.Name = "label11";
            this.label11.Size = new Size(98, 13);
            this.label11.TabIndex = 198;
            this.label11.Text = "Tipo (PIS/COFINS)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(21, 233);
            this.label10.Name = "label10";
            this.label10.Size = new Size(85, 13);
            this.label10.TabIndex = 196;
            this.label10.Text = "Aliq. ECF (ICMS)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(42, 207);
            this.label9.Name = "label9";
            this.label9.Size = new Size(64, 13);
            this.label9.TabIndex = 197;
            this.label9.Text = "Localização";
            // 
            // button9
            // 
            this.button9.Image = ((Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new Point(462, 180);
            this.button9.Name = "button9";
            this.button9.Size = new Size(30, 23);
            this.button9.TabIndex = 195;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.Image = ((Image)(resources.GetObject("button8.Image")));
            this.button8.Location = new Point(462, 154);
            this.button8.Name = "button8";
            this.button8.Size = new Size(30, 23);
            this.button8.TabIndex = 193;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(45, 184);
            this.label7.Name = "label7";
            this.label7.Size = new Size(61, 13);
            this.label7.TabIndex = 191;
            this.label7.Text = "Fornecedor";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(49, 159);
            this.label6.Name = "label6";
            this.label6.Size = new Size(57, 13);
            this.label6.TabIndex = 190;
            this.label6.Text = "Fabricante";
            // 
            // button5
            // 
            this.button5.Image = ((Image)(resources.GetObject("button5.Image")));
            this.button5.Location = new Point(462, 128);
            this.button5.Name = "button5";
            this.button5.Size = new Size(30, 23);
            this.button5.TabIndex = 183;
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // ctl_categoria_id
            // 
            this.ctl_categoria_id.Enabled = false;
            this.ctl_categoria_id.FormattingEnabled = true;
            this.ctl_categoria_id.Location = new Point(112, 130);
            this.ctl_categoria_id.Name = "ctl_categoria_id";
            this.ctl_categoria_id.Size = new Size(342, 21);
            this.ctl_categoria_id.TabIndex = 182;
            // 
            // button4
            // 
            this.button4.Image = ((Image)(resources.GetObject("button4.Image")));
            this.button4.Location = new Point(462, 104);
            this.button4.Name = "button4";
            this.button4.Size = new Size(30, 23);
            this.button4.TabIndex = 181;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // ctl_subgrupo_id
            // 
            this.ctl_subgrupo_id.Enabled = false;
            this.ctl_subgrupo_id.FormattingEnabled = true;
            this.ctl_subgrupo_id.Location = new Point(113, 106);
            this.ctl_subgrupo_id.Name = "ctl_subgrupo_id";
            this.ctl_subgrupo_id.Size = new Size(342, 21);
            this.ctl_subgrupo_id.TabIndex = 180;
            this.ctl_subgrupo_id.SelectedIndexChanged += new EventHandler(this.ctl_subgrupo_id_SelectedIndexChanged);
            // 
            // button3
            // 
            this.button3.Image = ((Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new Point(461, 79);
            this.button3.Name = "button3";
            this.button3.Size = new Size(30, 23);
            this.button3.TabIndex = 179;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);
            // 
            // ctl_grupo_id
            // 
            this.ctl_grupo_id.FormattingEnabled = true;
            this.ctl_grupo_id.Location = new Point(113, 79);
            this.ctl_grupo_id.Name = "ctl_grupo_id";
            this.ctl_grupo_id.Size = new Size(342, 21);
            this.ctl_grupo_id.TabIndex = 178;
            this.ctl_grupo_id.SelectedIndexChanged += new EventHandler(this.ctl_grupo_id_SelectedIndexChanged);
            // 
            // button2
            // 
            this.button2.Image = ((Image)(resources.GetObject("button2.Image")));
            this.button2.Location = new Point(461, 54);
            this.button2.Name = "button2";
            this.button2.Size = new Size(30, 23);
            this.button2.TabIndex = 177;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // ctl_secao_id
            // 
            this.ctl_secao_id.FormattingEnabled = true;
            this.ctl_secao_id.Location = new Point(113, 54);
            this.ctl_secao_id.Name = "ctl_secao_id";
            this.ctl_secao_id.Size = new Size(342, 21);
            this.ctl_secao_id.TabIndex = 176;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(54, 130);
            this.label3.Name = "label3";
            this.label3.Size = new Size(52, 13);
            this.label3.TabIndex = 175;
            this.label3.Text = "Categoria";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(45, 104);
            this.label2.Name = "label2";
            this.label2.Size = new Size(61, 13);
            this.label2.TabIndex = 174;
            this.label2.Text = "Sub. Grupo";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(70, 79);
            this.label4.Name = "label4";
            this.label4.Size = new Size(36, 13);
            this.label4.TabIndex = 173;
            this.label4.Text = "Grupo";
            // 
            // lblSecao
            // 
            this.lblSecao.AutoSize = true;
            this.lblSecao.Location = new Point(68, 57);
            this.lblSecao.Name = "lblSecao";
            this.lblSecao.Size = new Size(38, 13);
            this.lblSecao.TabIndex = 172;
            this.lblSecao.Text = "Seção";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(62, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(44, 13);
            this.label1.TabIndex = 158;
            this.label1.Text = "Produto";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::ESTOQUE.Properties.Resources._10_Search_16x16;
            this.pictureBox5.Location = new Point(139, 12);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Size(19, 17);
            this.pictureBox5.TabIndex = 157;
            this.pictureBox5.TabStop = false;
            // 
            // ctl_nome_produto
            // 
            this.ctl_nome_produto.BackColor = Color.White;
            this.ctl_nome_produto.CharacterCasing = CharacterCasing.Upper;
            this.ctl_nome_produto.Location = new Point(163, 30);
            this.ctl_nome_produto.MaxLength = 60;
            this.ctl_nome_produto.Name = "ctl_nome_produto";
            this.ctl_nome_produto.Size = new Size(292, 20);
            this.ctl_nome_produto.TabIndex = 156;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.FlatStyle = FlatStyle.Flat;
            this.label101.Location = new Point(124, 14);
            this.label101.Name = "label101";
            this.label101.Size = new Size(19, 13);
            this.label101.TabIndex = 155;
            this.label101.Text = "F2";
            // 
            // ctl_produto_id
            // 
            this.ctl_produto_id.BackColor = Color.White;
            this.ctl_produto_id.CharacterCasing = CharacterCasing.Upper;
            this.ctl_produto_id.Location = new Point(112, 30);
            this.ctl_produto_id.MaxLength = 60;
            this.ctl_produto_id.Name = "ctl_produto_id";
            this.ctl_produto_id.Size = new Size(46, 20);
            this.ctl_produto_id.TabIndex = 154;
            this.ctl_produto_id.TextChanged += new EventHandler(this.ctl_produto_id_TextChanged);
            this.ctl_produto_id.KeyDown += new KeyEventHandler(this.ctl_produto_id_KeyDown);
            this.ctl_produto_id.KeyPress += new KeyPressEventHandler(this.ctl_produto_id_KeyPress);
            // 
            // button1
            // 
            this.button1.Image = ((Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new Point(462, 27);
            this.button1.Name = "button1";
            this.button1.Size = new Size(30, 23);
            this.button1.TabIndex = 139;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // FrmProducaoRelatorio
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(509, 427);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmProducaoRelatorio";
            this.Text = "Produção - Relatório";
            this.Load += new EventHandler(this.FrmProducaoRelatorio_Load);
            this.KeyDown += new KeyEventHandler(this.FrmComprasProduto_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            ((ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
