/*
 * Builds and shows a sales summary report for outgoing invoices in a chosen period. On load the
 * form fills the document-type and operation-nature combos and sets both period fields to the
 * server date. The report click checks the dates, picks which date column to filter on, and builds
 * one of three grouped queries depending on the chosen break: date, model or series. retornaFiltro
 * appends the optional combo and series conditions to that query and also extends the Filtro
 * description field, so it must run after Filtro is reset. The matching CarregaDados method runs
 * the query through NfSaidaDAO, and a non-empty result opens RelPadrao with the matching .rdlc
 * layout.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using FORMSPADRAO;
using UTEIS;
using DB;
using DAO;
using RELATORIOS;
using POJOS;




namespace ESTOQUE
{
    public partial class FrmMapaResumo : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable description of the active filters, passed to the report as its filter text;
        /// btnAuditoria_Click resets it on each run and retornaFiltro appends one line per optional
        /// condition.
        /// </summary>
        String Filtro = "";

        public FrmMapaResumo()
        {
            InitializeComponent();
        }

    
        #region Metodos Privados

        /// <summary>
        /// Fills both combos through UteisForms.carregaCombo and assigns the returned combo back to
        /// its field. Any exception becomes a message box, so the form still opens with whatever
        /// was loaded.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // Each item shows the fiscal document code, then ' - ', then the name, ordered by
                // code; retornaFiltro relies on the first two characters of this text being the
                // code.
                ctl_tipo_documento_fiscal_id = UteisForms.carregaCombo(" SELECT tipo_documento_fiscal_id , cod_tipo_documento_fiscal + ' - ' + nome_tipo_documento_fiscal AS descricao " +
                           " FROM tipo_documento_fiscal  (NOLOCK) ORDER BY cod_tipo_documento_fiscal ", ctl_tipo_documento_fiscal_id, "tipo_documento_fiscal_id", "descricao");
                // Starts with no document type selected, so the model condition is off by default.
                ctl_tipo_documento_fiscal_id.SelectedIndex = -1;


                // Only natures whose tipo is 'S' are listed.
                ctl_natureza_operacao_id = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza  " +
                         "  FROM natureza_operacao (NOLOCK) where tipo = 'S' ", ctl_natureza_operacao_id, "natureza_operacao_id", "nome_natureza");
                // Preselects the item whose value is 13, so the report is filtered by that nature
                // unless the user changes or clears it.
                ctl_natureza_operacao_id.SelectedValue = 13;





            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        #endregion

        private void button2_Click(object sender, EventArgs e)
        {
            // Clears the document-type choice by selecting the value -1; once the combo text is
            // empty, retornaFiltro adds no model condition.
            ctl_tipo_documento_fiscal_id.SelectedValue = -1;
        }

        private void FrmMapaResumo_Load(object sender, EventArgs e)
        {
            // Both period fields start with the date string from UteisForms.DataServidor, and the
            // combos are filled after that.
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            carregaCombo();
        }

        /// <summary>
        /// Returns extra AND conditions for the query and appends matching lines to the Filtro
        /// field; the local Filtro holds the SQL, while this.Filtro holds the description. A
        /// condition is added only when its control's text is non-empty.
        /// </summary>
        private string retornaFiltro()
        {
            String Filtro = "";

            if (ctl_tipo_documento_fiscal_id.Text != "")
            {
                // Uses the first two characters of the combo text as the model code: an item shown
                // as 'XY - Name' adds AND S.modelo = 'XY'. Text shorter than two characters
                // throws, and the caller's catch reports it.
                Filtro += " AND S.modelo =   '" + ctl_tipo_documento_fiscal_id.Text.Substring(0, 2).Replace("'", "''") + "'";
                this.Filtro = this.Filtro + "Modelo :  " + ctl_tipo_documento_fiscal_id.Text + "\n";
            }



            if (ctl_serie.Text != "")
            {
                // The series is parsed as an integer and inserted unquoted; non-numeric text
                // throws a FormatException, which btnAuditoria_Click's catch reports, and no
                // report opens.
                Filtro += " AND S.serie  =  " + Convert.ToInt32(ctl_serie.Text.Trim());
                this.Filtro = this.Filtro + "Série :  " + ctl_serie.Text + "\n";
            }

            if (ctl_natureza_operacao_id.Text != "")
            {
                // Filters by the selected id, while the description uses the shown name.
                Filtro += " AND S.natureza_operacao_id = " + ctl_natureza_operacao_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Natureza de operação : " + ctl_natureza_operacao_id.Text + "\n";
            }

            return Filtro;
        }

        /// <summary>
        /// Checks the dates, builds the query for the chosen break, loads the rows and opens the
        /// report; any exception along the way ends in a message box.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {

            try
            {


                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                String tipoData = "";


                // Data Saida filters on S.data_saida; otherwise, including the default, the filter
                // uses S.data_emissao. The grouping always uses S.data_emissao.
                if (ctl_data_saida.Checked)
                {
                    tipoData = "S.data_saida";

                }
                else
                {
                    tipoData = "S.data_emissao";
                }

                // Quotes are doubled so the date text can sit inside the SQL string literals;
                // BETWEEN includes both ends of the range.
                String dataInicial = ctl_data_inicial.Text.Replace("'", "''");
                String dataFinal = ctl_data_final.Text.Replace("'", "''");







                // Series-break query: sums per emission date, model, series and ECF rate name. The
                // net value per item is (total − discount) + expenses, for example 100 − 10 + 5 =
                // 95, and ISNULL turns an empty sum into 0. Rows are limited to the current
                // company on both invoice and cost, status_sefaz 100, CFOP other than 5929, and
                // the chosen date column in range.
                String Sql = " SELECT S.data_emissao ,  s.modelo , S.serie  ,   A.nome_aliquota_ecf ,   ISNULL(SUM((I.valor_total - I.valor_desconto) +  I.valor_despesas), 0) AS valor_total   , SUM(I.base_calc_icms)AS base_calc_icms, SUM(I.valor_icms) AS valor_icms " +
                      "  FROM nf_saida S(NOLOCK)   INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                      " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                      " INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                      " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                      " INNER JOIN cst C(NOLOCK) ON(C.cod_cst = A.cod_cst) " +
                      " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id)  " +
                      "  WHERE   PC.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  I.CFOP NOT IN('5929')  AND  s.status_sefaz = 100   AND  " + tipoData + "  BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";


                // Model-break query: same joins and conditions as Sql, but without the series
                // column.
                String Sql1 = " SELECT S.data_emissao ,  s.modelo ,    A.nome_aliquota_ecf ,   ISNULL(SUM((I.valor_total - I.valor_desconto) +  I.valor_despesas), 0) AS valor_total   , SUM(I.base_calc_icms)AS base_calc_icms, SUM(I.valor_icms) AS valor_icms " +
                      "  FROM nf_saida S(NOLOCK)   INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                      " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                      " INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                      " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                      " INNER JOIN cst C(NOLOCK) ON(C.cod_cst = A.cod_cst) " +
                      " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id)  " +
                      "  WHERE  PC.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  I.CFOP NOT IN('5929')   AND  S.status_sefaz = 100     AND  " + tipoData + "  BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";


                // Date-break query: also returns summed expenses and discounts, plus a second
                // valor_total column computed without expenses.
                String Sql2 = " SELECT S.data_emissao , A.nome_aliquota_ecf ,   ISNULL(SUM((I.valor_total - I.valor_desconto) +  I.valor_despesas), 0) AS valor_total , SUM(I.valor_despesas) AS    valor_despesas ,  SUM(I.valor_desconto) AS    valor_desconto , ISNULL(SUM(I.valor_total - I.valor_desconto), 0) AS valor_total   , SUM(I.base_calc_icms)AS base_calc_icms, SUM(I.valor_icms) AS valor_icms " +
                      "  FROM nf_saida S(NOLOCK)   INNER JOIN nf_saida_itens I(NOLOCK) ON(I.nf_saida_id = S.nf_saida_id) " +
                      " INNER JOIN produto P(NOLOCK) ON(P.produto_id = I.produto_id) " +
                      " INNER JOIN produto_custo PC(NOLOCK) ON(PC.produto_id = I.produto_id) " +
                      " INNER JOIN aliquota_ecf A(NOLOCK) ON(A.aliquota_ecf_id = PC.aliquota_ecf_id) " +
                      " INNER JOIN cst C(NOLOCK) ON(C.cod_cst = A.cod_cst) " +
                      " INNER JOIN natureza_operacao N (NOLOCK) ON  (N.natureza_operacao_id = S.natureza_operacao_id)  " +
                      "  WHERE   PC.empresa_id = " + UteisEmpresa.IdEmpresa + " AND S.empresa_id = " + UteisEmpresa.IdEmpresa + " AND  I.CFOP NOT IN('5929')    AND S.status_sefaz = 100      AND  " + tipoData + "  BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";


                // Filtro is reset here, before any retornaFiltro call, since that method appends
                // to it.
                Filtro = "";

                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                ArrayList itens = null;

                String modelo = "";


                // The three break options are radio buttons in one group, so only one branch runs.
                // retornaFiltro's conditions must come before GROUP BY, which is why each branch
                // calls it while building its query.
                if (ctl_quebra_data.Checked)
                {

                    Sql2 = Sql2 + this.retornaFiltro() + "GROUP BY  S.data_emissao,  A.nome_aliquota_ecf ORDER BY S.data_emissao,  A.nome_aliquota_ecf  ";
                    modelo = "rptMapaResumoData.rdlc";
                    itens = CarregaDadosData(Sql2);
                }



                if (ctl_quebra_modelo.Checked)
                {

                    Sql1 = Sql1 + this.retornaFiltro() + "GROUP BY  S.data_emissao,  s.modelo ,  A.nome_aliquota_ecf ORDER BY S.data_emissao,  s.modelo, A.nome_aliquota_ecf  ";
                    itens = CarregaDadosModelo(Sql1);

                    modelo = "rptMapaResumoModelo.rdlc";
                }


                if (ctl_quebra_serie.Checked)
                {


                    Sql = Sql + this.retornaFiltro() + " GROUP BY  S.data_emissao, s.modelo , S.serie, A.nome_aliquota_ecf ORDER BY S.data_emissao, S.serie, s.modelo, A.nome_aliquota_ecf ";
                    itens = CarregaDadosSerie(Sql);

                    modelo = "rptMapaResumo.rdlc";
                }





                // A null list (a load failure, already reported) or an empty list opens no report
                // and shows nothing more.
                if (itens != null && itens.Count > 0)
                {
                    UteisForms.TituloRelatorio = "Vendas - Mapa Resumo";
                    // The layout name must match the query shape built above; DtsMapaResumo is the
                    // dataset name given to RelPadrao, with Filtro as the filter text.
                    RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, itens, modelo, "DtsMapaResumo", Filtro, "");
                    rel.ShowDialog();
                }




            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs the series query through NfSaidaDAO.MapaResumoSerie on a new connection and copies
        /// each MapaResumo into an ArrayList for the report. On error it shows the message and
        /// returns null, which btnAuditoria_Click treats like no data.
        /// </summary>
        private ArrayList CarregaDadosSerie(String Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (var conexao = con.Open())
                {
                    NfSaidaDAO nfSaidaDAO = new NfSaidaDAO(conexao);
                    ArrayList lista = new ArrayList();

                    foreach (MapaResumo a in nfSaidaDAO.MapaResumoSerie(Sql))
                    {
                        lista.Add(a);

                    }
                    // The connection is closed before the list is returned, and the using block
                    // disposes it as well.
                    con.Close();
                    return lista;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Same pattern as CarregaDadosSerie, but for the date-break query through MapaResumoData;
        /// returns null after showing any error.
        /// </summary>
        private ArrayList CarregaDadosData(String Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (var conexao = con.Open())
                {
                    NfSaidaDAO nfSaidaDAO = new NfSaidaDAO(conexao);
                    ArrayList lista = new ArrayList();

                    foreach (MapaResumo a in nfSaidaDAO.MapaResumoData(Sql))
                    {
                        lista.Add(a);

                    }
                    con.Close();
                    return lista;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Same pattern for the model-break query through MapaResumoModelo; returns null after
        /// showing any error.
        /// </summary>
        private ArrayList CarregaDadosModelo(String Sql)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (var conexao = con.Open())
                {
                    NfSaidaDAO nfSaidaDAO = new NfSaidaDAO(conexao);
                    ArrayList lista = new ArrayList();

                    foreach (MapaResumo a in nfSaidaDAO.MapaResumoModelo(Sql))
                    {
                        lista.Add(a);

                    }
                    con.Close();
                    return lista;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the nature choice by selecting the value -1; with empty combo text, retornaFiltro
        /// drops the nature condition.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_natureza_operacao_id.SelectedValue = -1;
        }
    }
}
