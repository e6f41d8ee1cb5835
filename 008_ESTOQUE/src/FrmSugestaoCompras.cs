/*
 * Builds and runs a purchase-suggestion report from the filters on this form. The two radio
 * buttons pick the mode. In minimum-stock mode the SQL computes the suggestion and keeps products
 * at or below their minimum. In sales-based mode the SQL sums each product's outgoing invoice
 * quantities over a date range, and CarregaDadosEstoqueMinimoPrevisao turns that total into a
 * daily average, an ideal stock and a suggested quantity. retornaFiltro supplies both the extra
 * WHERE conditions and, through the Filtro field, the readable filter text printed on the report.
 * Grupo, subgrupo and categoria combos cascade. Code boxes take F2 searches whose pick is read
 * back from ConfiguracaoSistema.CodigoSelecionado.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;
using POJOS;
using DAO;
using FORMSPADRAO;
using UTEIS;


namespace ESTOQUE
{
    public partial class FrmSugestaoCompras : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable description of the active filters, passed to the report. btnAuditoria_Click
        /// resets it before each run and retornaFiltro appends one line per filter.
        /// </summary>
        private string Filtro = "";

        public FrmSugestaoCompras()
        {
            InitializeComponent();
        }

        private void FrmSugestaoCompras_Load(object sender, EventArgs e)
        {
            // The designer gives these labels placeholder text, so they are blanked until a lookup
            // fills them.
            lblFabricante.Text = "";
            lblFornecedor.Text = "";

            // The start date is the server date minus the day count in ctl_MGD, which defaults to
            // 30, so the default range is the last 30 days. Setting Text fires the ValueChanged
            // handlers, which recompute ctl_MGD from the two dates.
            txtDataInicial.Text = UteisForms.DataServidor().AddDays(-(Convert.ToInt32(ctl_MGD.Text))).ToShortDateString();
            txtDataFinal.Text = UteisForms.DataServidor().ToShortDateString();

            // Parent combos load first; subgroup and category are then loaded with parent id -1
            // and disabled, so they stay empty until a parent is chosen.
            carregaCombo();
            LimpaSubGrupo();
            LimpaCategoria();
        }

        private void carregaCombo()
        {
            try
            {
                // carregaCombo returns the combo it filled, which is assigned back. SelectedIndex
                // -1 leaves Text empty, and retornaFiltro treats empty Text as no filter.
                ctl_secao_id = UteisForms.carregaCombo(" SELECT secao_id , nome_secao   FROM secao (NOLOCK) ", ctl_secao_id, "secao_id", "nome_secao");
                ctl_secao_id.SelectedIndex = -1;

                ctl_grupo_id = UteisForms.carregaCombo(" SELECT grupo_id , nome_grupo   FROM grupo (NOLOCK) ", ctl_grupo_id, "grupo_id", "nome_grupo");
                ctl_grupo_id.SelectedIndex = -1;

                ctl_localizacao_id = UteisForms.carregaCombo(" SELECT produto_localizacao_id , nome_localizacao FROM produto_localizacao (NOLOCK)", ctl_localizacao_id, "produto_localizacao_id", "nome_localizacao");
                ctl_localizacao_id.SelectedIndex = -1;
                
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void carregaComboSubGrupo(string IdGrupo)
        {
            try
            {
                // The group id is placed directly into the WHERE clause. Setting SelectedValue to
                // -1 is meant to leave no subgroup selected after each reload.
                ctl_subgrupo_id = UteisForms.carregaCombo(" SELECT subgrupo_id , nome_subgrupo   FROM subgrupo (NOLOCK) WHERE grupo_id =  " + IdGrupo, ctl_subgrupo_id, "subgrupo_id", "nome_subgrupo");
                ctl_subgrupo_id.SelectedValue = -1;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void carregaComboCategoria(string IdSubGrupo)
        {
            try
            {
                // Same pattern as the subgroup loader, keyed on the chosen subgroup id.
                ctl_categoria_id = UteisForms.carregaCombo(" SELECT categoria_id , nome_categoria  FROM categoria WHERE subgrupo_id  =  " + IdSubGrupo, ctl_categoria_id, "categoria_id", "nome_categoria");
                ctl_categoria_id.SelectedValue = -1;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_grupo_id_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While a combo is being bound, SelectedValue can still be the whole DataRowView,
            // whose string form is its type name. That case and an empty selection are skipped.
            // Loading subgroups can in turn raise the subgroup handler below and reload
            // categories.
            if (ctl_grupo_id.Text != "" && ctl_grupo_id.SelectedIndex != -1 && ctl_grupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_subgrupo_id.Enabled = true;
                carregaComboSubGrupo(ctl_grupo_id.SelectedValue.ToString());
            }
        }

        private void ctl_subgrupo_id_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // Same guard as for grupo; a valid subgroup enables and reloads the category list.
            if (ctl_subgrupo_id.Text != "" && ctl_subgrupo_id.SelectedIndex != -1 && ctl_subgrupo_id.SelectedValue.ToString() != "System.Data.DataRowView")
            {
                ctl_categoria_id.Enabled = true;
                carregaComboCategoria(ctl_subgrupo_id.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Clears the category list by reloading it for parent id -1 and disables the combo, so it
        /// cannot be picked without a subgroup.
        /// </summary>
        private void LimpaCategoria()
        {
            ctl_categoria_id.Enabled = false;
            carregaComboCategoria("-1");
        }

        private void LimpaSubGrupo()
        {
            ctl_subgrupo_id.Enabled = false;
            carregaComboSubGrupo("-1");
        }

        /// <summary>
        /// Returns " AND ..." fragments on the P alias, appended to the report SQL before GROUP BY.
        /// As a side effect it adds one readable line per filter to this.Filtro. The local Filtro
        /// holds only SQL and shadows the field. Example: section value 3 shown as "BEBIDAS" adds "
        /// AND P.secao_id  = 3" and "Seção : BEBIDAS\n".
        /// </summary>
        private string retornaFiltro()
        {
            string Filtro = "";

            // The product filter applies only when both the id and the name are filled;
            // BuscaProduto fills the name.
            if (ctl_produto_id.Text != "" && ctl_nome_produto.Text != "")
            {
                // Convert.ToInt32 throws on text it cannot parse, such as an id with a comma,
                // which the key filter lets through. The exception reaches the catch in
                // btnAuditoria_Click.
                Filtro += " AND P.produto_id =  " + Convert.ToInt32(ctl_produto_id.Text);
                this.Filtro += "Produto :  " + ctl_nome_produto.Text + "\n";
            }

            if ( ctl_secao_id.Text != "" )
            {
                Filtro +=  " AND P.secao_id  = " + ctl_secao_id.SelectedValue.ToString();
                this.Filtro += "Seção : " + ctl_secao_id.Text + "\n";
            }

            if ( ctl_grupo_id.Text != "" )
            {
                Filtro +=  " AND P.grupo_id = " + ctl_grupo_id.SelectedValue.ToString();
                this.Filtro += "Grupo : " + ctl_grupo_id.Text + "\n";
            }

            if ( ctl_subgrupo_id.Text != "" )
            {
                Filtro +=  " AND  P.subgrupo_id = " + ctl_subgrupo_id.SelectedValue.ToString();
                this.Filtro += "Sub Grupo : " + ctl_subgrupo_id.Text + "\n";
            }

            if ( ctl_categoria_id.Text != "" )
            {
                Filtro +=  " AND P.categoria_id = " + ctl_categoria_id.SelectedValue.ToString();
                this.Filtro += "Categoria : " + ctl_categoria_id.Text + "\n";
            }

            if (ctl_fabricante_id.Text != "")
            {
                // The report line uses the name shown in lblFabricante, not the typed code.
                Filtro += " AND P.fabricante_id  = " + Convert.ToInt32(ctl_fabricante_id.Text);
                this.Filtro += "Fabricante : " + lblFabricante.Text + "\n";
            }

            if (ctl_fornecedor_id.Text != "")
            {
                Filtro += " AND P.fornecedor_id  = " + Convert.ToInt32(ctl_fornecedor_id.Text);
                this.Filtro += "Fornecedor : " + lblFornecedor.Text + "\n";
            }

            if (ctl_localizacao_id.Text != "")
            {
                Filtro += " AND P.produto_localizacao_id  = " + ctl_localizacao_id.SelectedValue.ToString();
                this.Filtro += "Localizacao : " + ctl_localizacao_id.Text + "\n";
            }

            return Filtro;
        }

        /// <summary>
        /// Clearing the id raises TextChanged, but an empty id skips the lookup, so the name is
        /// cleared explicitly.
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
        /// Clearing the group also resets and disables both dependent combos, so no stale subgroup
        /// or category filter remains.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_grupo_id.SelectedIndex = -1;
            LimpaSubGrupo();
            LimpaCategoria();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            LimpaSubGrupo();
            LimpaCategoria();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            LimpaCategoria();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Emptying the code raises TextChanged, whose else branch also blanks the label.
            ctl_fabricante_id.Text = "";
            lblFabricante.Text = "";
        }

        private void button9_Click(object sender, EventArgs e)
        {
            ctl_fornecedor_id.Text = "";
            lblFornecedor.Text = "";
        }

        private void button11_Click(object sender, EventArgs e)
        {
            // Clearing the location selection removes it from retornaFiltro, which checks Text.
            ctl_localizacao_id.SelectedValue = -1;
        }

        /// <summary>
        /// Runs the report for the checked mode. Both queries restrict products and stock locations
        /// to the current company and skip inactive rows and rows where produto_uso is not 'N'.
        /// Because the two radio buttons share a group, only one branch below runs.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                string Sql;
                string v_DataInicial = txtDataInicial.Text;
                string v_DataFinal = txtDataFinal.Text;
                
                // Available stock is quantity minus reserved, summed over the company's stock
                // locations. sugestao is estoque_ideal minus that sum. Example: ideal 50 and
                // available 8 give 42.
                Sql = "SELECT P.produto_id , P.ean_principal , P.nome_produto , U.sigla_saida  ,  c.data_compra, C.custo_fornecedor2,  P.estoque_minimo  , P.estoque_ideal, " 
                       + "     SUM(E.quantidade - E.quantidade_reservada) AS quantidade , P.estoque_ideal - SUM(E.quantidade - E.quantidade_reservada)  as sugestao " 
                       + "     FROM produto_estoque E (NOLOCK) " 
                       + "   INNER JOIN produto P(NOLOCK) ON(P.produto_id = E.produto_id) " 
                       + "   INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = E.produto_id) " 
                       + "    INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) "
                       + "   INNER JOIN local_estoque L(NOLOCK)ON(L.local_estoque_id = E.local_estoqueid) " 
                       + "  WHERE C.empresa_id = " + UteisEmpresa.IdEmpresa
                       + "  and P.inativo = 'N' AND P.produto_uso = 'N' AND P.estoque_minimo > 0 and L.empresa_id = " + UteisEmpresa.IdEmpresa;

                string SqlGiro;
                // The correlated subquery totals each product's sold quantity on outgoing invoices
                // dated inside the picked range. It excludes invoices with status 3 or 101 and
                // keeps CFOP values above 5000. ISNULL turns "no sales" into 0.
                SqlGiro= " SELECT P.produto_id , P.ean_principal , P.nome_produto , U.sigla_saida  , c.quantidade, c.data_compra, C.custo_fornecedor2,  P.estoque_minimo  , "
                                 + " f.nome_pessoa,  SUM(E.quantidade - E.quantidade_reservada) AS quantidade, SUM(E.quantidade_pedido) AS pedido  " 
                                 + "   ,  "
                                 + "   ISNULL((select SUM(NI.quantidade) from nf_saida_itens (nolock)NI "
                                 + "          INNER JOIN nf_saida(NOLOCK) NS ON NI.nf_saida_id = NS.nf_saida_id  where NI.produto_id = P.produto_id "
                                 + "          and NS.data_saida BETWEEN '" + v_DataInicial + "' AND '" + v_DataFinal + "'" 
                                 + "          AND NS.status_sefaz NOT IN(3, 101) AND CAST(NI.CFOP AS INTEGER) > 5000) ,0) " 

                                 + " FROM produto_estoque E(NOLOCK) " 
                                 + " INNER JOIN produto P(NOLOCK) ON (P.produto_id = E.produto_id)  "
                                 + " INNER JOIN produto_custo C(NOLOCK) ON(C.produto_id = E.produto_id) "  
                                 + " INNER JOIN unidade_medida U(NOLOCK) ON(U.unidade_medida_id = P.unidade_medida_id) "  
                                 + " LEFT JOIN pessoa F(NOLOCK) ON(P.fornecedor_id = F.pessoa_id) "
                                 + " INNER JOIN local_estoque L(NOLOCK) ON(L.local_estoque_id = E.local_estoqueid) "  
                                 + " WHERE C.empresa_id = " + UteisEmpresa.IdEmpresa
                                 + " and P.inativo = 'N' AND P.produto_uso = 'N'  and L.empresa_id = " + UteisEmpresa.IdEmpresa;

                // Reset here because retornaFiltro only appends, and the field would otherwise
                // carry text from the previous run.
                Filtro = "";

                if (ctl_giro.Checked == true)
                {
                    Filtro = "Qte. Dias de Cobertura de Estoque : " + ctl_dias_cobertura.Text + "  - Qte. Dias (Media Venda Diária) : " + ctl_MGD.Text + "\n";
                }

                ArrayList Dados = null;
                String RelatorioNome = "";

                if (ctl_estoque_minimo.Checked == true)
                {
                    // HAVING keeps products whose available stock is at or below estoque_minimo.
                    // Example: minimum 10 with stock 12 is dropped, and with stock 10 it is
                    // listed.
                    Sql = Sql + retornaFiltro() + " GROUP BY P.produto_id, P.ean_principal, P.nome_produto, U.sigla_saida, c.data_compra, C.custo_fornecedor2,  P.estoque_minimo, P.estoque_ideal HAVING SUM(E.quantidade - E.quantidade_reservada) <= p.estoque_minimo   ORDER BY P.nome_produto ";
                    RelatorioNome = "rptSugestaoComprasEstoqueMinimo.rdlc";
                    Dados = CarregaDadosEstoqueMinimo(Sql);
                    // An empty result opens no report and shows no message.
                    if (Dados.Count > 0)
                    {
                        UteisForms.TituloRelatorio = "Relatório de Sugestão de Compras p/ Estoque Mínimo";
                        RELATORIOS.RelPadrao imp = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Dados, RelatorioNome, "DtsSugestaoComprasEstoqueMinimo", Filtro, "");
                        imp.ShowDialog();
                    }
                }


                if (ctl_giro.Checked == true)
                {
                    // This query has no HAVING, so which products are listed is decided in
                    // CarregaDadosEstoqueMinimoPrevisao.
                    SqlGiro = SqlGiro + retornaFiltro()
                        + " GROUP BY P.produto_id , P.ean_principal , P.nome_produto , U.sigla_saida  , c.quantidade, c.data_compra, C.custo_fornecedor2,  P.estoque_minimo  , f.nome_pessoa "
                        + " ORDER BY P.nome_produto ";

                    RelatorioNome = "rptSugestaoComprasPrevisao.rdlc";
                    Dados = CarregaDadosEstoqueMinimoPrevisao(SqlGiro);
                    if (Dados.Count > 0)
                    {
                        UteisForms.TituloRelatorio = "Relatório de Sugestão de Compras p/ Previsão";
                        // Both modes pass the same report dataset name and differ only in the
                        // .rdlc file and title.
                        RELATORIOS.RelPadrao imp = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Dados, RelatorioNome, "DtsSugestaoComprasEstoqueMinimo", Filtro, "");
                        imp.ShowDialog();
                    }
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the minimum-stock SQL through ProdutoDAO and copies the rows into an ArrayList for
        /// the report viewer. On any exception it shows the message and returns null.
        /// </summary>
        private ArrayList CarregaDadosEstoqueMinimo(String Sql)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(cn);
                    ArrayList f_Resultado = new ArrayList();

                    foreach (SugestaoCompra item in dao.RelatorioSugestaoComprasEstoqueMinimo(Sql))
                    {
                        f_Resultado.Add(item);
                    }

                    conn.Close();

                    return f_Resultado;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Turns the sales total into a suggestion. item.MGD arrives as the period total and is
        /// divided by the day count in ctl_MGD to give a daily average. That average times the
        /// coverage days is the ideal stock. A product is kept only when that ideal is positive and
        /// above item.estoque_atual. Example: 90 sold over 30 days gives 3 a day; 15 coverage days
        /// give 45. With 20 in stock the suggestion is 25; with 50 the product is dropped.
        /// </summary>
        private ArrayList CarregaDadosEstoqueMinimoPrevisao(String Sql)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(cn);
                    ArrayList f_Resultado = new ArrayList();

                    foreach (SugestaoCompra item in dao.RelatorioSugestaoComprasPrevisaoCompras(Sql))
                    {
                        // A day count of 0, which happens when both dates are equal, makes this
                        // decimal division throw. The catch below then shows the message and
                        // returns null.
                        item.MGD = item.MGD / Convert.ToInt32(ctl_MGD.Text);
                        decimal estoqueideal = item.MGD * Convert.ToInt32(ctl_dias_cobertura.Text);

                        // A negative day count, from a start date after the end date, makes the
                        // ideal negative, so every product fails this test.
                        if ((estoqueideal > item.estoque_atual) && (estoqueideal > 0))
                        {
                            decimal quantidadesugestao = estoqueideal - item.estoque_atual;

                            item.estoque_ideal = estoqueideal;
                            item.Quantidade_Sugerida = quantidadesugestao;

                            f_Resultado.Add(item);
                        }
                    }

                    conn.Close();

                    return f_Resultado;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }

        private void ctl_produto_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaProduto();
            }
        }

        /// <summary>
        /// Opens the shared search dialog for products. The Hashtable maps search captions to
        /// columns, and each FormataColunaDataGrid sets one grid column's caption, width and
        /// alignment flag. After the modal closes, a non-empty
        /// ConfiguracaoSistema.CodigoSelecionado is copied into the id box, whose TextChanged then
        /// loads the name.
        /// </summary>
        private void carregaPesquisaProduto()
        {
            Hashtable filtro = new Hashtable();
            filtro.Add("Código", "produto_id");
            filtro.Add("Descrição", "nome_produto");

            FormataColunaDataGrid dgcoluna = null;
            List<FormataColunaDataGrid> listadgcoluna = new List<FormataColunaDataGrid>();

            dgcoluna = new FormataColunaDataGrid();
            dgcoluna.NomeColuna = "Id"; dgcoluna.TamanhoColuna = "90"; dgcoluna.FormatoColuna = ""; dgcoluna.InvisivelColuna = ""; dgcoluna.TravarColuna = "";dgcoluna.AlinharColuna = "X";
            listadgcoluna.Add(dgcoluna);

            dgcoluna = new FormataColunaDataGrid();
            dgcoluna.NomeColuna = "Descrição"; dgcoluna.TamanhoColuna = "500"; dgcoluna.FormatoColuna = ""; dgcoluna.InvisivelColuna = ""; dgcoluna.TravarColuna = ""; dgcoluna.AlinharColuna = "";
            listadgcoluna.Add(dgcoluna);

            String query = " SELECT produto_id , nome_produto FROM produto  (NOLOCK) ";
            
            FrmPesquisaPadrao form = new FrmPesquisaPadrao("FrmSugestaoCompras", "detalhe", filtro, ctl_produto_id.Text, "Código Produto", "produto", "", "", "", "gbFiltro", "ctl_produto_id", "TextBox", listadgcoluna, query, "Descrição", "nome_produto", 0, "R", true);
            form.ShowDialog();

            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                ctl_produto_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_produto_id.Focus();
        }

        /// <summary>
        /// Looks up the product by id for the current company and copies its name into
        /// ctl_nome_produto. If no product is found the previous name is left in place. Exceptions
        /// are rethrown to the caller, here the TextChanged handler, which has no catch.
        /// </summary>
        public void BuscaProduto(string IdProduto)
        {
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ProdutoDAO dao = new ProdutoDAO(cn);
                    Produto item = null;
                    item = dao.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                    if (item != null)
                    {
                        ctl_nome_produto.Text = item.nome_produto; 
                    }
                    conn.Close();
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Runs a database lookup on every change of the text, including each keystroke.
        /// </summary>
        private void ctl_produto_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                BuscaProduto(ctl_produto_id.Text);
            }
        }

        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_fornecedor_id.Text != "")
            {
                BuscaPessoa(ctl_fornecedor_id.Text, "FO");
            }
            else
                lblFornecedor.Text = "";
        }

        /// <summary>
        /// Tipo "FO" checks the supplier flag column and "FA" the manufacturer flag column. The
        /// name found goes to the matching label, and a miss blanks it. Any other Tipo leaves Campo
        /// empty. Errors, including an id that Convert.ToInt32 cannot parse, are shown in a message
        /// box.
        /// </summary>
        private void BuscaPessoa(string IdPessoa, string Tipo)
        {
            String Campo = "";
            try
            {
                if (Tipo == "FO") { Campo = "tipo_fornecedor"; }
                if (Tipo == "FA") { Campo = "tipo_fabricante"; }

                ConexaoSql DB = new ConexaoSql();

                using (SqlConnection Banco = DB.Open())
                {
                    PessoaDAO Dao = new PessoaDAO(Banco);

                    Pessoa ObjPessoa = null;

                    ObjPessoa = Dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), Campo);

                    if (ObjPessoa != null)
                    {
                        if (Tipo == "FO")
                            lblFornecedor.Text = ObjPessoa.nome_pessoa;

                        if (Tipo == "FA")
                            lblFabricante.Text = ObjPessoa.nome_pessoa;
                    }
                    else
                    {
                        if (Tipo == "FO")
                            lblFornecedor.Text = "";
                        if (Tipo == "FA")
                            lblFabricante.Text = "";
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ctl_fornecedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FO");
            }
        }

        /// <summary>
        /// Serves both supplier and manufacturer search. Tipo selects the flag column the query
        /// requires to be 'S' and which box receives the chosen code. Setting that box's Text then
        /// raises its TextChanged, which fills the name label.
        /// </summary>
        private void CarregaPesquisaFornecedor( string Tipo )
        {
            string Campo = "";
            Hashtable filtro = new Hashtable();
            
            filtro.Add("Código", "pessoa_id");
            filtro.Add("Nome", "nome_pessoa");
            filtro.Add("Razão Social", "razao_social"); 
            
            FormataColunaDataGrid dgcoluna = null;
            List<FormataColunaDataGrid> listadgcoluna = new List<FormataColunaDataGrid>(); 

            dgcoluna = new FormataColunaDataGrid(); 
            dgcoluna.NomeColuna = "Código"; dgcoluna.TamanhoColuna = "90"; dgcoluna.FormatoColuna = ""; dgcoluna.InvisivelColuna = ""; dgcoluna.TravarColuna = "";dgcoluna.AlinharColuna = "X"; 
            listadgcoluna.Add(dgcoluna); 

            dgcoluna = new FormataColunaDataGrid(); 
            dgcoluna.NomeColuna = "Nome"; dgcoluna.TamanhoColuna = "130"; dgcoluna.FormatoColuna = ""; dgcoluna.InvisivelColuna = ""; dgcoluna.TravarColuna = ""; dgcoluna.AlinharColuna = ""; 
            listadgcoluna.Add(dgcoluna); 

            dgcoluna = new FormataColunaDataGrid(); 
            dgcoluna.NomeColuna = "Razão Social"; dgcoluna.TamanhoColuna = "400"; dgcoluna.FormatoColuna = ""; dgcoluna.InvisivelColuna = ""; dgcoluna.TravarColuna = ""; dgcoluna.AlinharColuna = ""; 
            listadgcoluna.Add(dgcoluna);

            if (Tipo == "FO") { Campo = "tipo_fornecedor"; }
            if (Tipo == "FA") { Campo = "tipo_fabricante"; }

            String query = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)  WHERE " + Campo + " = 'S' ";

            if (Tipo == "FO")
            {
                FrmPesquisaPadrao form = new FrmPesquisaPadrao("FrmSugestaoCompras", "detalhe", filtro, ctl_fornecedor_id.Text, "Nome", "pessoa", "", "", "", "gbFiltro", "ctl_fornecedor_id", "TextBox", listadgcoluna, query, "Nome", "nome_pessoa", 0, "R", true);
                form.ShowDialog();

                if (ConfiguracaoSistema.CodigoSelecionado != "")
                {
                    ctl_fornecedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                }
                ctl_fornecedor_id.Focus();
            }

            if (Tipo == "FA")
            {
                FrmPesquisaPadrao form = new FrmPesquisaPadrao("FrmSugestaoCompras", "detalhe", filtro, ctl_fabricante_id.Text, "Nome", "pessoa", "", "", "", "gbFiltro", "ctl_fabricante_id", "TextBox", listadgcoluna, query, "Nome", "nome_pessoa", 0, "R", true);
                form.ShowDialog();

                if (ConfiguracaoSistema.CodigoSelecionado != "")
                {
                    ctl_fabricante_id.Text = ConfiguracaoSistema.CodigoSelecionado;
                }
                ctl_fabricante_id.Focus();
            }
        }

        /// <summary>
        /// Swallows every character except digits, comma and backspace (char 8). Pasted text
        /// bypasses this check.
        /// </summary>
        private void ctl_fornecedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !(e.KeyChar == ',') && (e.KeyChar != 8))
            {
                e.Handled = true; 
            }
        }

        private void ctl_fabricante_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                CarregaPesquisaFornecedor("FA");
            }
        }

        private void ctl_produto_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !(e.KeyChar == ',') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
        }

        private void ctl_fabricante_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsDigit(e.KeyChar) && !(e.KeyChar == ',') && (e.KeyChar != 8))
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
                lblFabricante.Text = "";
        }

        /// <summary>
        /// Enter moves focus to the next control, and Shift+Enter to the previous one. Escape
        /// closes the form.
        /// </summary>
        private void FrmSugestaoCompras_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// The forecast fields only matter in sales mode, so their group box is shown only while
        /// that mode is checked.
        /// </summary>
        private void ctl_giro_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_giro.Checked == true)
            {
                gbPrevisao.Visible = true;
            }
            else
            {
                gbPrevisao.Visible = false;
            }
        }

        /// <summary>
        /// Keeps ctl_MGD equal to the whole days between the two dates. Example: a range from the
        /// 1st to the 31st gives 30. If this fires while the end date is earlier, the value is
        /// negative.
        /// </summary>
        private void txtDataInicial_ValueChanged(object sender, EventArgs e)
        {
            if (UteisForms.IsDate(txtDataInicial.Text))
            {
                ctl_MGD.Text = Convert.ToString((Convert.ToDateTime(txtDataFinal.Text) - Convert.ToDateTime(txtDataInicial.Text)).TotalDays);
            }
        }

        /// <summary>
        /// Same recalculation as for the start date, triggered from the end-date picker.
        /// </summary>
        private void txtDataFinal_ValueChanged(object sender, EventArgs e)
        {
            if (UteisForms.IsDate(txtDataFinal.Text))
            {
                ctl_MGD.Text = Convert.ToString(( Convert.ToDateTime(txtDataFinal.Text) - Convert.ToDateTime(txtDataInicial.Text)).TotalDays);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, if it was created, before the base form's
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      
    }
}
