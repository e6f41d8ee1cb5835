// The product reports the back office opens from its menus (RETAGUARDA.FrmPrincipal, FrmProduto): one form,
// the report chosen by the string given to the constructor. Each report reads the company's products with the
// filters on screen and hands the rows to RELATORIOS.RelPadrao, named after the report.
using DB;
using POJOS;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public class FrmProdutoRelatorio : Form
    {
        /// <summary>
        /// Picks the title, the SQL, the report file and dataset names, and the row object. A value
        /// that matches no case falls to the default branches.
        /// </summary>
        private readonly string TipoRelatorio;
        private Label lbl_produto_id;
        private TextBox ctl_produto_id;
        private Label lbl_data_inicial;
        private DateTimePicker ctl_data_inicial;
        private Label lbl_data_final;
        private DateTimePicker ctl_data_final;
        private Label lbl_dias;
        private NumericUpDown ctl_dias;
        private CheckBox ctl_inativos;
        private Button btnVisualizar;
        private Button btnSair;

        public FrmProdutoRelatorio(string Tipo)
        {
            TipoRelatorio = Tipo;
            InitializeComponent();
            // Only MovimentacaoEstoqueProduto enables both dates. InventarioRetroativo enables
            // only the final date, and ProdutoSemMovimentacao enables only the day count.
            // btnVisualizar_Click later reads these Enabled flags to build the period line.
            bool periodo = Tipo == "MovimentacaoEstoqueProduto" || Tipo == "InventarioRetroativo";
            ctl_data_inicial.Enabled = Tipo == "MovimentacaoEstoqueProduto";
            ctl_data_final.Enabled = periodo;
            ctl_dias.Enabled = Tipo == "ProdutoSemMovimentacao";
            Text = "Relatório - " + Titulo();
        }

        private void InitializeComponent()
        {
            this.lbl_produto_id = new Label { AutoSize = true, Text = "Produto", Location = new System.Drawing.Point(12, 18) };
            this.ctl_produto_id = new TextBox { Name = "ctl_produto_id", Location = new System.Drawing.Point(110, 15), Size = new System.Drawing.Size(90, 20) };
            this.lbl_data_inicial = new Label { AutoSize = true, Text = "Data Inicial", Location = new System.Drawing.Point(12, 48) };
            this.ctl_data_inicial = new DateTimePicker { Name = "ctl_data_inicial", Format = DateTimePickerFormat.Short, Location = new System.Drawing.Point(110, 45), Size = new System.Drawing.Size(110, 20) };
            this.lbl_data_final = new Label { AutoSize = true, Text = "Data Final", Location = new System.Drawing.Point(12, 78) };
            this.ctl_data_final = new DateTimePicker { Name = "ctl_data_final", Format = DateTimePickerFormat.Short, Location = new System.Drawing.Point(110, 75), Size = new System.Drawing.Size(110, 20) };
            this.lbl_dias = new Label { AutoSize = true, Text = "Dias sem compra", Location = new System.Drawing.Point(12, 108) };
            this.ctl_dias = new NumericUpDown { Name = "ctl_dias", Maximum = 3650, Value = 90, Location = new System.Drawing.Point(110, 105), Size = new System.Drawing.Size(70, 20) };
            this.ctl_inativos = new CheckBox { AutoSize = true, Name = "ctl_inativos", Text = "Incluir inativos", Location = new System.Drawing.Point(110, 135) };
            this.btnVisualizar = new Button { Text = "Visualizar", Location = new System.Drawing.Point(110, 170), Size = new System.Drawing.Size(90, 26) };
            this.btnSair = new Button { Text = "Sair", Location = new System.Drawing.Point(210, 170), Size = new System.Drawing.Size(90, 26) };
            this.btnVisualizar.Click += new EventHandler(this.btnVisualizar_Click);
            this.btnSair.Click += new EventHandler(this.btnSair_Click);
            this.ClientSize = new System.Drawing.Size(330, 210);
            this.Controls.AddRange(new Control[] { lbl_produto_id, ctl_produto_id, lbl_data_inicial, ctl_data_inicial, lbl_data_final, ctl_data_final,
                lbl_dias, ctl_dias, ctl_inativos, btnVisualizar, btnSair });
            this.Name = "FrmProdutoRelatorio";
        }

        /// <summary>
        /// TipoPreco and TabelaPreco share one title. Any other unknown type gets the generic
        /// title.
        /// </summary>
        private string Titulo()
        {
            switch (TipoRelatorio)
            {
                case "ProdutoCustoVenda": return "Produtos - Custo e Venda";
                case "ProdutoSemMovimentacao": return "Produtos sem Movimentação";
                case "ProdutoTributacao": return "Produtos - Tributação";
                case "4Precos": return "Produtos - 4 Preços";
                case "TipoPreco": case "TabelaPreco": return "Produtos - Tabela de Preço";
                case "MargemNegativa": return "Produtos com Margem Negativa";
                case "MovimentacaoEstoqueProduto": return "Movimentação de Estoque do Produto";
                case "InventarioAtual": return "Inventário Atual";
                case "InventarioRetroativo": return "Inventário Retroativo";
                case "ProdutoGrade": return "Produtos - Grade";
                default: return "Produtos";
            }
        }

        // Stock of the company's local stores, as a column the queries below join.
        private const string Estoque = "ISNULL((SELECT SUM(E.quantidade) FROM produto_estoque E (NOLOCK) INNER JOIN local_estoque L (NOLOCK) ON (L.local_estoque_id = E.local_estoqueid) WHERE E.produto_id = P.produto_id AND L.empresa_id = @IdEmpresa), 0)";
        /// <summary>
        /// The inner join drops products that have no produto_custo row for the current company.
        /// Unit of measure is a left join, so products without one still appear, with a null unit.
        /// </summary>
        private const string Base = " FROM produto P (NOLOCK) INNER JOIN produto_custo PC (NOLOCK) ON (PC.produto_id = P.produto_id AND PC.empresa_id = @IdEmpresa) LEFT JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) ";

        private string Sql()
        {
            // @IdProduto 0 means every product. Inactive products are left out unless @Inativos is
            // 'S', and a null inativo counts as active.
            string filtro = " WHERE (@IdProduto = 0 OR P.produto_id = @IdProduto) AND (@Inativos = 'S' OR ISNULL(P.inativo, 'N') <> 'S') ";
            string prod = "SELECT P.produto_id AS IdProduto, P.ean_principal AS EanPrincipal, P.referencia AS Referencia, P.nome_produto AS Descricao, ";
            switch (TipoRelatorio)
            {
                case "ProdutoCustoVenda":
                    return prod + "PC.custo_final AS PrecoCusto, PC.preco_venda AS PrecoVenda, U.sigla_saida AS UnidadeMedida, " + Estoque + " AS Estoque" + Base + filtro + " ORDER BY P.nome_produto";
                case "ProdutoSemMovimentacao":
                    // Lists products never bought or bought at least @Dias days ago. For example,
                    // with @Dias 90, a purchase 100 days old is listed and one 30 days old is not.
                    return prod + "PC.data_compra AS DataCompra, DATEDIFF(day, PC.data_compra, GETDATE()) AS QuantidadeDias, " + Estoque + " AS Estoque, PC.custo_final AS PrecoCusto" + Base + filtro +
                           " AND (PC.data_compra IS NULL OR DATEDIFF(day, PC.data_compra, GETDATE()) >= @Dias) ORDER BY P.nome_produto";
                case "ProdutoTributacao":
                    return prod + "P.ncm AS Ncm, P.cest AS Cest, A.nome_aliquota_ecf AS AliquotaICMS, T.nome_tipo AS AliquotaPisCofins, P.cod_natureza_receita AS CodNaturezaReceita, A.icms AS percentual_icms" + Base +
                           " LEFT JOIN aliquota_ecf A (NOLOCK) ON (A.aliquota_ecf_id = P.aliquota_ecf_id) LEFT JOIN tipo_piscofins T (NOLOCK) ON (T.tipo_piscofins_id = P.tipo_piscofins_id) " + filtro + " ORDER BY P.nome_produto";
                case "4Precos":
                    return prod + "PC.preco_venda AS PrecoVenda, PC.preco_venda2 AS PrecoVenda2, PC.preco_venda3 AS PrecoVenda3, PC.preco_venda4 AS PrecoVenda4, U.sigla_saida AS UnidadeMedida, " + Estoque + " AS Estoque" + Base + filtro + " ORDER BY P.nome_produto";
                case "TipoPreco":
                case "TabelaPreco":
                    // One row per product per price table, with preco_venda scaled by the table's
                    // percentual. For example, 10.00 with percentual 15 gives ROUND(10.00 × 1.15,
                    // 2) = 11.50. With no price tables, there are no rows.
                    return "SELECT TP.nome AS Tabela, P.produto_id AS IdProduto, P.ean_principal AS EanPrincipal, P.nome_produto AS Descricao, ROUND(PC.preco_venda * (1 + TP.percentual / 100), 2) AS PrecoVenda" +
                           Base + " CROSS JOIN tabela_preco TP " + filtro + " ORDER BY TP.nome, P.nome_produto";
                case "MargemNegativa":
                    return prod + "PC.custo_final AS PrecoCusto, PC.preco_venda AS PrecoVenda, U.sigla_saida AS UnidadeMedida, " + Estoque + " AS Estoque" + Base + filtro + " AND PC.preco_venda < PC.custo_final ORDER BY P.nome_produto";
                case "MovimentacaoEstoqueProduto":
                    return "SELECT M.data_movimento, P.produto_id, P.nome_produto, L.nome AS local_estoque, M.operacao_movimenta_estoque_id, M.estoque_anterior, M.quantidade, M.preco_custo, M.historico, M.nf_entrada_id, M.nf_saida_id" +
                           " FROM movimenta_estoque M (NOLOCK) INNER JOIN produto P (NOLOCK) ON (P.produto_id = M.produto_id) LEFT JOIN local_estoque L (NOLOCK) ON (L.local_estoque_id = M.local_estoqueid)" +
                           " WHERE M.empresa_id = @IdEmpresa AND (@IdProduto = 0 OR M.produto_id = @IdProduto) AND M.data_movimento >= @DataInicial AND M.data_movimento < @DataFinal ORDER BY P.nome_produto, M.data_movimento, M.movimenta_estoque_id";
                case "InventarioAtual":
                    // The stock subquery is repeated in the column, the total and the filter. Only
                    // products with positive stock are listed.
                    return prod + "U.sigla_saida AS UnidadeMedida, " + Estoque + " AS Estoque, PC.custo_final AS PrecoCusto, ROUND(" + Estoque + " * PC.custo_final, 2) AS Total, P.ncm AS ncm" + Base + filtro + " AND " + Estoque + " > 0 ORDER BY P.nome_produto";
                case "InventarioRetroativo":
                    // Stock on the date: today's stock less what moved after it.
                    string retro = "(" + Estoque + " - ISNULL((SELECT SUM(M.quantidade) FROM movimenta_estoque M (NOLOCK) WHERE M.produto_id = P.produto_id AND M.empresa_id = @IdEmpresa AND M.data_movimento >= @DataFinal), 0))";
                    // Because @DataFinal is the day after the chosen date, movements on the chosen
                    // day itself stay in the stock. For example, with 50 today and 20 moved after
                    // the date, the result is 30. Rows at zero or below are dropped.
                    return prod + "U.sigla_saida AS UnidadeMedida, " + retro + " AS Estoque, PC.custo_final AS PrecoCusto, ROUND(" + retro + " * PC.custo_final, 2) AS Total, P.ncm AS ncm" + Base + filtro + " AND " + retro + " > 0 ORDER BY P.nome_produto";
                case "ProdutoGrade":
                    // Balance of each size/colour: entry notes add, everything else takes away.
                    return "SELECT P.produto_id, P.nome_produto, G.tamanho, C.nome_cor, ISNULL((SELECT SUM(CASE WHEN ISNULL(M.nf_entrada_id, 0) > 0 THEN M.quantidade ELSE -M.quantidade END) FROM grade_movimento M (NOLOCK) WHERE M.produto_grade_id = G.produto_grade_id), 0) AS quantidade" +
                           " FROM produto P (NOLOCK) INNER JOIN produto_grade G (NOLOCK) ON (G.produto_id = P.produto_id) LEFT JOIN cor C (NOLOCK) ON (C.cor_id = G.cor_id)" + filtro + " ORDER BY P.nome_produto, G.tamanho, C.nome_cor";
                default:
                    return prod + "PC.preco_venda AS PrecoVenda, U.sigla_saida AS UnidadeMedida, " + Estoque + " AS Estoque" + Base + filtro + " ORDER BY P.nome_produto";
            }
        }

        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            int idProduto = 0;
            // An empty product box leaves idProduto at 0, which means all products. Text that is
            // not a number stops the report.
            if (ctl_produto_id.Text.Trim() != "" && !int.TryParse(ctl_produto_id.Text, out idProduto))
            {
                MessageBox.Show("Código de produto inválido!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataTable dt = new DataTable();
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                using (SqlCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = Sql();
                    // All six parameters are added for every report type. Each query uses only the
                    // ones it references.
                    cmd.Parameters.Add("@IdEmpresa", SqlDbType.Int).Value = UteisEmpresa.IdEmpresa;
                    cmd.Parameters.Add("@IdProduto", SqlDbType.Int).Value = idProduto;
                    cmd.Parameters.Add("@Inativos", SqlDbType.VarChar).Value = ctl_inativos.Checked ? "S" : "N";
                    cmd.Parameters.Add("@Dias", SqlDbType.Int).Value = (int)ctl_dias.Value;
                    cmd.Parameters.Add("@DataInicial", SqlDbType.DateTime).Value = ctl_data_inicial.Value.Date;
                    // Moved one day forward for the half-open period used by the movement and
                    // retroactive inventory queries.
                    cmd.Parameters.Add("@DataFinal", SqlDbType.DateTime).Value = ctl_data_final.Value.Date.AddDays(1);
                    new SqlDataAdapter(cmd).Fill(dt);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // An empty result shows a notice and opens no report.
            if (dt.Rows.Count == 0)
            {
                MessageBox.Show("Nenhum registro encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ArrayList lista = new ArrayList();
            // dt.DefaultView has no sort or filter set here, so rows keep the query's ORDER BY.
            foreach (DataRowView row in dt.DefaultView) lista.Add(Registro(row));
            // Adds a product line when a product is filtered, then a period line that depends on
            // which date pickers are enabled. Both enabled gives "Período : d1 a d2", only the
            // final date gives "Período : até d2", and neither gives nothing.
            string condicao = (idProduto > 0 ? "Produto : " + idProduto + "\n" : "") +
                              (ctl_data_final.Enabled ? "Período : " + (ctl_data_inicial.Enabled ? ctl_data_inicial.Value.ToShortDateString() + " a " : "até ") + ctl_data_final.Value.ToShortDateString() : "");
            UteisForms.TituloRelatorio = Titulo();
            // File and dataset names are built from the type, for example rptProduto4Precos.rdlc
            // and Dts4Precos. Each type therefore needs a report file and dataset with exactly
            // those names.
            new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, lista, "rptProduto" + TipoRelatorio + ".rdlc", "Dts" + TipoRelatorio, condicao, Titulo()).ShowDialog();
        }

        // Rows become the report objects the reports are built on, by column name; reports without one keep the row.
        private object Registro(DataRowView row)
        {
            object obj;
            // Both Inventario types fill ProdutoRelatorioInventario. Movement and grade reports
            // return the DataRowView itself, and every other type fills ProdutoRelatorio.
            if (TipoRelatorio.StartsWith("Inventario")) obj = new ProdutoRelatorioInventario();
            else if (TipoRelatorio == "MovimentacaoEstoqueProduto" || TipoRelatorio == "ProdutoGrade") return row;
            else obj = new ProdutoRelatorio();
            foreach (DataColumn col in row.Row.Table.Columns)
            {
                // Columns are matched to properties by exact name. A column with no matching
                // property, or a DBNull value, is skipped and the property keeps its default.
                var prop = obj.GetType().GetProperty(col.ColumnName);
                if (prop == null || row[col.ColumnName] is DBNull) continue;
                // Nullable properties are unwrapped so Convert.ChangeType targets the underlying
                // type; for example, an int column bound to a decimal? property is converted to
                // decimal.
                Type t = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                prop.SetValue(obj, Convert.ChangeType(row[col.ColumnName], t), null);
            }
            // A Total left at 0 (for example, when its column was null and skipped) is recomputed
            // from stock and cost. For example, 3 × 4.50 gives 13.50.
            if (obj is ProdutoRelatorioInventario inv && inv.Total == 0) inv.Total = Math.Round(inv.Estoque * inv.PrecoCusto, 2);
            return obj;
        }

        private void btnSair_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
