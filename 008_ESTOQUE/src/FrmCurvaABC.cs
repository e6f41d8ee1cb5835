/*
 * Builds an ABC-curve sales report for one company over a date range. The click handler validates
 * the two dates, picks one of ten grouping modes from the radio buttons, and assembles SQL that
 * sums net sales, cost and a per-row percentage from filtered output invoices. The same radio
 * state is read a second time to choose the loader and the report layout. Each loader walks the
 * rows in the query's descending order and adds up their percentages. It then tags each row A, B
 * or C against cumulative limits from the three threshold boxes, which the Load handler fills from
 * system configuration.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using BLL;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Form on top of the period-report base. The date boxes ctl_data_inicial and ctl_data_final,
    /// the run button btnAuditoria and the panels it lays out are inherited from that base. Only
    /// the grouping, profit-type and threshold controls are declared here.
    /// </summary>
    public class FrmCurvaABC : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox gbFiltro;
        /// <summary>
        /// These radio buttons sit inside gbFiltro, so WinForms keeps at most one of them checked.
        /// That is why the click handler can test each one independently and still end up with a
        /// single query. ctl_produtos_quantidade starts checked.
        /// </summary>
        private System.Windows.Forms.RadioButton ctl_grupos;
        private System.Windows.Forms.RadioButton ctl_cidades;
        private System.Windows.Forms.RadioButton ctl_rotas;
        private System.Windows.Forms.RadioButton ctl_vendedores;
        private System.Windows.Forms.RadioButton ctl_clientes;
        private System.Windows.Forms.RadioButton ctl_produtos_quantidade;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ctl_registros;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ctl_produto_valor;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton ctl_lucro_liquido;
        /// <summary>
        /// Chooses the cost column for every mode: checked uses I.valor_custo, otherwise
        /// I.custo_final. It also picks the profit label written into Filtro.
        /// </summary>
        private System.Windows.Forms.RadioButton ctl_lucro_bruto;
        private System.Windows.Forms.RadioButton ctl_produto_lucro;
        private System.Windows.Forms.GroupBox groupBox55;
        /// <summary>
        /// The A, B and C threshold boxes. Both loaders read them as decimals at run time, so edits
        /// made after Load apply to the next run. The designer default text uses a comma as the
        /// decimal separator.
        /// </summary>
        private MaskedNumber.MaskedNumber ctl_curva_abc_c;
        private System.Windows.Forms.Label label139;
        private MaskedNumber.MaskedNumber ctl_curva_abc_b;
        private System.Windows.Forms.Label label138;
        private MaskedNumber.MaskedNumber ctl_curva_abc_a;
        private System.Windows.Forms.Label label136;

        /// <summary>
        /// Header text for the report, rebuilt on each run and passed to the RelPadrao constructor.
        /// </summary>
        private string Filtro = "";
        private System.Windows.Forms.RadioButton ctl_fornecedor;
        private System.Windows.Forms.RadioButton ctl_secao;
        

        /// <summary>
        /// Only builds the designer layout; the Load and KeyDown handlers are attached inside
        /// InitializeComponent.
        /// </summary>
        public FrmCurvaABC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both period bounds start at the server's current date rather than the client clock.
        /// </summary>
        private void FrmCurvaABC_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();

            // Copying the limits from configuration overrides the designer's "0,00" defaults, so a
            // run without edits classifies against the configured shares.
            ctl_curva_abc_a.Text = ConfiguracaoSistema.curva_abc_a;
            ctl_curva_abc_b.Text = ConfiguracaoSistema.curva_abc_b;
            ctl_curva_abc_c.Text = ConfiguracaoSistema.curva_abc_c;
        }
        
        /// <summary>
        /// Validates the dates, builds Sql for the checked mode, builds Filtro, then loads,
        /// classifies and displays the rows. Exceptions the loaders do not catch themselves end in
        /// the single message box of the outer catch.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Sql is overwritten by whichever mode branch matches; the loaders receive it
            // unchanged.
            string Sql = "";

      

              try{

                  // Validation runs before any conversion, so Convert.ToDateTime below only sees
                  // text that UteisForms.IsDate accepted. The first failing date stops the run.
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

                  string dt = "";

                  // The date column filtered in both the outer queries and their percentage
                  // subqueries. Each subquery also aliases nf_saida as S, so this single text is
                  // valid in both places.
                  dt = "S.data_saida";

                  // The dates are reformatted as yyyyMMdd HH:mm:ss with the invariant culture, so
                  // the SQL literal does not depend on the client culture used to parse the box.
                  // Text without a time part parses to midnight, so its literal ends in 00:00:00.
                  // BETWEEN includes both bounds.
                  string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
                  string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);

                  string sql_sub = "";

                  // sql_sub is spliced into every query's cost sum as round(quantity × cost, 2).
                  // For example, quantity 3 at cost 6.125 gives 18.375, which becomes 18.38 before
                  // summing.
                  if (ctl_lucro_bruto.Checked) { 
                      sql_sub = "I.valor_custo "; 
                  }
                  else { 
                      sql_sub = "I.custo_final "; 
                  }

                  // The three product modes share one column layout (product id, main EAN, name,
                  // quantity, unit, tVenda, tPercentual, tCustp). They differ only in the
                  // percentage formula and the sort order. The loader branch further down repeats
                  // the same three-way test.
                  if (ctl_produtos_quantidade.Checked || ctl_produto_valor.Checked || ctl_produto_lucro.Checked )
                {
                    if (ctl_produtos_quantidade.Checked) { 

                        // Net sale per item is ((quantity × price) − discount) + expenses, rounded
                        // to 2 places; for example, 3 × 10.00 − 2.00 + 0.50 = 28.50. In this mode
                        // tPercentual takes, per product, the sum of quantity plus item expenses,
                        // times 100. It divides that by the total item quantity of the company's
                        // invoices in the same period, under the same fixed operation id and
                        // status filters.
                        Sql = " select I.produto_id, p.ean_principal, p.nome_produto, sum(i.quantidade) as quantidade, " +
                              " U.sigla_saida, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +
                              " ((sum(round((((I.quantidade ) ) + I.valor_despesas), 2)) * 100) / (select sum(quantidade)  " +
                              " from nf_saida  (nolock) S INNER JOIN NF_SAIDA_ITENS  (nolock) SI ON (S.nf_saida_id = SI.nf_saida_id) where "+
                              " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.natureza_operacao_id = 13" +
                              " AND  S.status_sefaz NOT IN (3,101) " +
                              " AND S.status_nf_saida = 'F'" +
                              " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " +
                              " as tPercentual, " +

                              " sum(round((I.quantidade * " + sql_sub + " ), 2)) as tCustp " +

                              " from nf_saida (nolock)S " +

                              " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                              " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                              " INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = I.unidademedida_id "+
                              " INNER JOIN natureza_operacao N (NOLOCK) ON "+ 
                              " (N.natureza_operacao_id = S.natureza_operacao_id) "+

                              " where S.natureza_operacao_id = 13 AND " +
                              " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.status_nf_saida = 'F' " +
                              " AND  S.status_sefaz NOT IN (3,101) "+
                              " and N.tipo = 'S' " +
                              " AND " +  dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                              " group by " +
                              "     I.produto_id, p.ean_principal, p.nome_produto, U.sigla_saida "; 

                              // Rows leave the database with the largest quantity first. The
                              // loader's running total depends on this order, because A goes to
                              // the rows reached first.
                              Sql += " order by sum(i.quantidade) DESC ";
                    }
                    if (ctl_produto_valor.Checked) { 

                        // Here the share is the product's net sale × 100 divided by the sum of
                        // valor_nf over the period's invoice headers. The denominator therefore
                        // comes from invoice totals, not from the items summed in the numerator.
                        Sql = " select I.produto_id, p.ean_principal, p.nome_produto, sum(i.quantidade) as quantidade, " +
                              " U.sigla_saida, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +
                              " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf)  " +
                              " from nf_saida S (nolock) where "+
                              " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.natureza_operacao_id = 13" +
                              " AND  S.status_sefaz NOT IN (3,101) " +
                              " AND S.status_nf_saida = 'F'" +
                              " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " +
                              " as tPercentual, " +

                              " sum(round((I.quantidade * " + sql_sub + " ), 2)) as tCustp " +

                              " from nf_saida (nolock)S " +

                              " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                              " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                              " INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = I.unidademedida_id "+
                              " INNER JOIN natureza_operacao N (NOLOCK) ON "+ 
                              " (N.natureza_operacao_id = S.natureza_operacao_id) "+

                              " where S.natureza_operacao_id = 13 AND " +
                              " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.status_nf_saida = 'F' " +
                              " AND  S.status_sefaz NOT IN (3,101) " +
                              " and N.tipo = 'S' " +
                              " AND " +  dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                              " group by " +
                              "     I.produto_id, p.ean_principal, p.nome_produto, U.sigla_saida ";
                                                 
                        // Sorts by the same expression that produces tVenda, written out in full.
                        Sql += " order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";

                    }
                    if (ctl_produto_lucro.Checked) { 

                        // Profit mode: tPercentual is the product's (net sale − cost) × 100
                        // divided by the net sale of all items in the period. For example, net
                        // sale 28.50 and cost 18.38 contribute 10.12 × 100 / total. Across
                        // products the shares add up to the overall margin rather than to 100, and
                        // a product sold below cost gets a negative share.
                        Sql = " select I.produto_id, p.ean_principal, p.nome_produto, sum(i.quantidade) as quantidade, " +
                              " U.sigla_saida, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +
                              " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) - sum(round((I.quantidade * " + sql_sub + " ), 2))) * 100) / (select sum(round((((SI.quantidade * SI.preco_venda) - SI.valor_desconto) + SI.valor_despesas), 2))  " +
                              " from nf_saida S (nolock) INNER JOIN nf_saida_itens SI (nolock) ON S.nf_saida_id = SI.nf_saida_id  where "+
                              " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.natureza_operacao_id = 13" +
                              " AND  S.status_sefaz NOT IN (3,101) " +
                              " AND S.status_nf_saida = 'F'" +
                              " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " ) " +
                              " as tPercentual, " +

                              " sum(round((I.quantidade * " + sql_sub + " ), 2)) as tCustp " +

                              " from nf_saida (nolock)S " +

                              " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                              " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                              " INNER JOIN unidade_medida(NOLOCK) U ON U.unidade_medida_id = I.unidademedida_id "+
                              " INNER JOIN natureza_operacao N (NOLOCK) ON "+ 
                              " (N.natureza_operacao_id = S.natureza_operacao_id) "+

                              " where S.natureza_operacao_id = 13 AND " +
                              " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                              " AND S.status_nf_saida = 'F' " +
                              " AND  S.status_sefaz NOT IN (3,101) " +
                              " and N.tipo = 'S' " +
                              " AND " +  dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                              " group by " +
                              "     I.produto_id, p.ean_principal, p.nome_produto, U.sigla_saida ";

                        // Orders by the full tPercentual expression, subquery included. The
                        // subquery is identical for every row, so rows are ranked by gross profit
                        // amount, largest first. A change to sql_sub reaches both the select list
                        // and this ordering.
                        Sql += " order by " +
                        " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) - sum(round((I.quantidade * " + sql_sub + " ), 2))) * 100) / (select sum(round((((SI.quantidade * SI.preco_venda) - SI.valor_desconto) + SI.valor_despesas), 2))  " +
                        " from nf_saida S (nolock) INNER JOIN nf_saida_itens SI (nolock) ON S.nf_saida_id = SI.nf_saida_id  where "+
                        " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                        " AND S.natureza_operacao_id = 13" +
                        " AND  S.status_sefaz NOT IN (3,101) " +
                        " AND S.status_nf_saida = 'F'" +
                        " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " ) "+
                        " DESC ";


                    }

                    

                }
                  // The group mode and every mode after it share one layout (id, name, tVenda,
                  // tPercentual, cost) and order by net sale, descending. Each share is net sale ×
                  // 100 divided by the period's summed valor_nf.
                  if (ctl_grupos.Checked)
                  {

                      Sql = " select g.grupo_id, g.nome_grupo, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +
                            " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) from nf_saida S (nolock) where " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.natureza_operacao_id = 13" +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " AND  S.status_nf_saida = 'F'" +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " +
                            " as tPercentual , " +

                            " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCusto " +
                            

                            " from nf_saida (nolock)S " +
                            
                            " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                            " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                            " INNER JOIN GRUPO(NOLOCK) G ON G.grupo_id = p.grupo_id " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                            " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                            " where S.natureza_operacao_id = 13 AND " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.status_nf_saida = 'F' " +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " and N.tipo = 'S' " +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                            " group by " + 
                            "     g.grupo_id, g.nome_grupo order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";

                  }

                  // Section mode reuses alias G for the secao table, so it differs from the group
                  // mode only in the joined table and key columns.
                  if (ctl_secao.Checked)
                  {

                      Sql = " select g.secao_id, g.nome_secao, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +
                            " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) from nf_saida S (nolock) where " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.natureza_operacao_id = 13" +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " AND  S.status_nf_saida = 'F'" +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " +
                            " as tPercentual , " +

                            " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCusto " +


                            " from nf_saida (nolock)S " +

                            " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                            " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                            " INNER JOIN secao(NOLOCK) G ON G.secao_id = p.secao_id " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                            " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                            " where S.natureza_operacao_id = 13 AND " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.status_nf_saida = 'F' " +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " and N.tipo = 'S' " +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                            " group by " +
                            "     g.secao_id, g.nome_secao order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";

                  }

                  // Supplier mode starts from the items and reaches the supplier through the
                  // product with a LEFT JOIN. Products whose fornecedor_id matches no pessoa row
                  // are kept and fall into one group with null id and name.
                  if (ctl_fornecedor.Checked)
                  {

                      Sql = " select g.pessoa_id, g.nome_pessoa, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +
                            " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) from nf_saida S (nolock) where " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.natureza_operacao_id = 13" +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " AND  S.status_nf_saida = 'F'" +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " +
                            " as tPercentual , " +

                            " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCusto " +
                            

                            " from nf_saida_itens (nolock)I " +
                            
                            " INNER JOIN nf_saida (NOLOCK) S ON s.nf_saida_id = I.nf_saida_id " +
                            " INNER JOIN PRODUTO(NOLOCK) P ON I.produto_id = p.produto_id " +
                            " LEFT JOIN PESSOA(NOLOCK) G ON G.pessoa_id = p.fornecedor_id " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                            " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                            " where S.natureza_operacao_id = 13 AND " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.status_nf_saida = 'F' " +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " and N.tipo = 'S' " +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                            " group by " +
                            "     g.pessoa_id, g.nome_pessoa order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) DESC ";

                  }
                  
                  // Customer mode groups by the invoice's pessoa_id and joins pessoa for the name.
                  // The inner join drops invoices whose pessoa_id matches no row.
                  if (ctl_clientes.Checked )
                  {

                      Sql = " select   S.pessoa_id, p.nome_pessoa, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " + 

                            " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) " +
                            " from nf_saida S (nolock) where " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.natureza_operacao_id = 13" +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " AND  S.status_nf_saida = 'F'" +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " + 
                            " as tPercentual, " +

                            " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCustp " +

                            " from nf_saida (nolock)S " +

                            " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                            " INNER JOIN pessoa (NOLOCK) p ON s.pessoa_id = p.pessoa_id " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                            " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                            " where S.natureza_operacao_id = 13 AND " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.status_nf_saida = 'F' " +
                            " AND  S.status_sefaz NOT IN (3,101) "+
                            " and N.tipo = 'S' " +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +
                            

                            " group by " + 
                            "     S.pessoa_id, p.nome_pessoa order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2))  DESC ";
                    }
                    
                      // Seller mode joins pessoa on S.vendedor_id instead of the customer id, so
                      // the same table supplies the seller's name.
                      if (ctl_vendedores.Checked)
                      {
                          Sql = " select   S.vendedor_id, p.nome_pessoa,sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +

                                " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) " +
                                " from nf_saida S (nolock) where " +
                                " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                " AND S.natureza_operacao_id = 13" +
                                " AND  S.status_sefaz NOT IN (3,101) " +
                                " AND  S.status_nf_saida = 'F'" +
                                " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " + 
                                " as tPercentual, " +

                                " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCustp " +

                                " from nf_saida (nolock)S " +

                                " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                                " INNER JOIN pessoa (NOLOCK) p ON S.vendedor_id = p.pessoa_id " +
                                " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                                " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                                " where S.natureza_operacao_id = 13 AND " +
                                " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                                " AND S.status_nf_saida = 'F' " +
                                " AND  S.status_sefaz NOT IN (3,101) " +
                                " and N.tipo = 'S' " +
                                " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +


                                " group by " +
                                "     S.vendedor_id, p.nome_pessoa order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2))  DESC ";
                      }

                  // Route mode groups by the invoice's rota_id. The inner join leaves out invoices
                  // without a matching rota row.
                  if (ctl_rotas.Checked)
                  {

                      Sql = " select   S.rota_id, r.nome_rota, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +

                            " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) " +
                            " from nf_saida S (nolock) where " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.natureza_operacao_id = 13" +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " AND  S.status_nf_saida = 'F'" +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " + 
                            " as tPercentual, " +

                            " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCustp " +

                            " from nf_saida (nolock)S " +

                            " INNER JOIN nf_saida_itens(NOLOCK) I ON s.nf_saida_id = I.nf_saida_id " +
                            " INNER JOIN rota (NOLOCK) r ON S.rota_id = r.rota_id " +
                            " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                            " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                            " where S.natureza_operacao_id = 13 AND " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.status_nf_saida = 'F' " +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " and N.tipo = 'S' " +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +


                            " group by " +
                            "     S.rota_id, r.nome_rota order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2))  DESC ";
                  }
                  // City mode goes from the invoice's customer through its PESSOA_ENDERECO rows
                  // and matches the city on CODIBGE, so each item row appears once per matching
                  // address row. cod_cidade is cast to integer in the select list but grouped by
                  // its stored value.
                  if (ctl_cidades.Checked)
                  {

                      Sql = " select   CAST(CI.cod_cidade AS INTEGER) AS cod_cidade, CI.nome_cidade, sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) as tVenda, " +

                            " ((sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2)) * 100) / (select sum(valor_nf) " +
                            " from nf_saida S (nolock) where " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.natureza_operacao_id = 13" +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " AND  S.status_nf_saida = 'F'" +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " + " )) " +
                            " as tPercentual, " +

                            " sum(round((I.quantidade * " + sql_sub + "), 2)) as tCustp " +

                            " from nf_saida_itens  (nolock)I " +
                            
                            " INNER JOIN nf_saida(NOLOCK) S ON s.nf_saida_id = I.nf_saida_id " +
                            " INNER JOIN pessoa (NOLOCK) p ON s.pessoa_id = p.pessoa_id " +
                            " INNER JOIN PESSOA_ENDERECO (NOLOCK) PE ON PE.pessoa_id = p.pessoa_id" +
                            " INNER JOIN CIDADE (NOLOCK) CI ON CI.COD_CIDADE = PE.CODIBGE " +

                            " INNER JOIN natureza_operacao N (NOLOCK) ON " +
                            " (N.natureza_operacao_id = S.natureza_operacao_id) " +

                            " where S.natureza_operacao_id = 13 AND " +
                            " S.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() +
                            " AND S.status_nf_saida = 'F' " +
                            " AND  S.status_sefaz NOT IN (3,101) " +
                            " and N.tipo = 'S' " +
                            " AND " + dt + " BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' " +

                            " group by " +
                            "     CI.cod_cidade, CI.nome_cidade " + 
                            " order by sum(round((((I.quantidade * I.preco_venda) - I.valor_desconto) + I.valor_despesas), 2))  DESC ";
                  }

                  // Filtro is assigned with =, which discards the previous run's text, and then
                  // gets the profit-type label that matches the cost column chosen for sql_sub.
                  Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text  + "\n";

                  if (ctl_lucro_bruto.Checked) { Filtro += " Lucro Bruto ( Custo Liquido ) "; }
                  else { Filtro += " Lucro Liquido ( Custo Final ) "; }

              // array stays null until the branch for the checked mode fills it. Product modes go
              // through CarregaDadosProduto; all other modes go through CarregaDadosCurvaABC.
              ArrayList array = null;

              if (ctl_produtos_quantidade.Checked || ctl_produto_valor.Checked || ctl_produto_lucro.Checked  )
                  {

                      array = CarregaDadosProduto(Sql);

                      // An empty result skips the report without showing any message.
                      if (array.Count > 0)
                      {
                          // RelPadrao receives the company data, the classified rows, this mode's
                          // layout file, the same dataset name used by every mode, and Filtro.
                          // ShowDialog blocks until the report window closes.
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCProduto.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }

                  }
                  // Each non-product branch differs only in its .rdlc file. Adding a mode means a
                  // new query branch above and a matching branch here, keyed on the same radio
                  // button.
                  if (ctl_grupos.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCGrupo.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                  }

                  if (ctl_secao.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCSecao.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                  }

                  if (ctl_fornecedor.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCFornecedor.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                  }
                  if (ctl_clientes.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCCliente.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                     
                  }
                  if (ctl_vendedores.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCVendedor.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                  }

                  if (ctl_rotas.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCRota.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                  }

                  if (ctl_cidades.Checked)
                  {

                      array = CarregaDadosCurvaABC(Sql);

                      if (array.Count > 0)
                      {
                          RELATORIOS.RelPadrao VendaConsumo = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, array, "rptCurvaABCCidade.rdlc", "DtsCurvaABC", Filtro, "");
                          VendaConsumo.ShowDialog();
                      }
                     
                  }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs the product query through NfSaidaDAO.RelCurvaABC and labels each row. The limits
        /// are cumulative: boxes of 70, 20 and 10 give perc_a = 70, perc_b = 90 and perc_c = 100.
        /// Row shares of 40, 25, 15, 12 and 8 give running totals 40, 65, 80, 92 and 100, which
        /// become bands A, A, B, C and C. A running total of exactly 70 is still A, because the
        /// tests use &gt;=.
        /// </summary>
        private ArrayList CarregaDadosProduto(string Sql)
        {
            try
            {
                ConexaoSql objConexao = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cnn = objConexao.Open())
                {

                    NfSaidaDAO objNfSaidaDAO = new NfSaidaDAO(cnn);

                    ArrayList array = new ArrayList();

                    decimal percentual;
                    percentual = 0;

                    // Convert.ToDecimal parses with the current culture, so the box text must use
                    // the client's decimal separator. A non-numeric box throws and lands in the
                    // catch below.
                    Decimal perc_a = Convert.ToDecimal(ctl_curva_abc_a.Text);
                    Decimal perc_b = Convert.ToDecimal(ctl_curva_abc_a.Text) + Convert.ToDecimal(ctl_curva_abc_b.Text);
                    Decimal perc_c = Convert.ToDecimal(ctl_curva_abc_a.Text) + Convert.ToDecimal(ctl_curva_abc_b.Text) + Convert.ToDecimal(ctl_curva_abc_c.Text);
                    

                    foreach (CurvaABC item in objNfSaidaDAO.RelCurvaABC(Sql))
                    {

                        // The running total is updated before the tests, so each row is judged by
                        // the share reached including itself. In profit mode a negative share
                        // lowers the total, so a later row can land in an earlier band.
                        percentual += item.percentual;

                        if (perc_a >= percentual) {
                            item.faixa = "A";
                        }
                        if (perc_b >= percentual && perc_a < percentual) {
                            item.faixa = "B";
                        }
                        // The three ranges do not overlap, so at most one assignment runs. A
                        // running total above perc_c matches none of the tests, and the row keeps
                        // whatever faixa it arrived with.
                        if (perc_c >= percentual && perc_b < percentual)
                        {
                            item.faixa = "C";
                        }
                        
                        
                        array.Add(item);

                    }

                    // Close is called explicitly before the using block disposes the connection.
                    objConexao.Close();
                    return array;
                }
            }
            catch (Exception ex1)
            {
                // The error is reported here and null is returned, so this exception never reaches
                // the caller's catch.
                MessageBox.Show(ex1.Message);
                return null;
            }

        }
        /// <summary>
        /// Applies the same classification as CarregaDadosProduto, but takes its rows from
        /// RelCurvaABC_Generico. This loader serves the id/name layout shared by the non-product
        /// queries.
        /// </summary>
        private ArrayList CarregaDadosCurvaABC(string Sql)
        {
            try
            {
                ConexaoSql objConexao = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cnn = objConexao.Open())
                {

                    NfSaidaDAO objNfSaidaDAO = new NfSaidaDAO(cnn);

                    ArrayList array = new ArrayList();

                    decimal percentual;
                    percentual = 0;

                    // The thresholds are read again on every call, so both loaders always classify
                    // against the current box values.
                    Decimal perc_a = Convert.ToDecimal(ctl_curva_abc_a.Text);
                    Decimal perc_b = Convert.ToDecimal(ctl_curva_abc_a.Text) + Convert.ToDecimal(ctl_curva_abc_b.Text);
                    Decimal perc_c = Convert.ToDecimal(ctl_curva_abc_a.Text) + Convert.ToDecimal(ctl_curva_abc_b.Text) + Convert.ToDecimal(ctl_curva_abc_c.Text);

                    foreach (CurvaABC item in objNfSaidaDAO.RelCurvaABC_Generico(Sql))
                    {

                        // Rows arrive in the query's ORDER BY order. Bands are meaningful only
                        // because the largest contributors come first and fill A before B and C.
                        percentual += item.percentual;

                        if (perc_a >= percentual)
                        {
                            item.faixa = "A";
                        }
                        if (perc_b >= percentual && perc_a < percentual)
                        {
                            item.faixa = "B";
                        }
                        if (perc_c >= percentual && perc_b < percentual)
                        {
                            item.faixa = "C";
                        }


                        array.Add(item);

                    }

                    objConexao.Close();
                    return array;
                }
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message);
                return null;
            }

        }
        /// <summary>
        /// Enter moves focus to the next tab-stop control and Shift+Enter to the previous one,
        /// wrapping at both ends. Escape disposes the form, which closes it.
        /// </summary>
        private void FrmCurvaABC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter){ this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true); }
            if (e.KeyCode == Keys.Escape) { this.Dispose(); }
        }

        #region "DISPOSE"
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose. The base call then releases the
            // controls and the inherited resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.ctl_fornecedor = new System.Windows.Forms.RadioButton();
            this.ctl_produto_lucro = new System.Windows.Forms.RadioButton();
            this.ctl_produto_valor = new System.Windows.Forms.RadioButton();
            this.ctl_grupos = new System.Windows.Forms.RadioButton();
            this.ctl_cidades = new System.Windows.Forms.RadioButton();
            this.ctl_rotas = new System.Windows.Forms.RadioButton();
            this.ctl_vendedores = new System.Windows.Forms.RadioButton();
            this.ctl_clientes = new System.Windows.Forms.RadioButton();
            this.ctl_produtos_quantidade = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ctl_registros = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.ctl_lucro_liquido = new System.Windows.Forms.RadioButton();
            this.ctl_lucro_bruto = new System.Windows.Forms.RadioButton();
            this.groupBox55 = new System.Windows.Forms.GroupBox();
            this.ctl_curva_abc_c = new MaskedNumber.MaskedNumber();
            this.label139 = new System.Windows.Forms.Label();
            this.ctl_curva_abc_b = new MaskedNumber.MaskedNumber();
            this.label138 = new System.Windows.Forms.Label();
            this.ctl_curva_abc_a = new MaskedNumber.MaskedNumber();
            this.label136 = new System.Windows.Forms.Label();
            this.ctl_secao = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox55.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 361);
            this.panel1.Size = new System.Drawing.Size(500, 51);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Location = new System.Drawing.Point(6, 8);
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Size = new System.Drawing.Size(206, 45);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(393, 8);
            // 
            // ctl_data_final
            // 
            this.ctl_data_final.Location = new System.Drawing.Point(105, 20);
            // 
            // ctl_data_inicial
            // 
            this.ctl_data_inicial.Location = new System.Drawing.Point(6, 20);
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.ctl_secao);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor);
            this.gbFiltro.Controls.Add(this.ctl_produto_lucro);
            this.gbFiltro.Controls.Add(this.ctl_produto_valor);
            this.gbFiltro.Controls.Add(this.ctl_grupos);
            this.gbFiltro.Controls.Add(this.ctl_cidades);
            this.gbFiltro.Controls.Add(this.ctl_rotas);
            this.gbFiltro.Controls.Add(this.ctl_vendedores);
            this.gbFiltro.Controls.Add(this.ctl_clientes);
            this.gbFiltro.Controls.Add(this.ctl_produtos_quantidade);
            this.gbFiltro.Location = new System.Drawing.Point(9, 95);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(260, 260);
            this.gbFiltro.TabIndex = 147;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // ctl_fornecedor
            // 
            this.ctl_fornecedor.AutoSize = true;
            this.ctl_fornecedor.Location = new System.Drawing.Point(20, 202);
            this.ctl_fornecedor.Name = "ctl_fornecedor";
            this.ctl_fornecedor.Size = new System.Drawing.Size(79, 17);
            this.ctl_fornecedor.TabIndex = 9;
            this.ctl_fornecedor.Text = "Fornecedor";
            this.ctl_fornecedor.UseVisualStyleBackColor = true;
            // 
            // ctl_produto_lucro
            // 
            this.ctl_produto_lucro.AutoSize = true;
            this.ctl_produto_lucro.Location = new System.Drawing.Point(20, 64);
            this.ctl_produto_lucro.Name = "ctl_produto_lucro";
            this.ctl_produto_lucro.Size = new System.Drawing.Size(158, 17);
            this.ctl_produto_lucro.TabIndex = 8;
            this.ctl_produto_lucro.Text = "Produtos - Ordenar p/ Lucro";
            this.ctl_produto_lucro.UseVisualStyleBackColor = true;
            // 
            // ctl_produto_valor
            // 
            this.ctl_produto_valor.AutoSize = true;
            this.ctl_produto_valor.Location = new System.Drawing.Point(20, 41);
            this.ctl_produto_valor.Name = "ctl_produto_valor";
            this.ctl_produto_valor.Size = new System.Drawing.Size(155, 17);
            this.ctl_produto_valor.TabIndex = 7;
            this.ctl_produto_valor.Text = "Produtos - Ordenar p/ Valor";
            this.ctl_produto_valor.UseVisualStyleBackColor = true;
            // 
            // ctl_grupos
            // 
            this.ctl_grupos.AutoSize = true;
            this.ctl_grupos.Location = new System.Drawing.Point(20, 87);
            this.ctl_grupos.Name = "ctl_grupos";
            this.ctl_grupos.Size = new System.Drawing.Size(59, 17);
            this.ctl_grupos.TabIndex = 6;
            this.ctl_grupos.Text = "Grupos";
            this.ctl_grupos.UseVisualStyleBackColor = true;
            // 
            // ctl_cidades
            // 
            this.ctl_cidades.AutoSize = true;
            this.ctl_cidades.Location = new System.Drawing.Point(20, 179);
            this.ctl_cidades.Name = "ctl_cidades";
            this.ctl_cidades.Size = new System.Drawing.Size(63, 17);
            this.ctl_cidades.TabIndex = 5;
            this.ctl_cidades.Text = "Cidades";
            this.ctl_cidades.UseVisualStyleBackColor = true;
            // 
            // ctl_rotas
            // 
            this.ctl_rotas.AutoSize = true;
            this.ctl_rotas.Location = new System.Drawing.Point(20, 156);
            this.ctl_rotas.Name = "ctl_rotas";
            this.ctl_rotas.Size = new System.Drawing.Size(53, 17);
            this.ctl_rotas.TabIndex = 4;
            this.ctl_rotas.Text = "Rotas";
            this.ctl_rotas.UseVisualStyleBackColor = true;
            // 
            // ctl_vendedores
            // 
            this.ctl_vendedores.AutoSize = true;
            this.ctl_vendedores.Location = new System.Drawing.Point(20, 133);
            this.ctl_vendedores.Name = "ctl_vendedores";
            this.ctl_vendedores.Size = new System.Drawing.Size(82, 17);
            this.ctl_vendedores.TabIndex = 3;
            this.ctl_vendedores.Text = "Vendedores";
            this.ctl_vendedores.UseVisualStyleBackColor = true;
            // 
            // ctl_clientes
            // 
            this.ctl_clientes.AutoSize = true;
            this.ctl_clientes.Location = new System.Drawing.Point(20, 110);
            this.ctl_clientes.Name = "ctl_clientes";
            this.ctl_clientes.Size = new System.Drawing.Size(62, 17);
            this.ctl_clientes.TabIndex = 2;
            this.ctl_clientes.Text = "Clientes";
            this.ctl_clientes.UseVisualStyleBackColor = true;
            // 
            // ctl_produtos_quantidade
            // 
            this.ctl_produtos_quantidade.AutoSize = true;
            this.ctl_produtos_quantidade.Checked = true;
            this.ctl_produtos_quantidade.Location = new System.Drawing.Point(20, 19);
            this.ctl_produtos_quantidade.Name = "ctl_produtos_quantidade";
            this.ctl_produtos_quantidade.Size = new System.Drawing.Size(186, 17);
            this.ctl_produtos_quantidade.TabIndex = 1;
            this.ctl_produtos_quantidade.TabStop = true;
            this.ctl_produtos_quantidade.Text = "Produtos - Ordenar p/ Quantidade";
            this.ctl_produtos_quantidade.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.ctl_registros);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(215, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 37);
            this.groupBox1.TabIndex = 148;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Filtrar os";
            this.groupBox1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(207, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Registros";
            // 
            // ctl_registros
            // 
            this.ctl_registros.Location = new System.Drawing.Point(161, 12);
            this.ctl_registros.Name = "ctl_registros";
            this.ctl_registros.Size = new System.Drawing.Size(30, 20);
            this.ctl_registros.TabIndex = 1;
            this.ctl_registros.Text = "50";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mostrar somente os Primeiros :";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.ctl_lucro_liquido);
            this.groupBox3.Controls.Add(this.ctl_lucro_bruto);
            this.groupBox3.Location = new System.Drawing.Point(3, 52);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(506, 37);
            this.groupBox3.TabIndex = 149;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tipo de Lucro";
            // 
            // ctl_lucro_liquido
            // 
            this.ctl_lucro_liquido.AutoSize = true;
            this.ctl_lucro_liquido.Location = new System.Drawing.Point(264, 14);
            this.ctl_lucro_liquido.Name = "ctl_lucro_liquido";
            this.ctl_lucro_liquido.Size = new System.Drawing.Size(150, 17);
            this.ctl_lucro_liquido.TabIndex = 3;
            this.ctl_lucro_liquido.Text = "Lucro Liquido (Custo Final)";
            this.ctl_lucro_liquido.UseVisualStyleBackColor = true;
            // 
            // ctl_lucro_bruto
            // 
            this.ctl_lucro_bruto.AutoSize = true;
            this.ctl_lucro_bruto.Checked = true;
            this.ctl_lucro_bruto.Location = new System.Drawing.Point(75, 14);
            this.ctl_lucro_bruto.Name = "ctl_lucro_bruto";
            this.ctl_lucro_bruto.Size = new System.Drawing.Size(152, 17);
            this.ctl_lucro_bruto.TabIndex = 2;
            this.ctl_lucro_bruto.TabStop = true;
            this.ctl_lucro_bruto.Text = "Lucro Bruto(Custo Líquido)";
            this.ctl_lucro_bruto.UseVisualStyleBackColor = true;
            // 
            // groupBox55
            // 
            this.groupBox55.Controls.Add(this.ctl_curva_abc_c);
            this.groupBox55.Controls.Add(this.label139);
            this.groupBox55.Controls.Add(this.ctl_curva_abc_b);
            this.groupBox55.Controls.Add(this.label138);
            this.groupBox55.Controls.Add(this.ctl_curva_abc_a);
            this.groupBox55.Controls.Add(this.label136);
            this.groupBox55.Location = new System.Drawing.Point(285, 95);
            this.groupBox55.Name = "groupBox55";
            this.groupBox55.Size = new System.Drawing.Size(224, 94);
            this.groupBox55.TabIndex = 150;
            this.groupBox55.TabStop = false;
            this.groupBox55.Text = "Curva ABC";
            // 
            // ctl_curva_abc_c
            // 
            this.ctl_curva_abc_c.CustomFormat = "0:0";
            this.ctl_curva_abc_c.Format = MaskedNumber.MaskedNumberFormat.Numeric;
            this.ctl_curva_abc_c.Location = new System.Drawing.Point(147, 67);
            this.ctl_curva_abc_c.Name = "ctl_curva_abc_c";
            this.ctl_curva_abc_c.Size = new System.Drawing.Size(55, 20);
            this.ctl_curva_abc_c.TabIndex = 26;
            this.ctl_curva_abc_c.Text = "0,00";
            this.ctl_curva_abc_c.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label139
            // 
            this.label139.AutoSize = true;
            this.label139.Location = new System.Drawing.Point(51, 70);
            this.label139.Name = "label139";
            this.label139.Size = new System.Drawing.Size(79, 13);
            this.label139.TabIndex = 25;
            this.label139.Text = "Classificação C";
            // 
            // ctl_curva_abc_b
            // 
            this.ctl_curva_abc_b.CustomFormat = "0:0";
            this.ctl_curva_abc_b.Format = MaskedNumber.MaskedNumberFormat.Numeric;
            this.ctl_curva_abc_b.Location = new System.Drawing.Point(147, 41);
            this.ctl_curva_abc_b.Name = "ctl_curva_abc_b";
            this.ctl_curva_abc_b.Size = new System.Drawing.Size(55, 20);
            this.ctl_curva_abc_b.TabIndex = 24;
            this.ctl_curva_abc_b.Text = "0,00";
            this.ctl_curva_abc_b.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label138
            // 
            this.label138.AutoSize = true;
            this.label138.Location = new System.Drawing.Point(51, 44);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(79, 13);
            this.label138.TabIndex = 23;
            this.label138.Text = "Classificação B";
            // 
            // ctl_curva_abc_a
            // 
            this.ctl_curva_abc_a.CustomFormat = "0:0";
            this.ctl_curva_abc_a.Format = MaskedNumber.MaskedNumberFormat.Numeric;
            this.ctl_curva_abc_a.Location = new System.Drawing.Point(147, 15);
            this.ctl_curva_abc_a.Name = "ctl_curva_abc_a";
            this.ctl_curva_abc_a.Size = new System.Drawing.Size(55, 20);
            this.ctl_curva_abc_a.TabIndex = 22;
            this.ctl_curva_abc_a.Text = "0,00";
            this.ctl_curva_abc_a.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(51, 18);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(79, 13);
            this.label136.TabIndex = 18;
            this.label136.Text = "Classificação A";
            // 
            // ctl_secao
            // 
            this.ctl_secao.AutoSize = true;
            this.ctl_secao.Location = new System.Drawing.Point(20, 225);
            this.ctl_secao.Name = "ctl_secao";
            this.ctl_secao.Size = new System.Drawing.Size(56, 17);
            this.ctl_secao.TabIndex = 10;
            this.ctl_secao.Text = "Seção";
            this.ctl_secao.UseVisualStyleBackColor = true;
            // 
            // FrmCurvaABC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 415);
            this.Controls.Add(this.groupBox55);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbFiltro);
            this.Name = "FrmCurvaABC";
            this.Text = "Vendas - Curva ABC";
            this.Load += new System.EventHandler(this.FrmCurvaABC_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCurvaABC_KeyDown);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox55, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox55.ResumeLayout(false);
            this.groupBox55.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

    }
}
