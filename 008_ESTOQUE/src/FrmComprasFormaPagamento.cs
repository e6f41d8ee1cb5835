/*
 * Builds a purchase-by-payment-form report for a chosen period. On load the four filter combos are
 * filled from lookup queries and left unselected, and the date boxes inherited from
 * FrmFiltroRelatorioPeriodo get the server date. The report button checks the dates, builds one of
 * two grouped SQL queries, appends the optional filters from retornaFiltro, loads the rows through
 * NfEntradaDAO and opens them in RelPadrao. The Filtro field is shared between btnAuditoria_Click
 * and retornaFiltro, so it must be reset before retornaFiltro appends to it.
 */
namespace ESTOQUE
{
    using DAO;
    using DB;
    using FORMSPADRAO;
    using POJOS;
    using RELATORIOS;
    using System;
    using System.Collections;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Windows.Forms;
    using UTEIS;
    
    public partial class FrmComprasFormaPagamento : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable summary of the period and the chosen filters, one line per item, passed to
        /// RelPadrao as the report's filter text.
        /// </summary>
        private string Filtro = "";

        
        public FrmComprasFormaPagamento()
        {
            this.InitializeComponent();
        }

        private void FrmComprasFormaPagamento_Load(object sender, EventArgs e)
        {
            // Both dates start at the server's current date and time, so the default period is a
            // single moment until the user edits it.
            this.ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            this.ctl_data_final.Text = UteisForms.DataServidor().ToString();
            this.carregaCombo();
        }

        private void carregaCombo()
        {
            try
            {
                // The loaded combo is assigned back to the field, and SelectedIndex is then set to
                // -1 so that no filter is active at start.
                this.ctl_tipo_documento_fiscal_id = UteisForms.carregaCombo(" SELECT tipo_documento_fiscal_id , cod_tipo_documento_fiscal + ' - ' + nome_tipo_documento_fiscal AS descricao  FROM tipo_documento_fiscal  (NOLOCK) ", this.ctl_tipo_documento_fiscal_id, "tipo_documento_fiscal_id", "descricao");
                this.ctl_tipo_documento_fiscal_id.SelectedIndex = -1;

                string Sql = "";
                Sql = "SELECT pe.pessoa_id, pe.nome_pessoa FROM pessoa  pe (nolock)   inner join pessoa_venda pv (nolock) on (pv.pessoa_id = pe.pessoa_id)    where pe.tipo_fornecedor = 'S' ";

                this.ctl_fornecedor_id = UteisForms.carregaCombo(Sql, this.ctl_fornecedor_id, "pessoa_id", "nome_pessoa");

                this.ctl_fornecedor_id.SelectedIndex = -1;

                this.ctl_forma_pagamento_id = UteisForms.carregaCombo(" SELECT  forma_pagamento_id , nome_forma_pagamento  FROM  forma_pagamento (NOLOCK) ", this.ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                this.ctl_forma_pagamento_id.SelectedIndex = -1;

                this.ctl_natureza_operacao_id = UteisForms.carregaCombo(" SELECT natureza_operacao_id , nome_natureza   FROM natureza_operacao (NOLOCK) where tipo = 'E' ", this.ctl_natureza_operacao_id, "natureza_operacao_id", "nome_natureza");
                this.ctl_natureza_operacao_id.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Assigning -1 clears the selection when no item carries that value, which empties Text so
        /// retornaFiltro drops this filter; button4, button5 and button7 do the same for their
        /// combos.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.ctl_tipo_documento_fiscal_id.SelectedValue = -1;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.ctl_fornecedor_id.SelectedValue = -1;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            this.ctl_forma_pagamento_id.SelectedValue = -1;
        }

        /// <summary>
        /// Returns SQL conditions that each begin with " AND ", so it must be appended after a
        /// WHERE clause and before GROUP BY, and it also appends a label line to Filtro for each
        /// active filter. A filter is active when the combo's Text is non-empty, not when
        /// SelectedValue is set.
        /// </summary>
        private string retornaFiltro()
        {
            string str = "";
            if (this.ctl_tipo_documento_fiscal_id.Text != "")
            {
                int modelo;
                // Only the first two characters of the text are parsed, because the display text
                // begins with cod_tipo_documento_fiscal followed by " - "; for "55 - Nota" the
                // modelo is 55, and non-numeric text leaves modelo at 0.
                int.TryParse(ctl_tipo_documento_fiscal_id.Text.Substring(0, 2), out modelo);
                str = str + " AND NE.modelo = " + modelo.ToString();

                this.Filtro = this.Filtro + "Modelo : " + this.ctl_tipo_documento_fiscal_id.Text + "\n";
            }
            if (this.ctl_forma_pagamento_id.Text != "")
            {
                str = str + " AND F.forma_pagamento_id = " + this.ctl_forma_pagamento_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Forma de pagamento : " + this.ctl_forma_pagamento_id.Text + "\n";
            }
            if (this.ctl_fornecedor_id.Text != "")
            {
                str = str + " AND NE.fornecedor_id = " + this.ctl_fornecedor_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Fornecedor : " + this.ctl_fornecedor_id.Text + "\n";
            }

            if (this.ctl_natureza_operacao_id.Text != "")
            {
                str = str + " AND NE.natureza_operacao_id = " + this.ctl_natureza_operacao_id.SelectedValue.ToString();
                this.Filtro = this.Filtro + "Natureza de operação : " + this.ctl_natureza_operacao_id.Text + "\n";
            }


            return str;
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // The initial date is checked first; only one warning is shown per click, and
                // nothing is queried unless both dates parse.
                if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (!UteisForms.IsDate(this.ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Filtro is cleared and restarted with the period, so repeated clicks do not
                    // accumulate earlier filter lines before retornaFiltro adds the current ones.
                    this.Filtro = "";
                    this.Filtro = "Data Inicial : " + this.ctl_data_inicial.Text + " Data Final : " + this.ctl_data_final.Text + "\n";

                    // The invariant "yyyyMMdd HH:mm:ss" form is written into the SQL literal so
                    // the server reads it the same way regardless of the client culture.
                    string dataInicial = DateTime.Parse(this.ctl_data_inicial.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
                    string dataFinal = DateTime.Parse(this.ctl_data_final.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);

                    // Totals valor_nf per payment form for the current company's notes with status
                    // F or X in the period; the LEFT JOINs keep notes that have no payment row,
                    // which then group under a null form name.
                    string Sql = " SELECT  F.nome_forma_pagamento , SUM(NE.valor_nf) AS VALOR " +
                                 "   FROM nf_entrada NE(NOLOCK)" +
                                 "     LEFT JOIN nf_entrada_pagamentos EP (NOLOCK)ON(EP.nf_entrada_id = NE.nf_entrada_id)" +
                                 "  LEFT JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = EP.forma_pagamento_id)" +
                                 " WHERE NE.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND NE.status_nf_entrada IN ('F','X') AND " +
                                 "  NE.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";

                    // Same query with data_entrada added, so totals are split per entry date and
                    // payment form.
                    string Sql1 = " SELECT NE.data_entrada , F.nome_forma_pagamento , SUM(NE.valor_nf) AS VALOR " +
                                  "   FROM nf_entrada NE(NOLOCK)" +
                                  "     LEFT JOIN nf_entrada_pagamentos EP (NOLOCK)ON(EP.nf_entrada_id = NE.nf_entrada_id)" +
                                  "  LEFT JOIN forma_pagamento F(NOLOCK) ON(F.forma_pagamento_id = EP.forma_pagamento_id)" +
                                  " WHERE NE.empresaid = " + UteisEmpresa.IdEmpresa.ToString() + " AND NE.status_nf_entrada IN ('F','X')  AND " +
                                  "  NE.data_entrada BETWEEN '" + dataInicial + "' AND '" + dataFinal + "'";



                    ArrayList dados = null;
                    string rel = "";

                    // The two radio buttons share groupBox1, so checking one clears the other;
                    // each branch picks its own query, loader and matching .rdlc layout.
                    if (this.ctl_sem_quebra.Checked == true)
                    {
                        Sql = Sql + this.retornaFiltro() + " GROUP BY F.nome_forma_pagamento  ";
                        dados = this.CarregaDados(Sql);
                        rel = "rptComprasFormaPagamento.rdlc";
                    }

                    if (this.ctl_quebra_data.Checked == true)
                    {
                        Sql1 = Sql1 + this.retornaFiltro() + " GROUP BY NE.data_entrada , F.nome_forma_pagamento ";
                        dados = this.CarregaDadosData(Sql1);
                        rel = "rptComprasFormaPagamentoData.rdlc";
                    }

                    // The rows are bound to the "DtsCompras" data set name together with company
                    // data and the Filtro text; the form is modal, so the button handler returns
                    // only after the report closes.
                    RelPadrao frm = new RelPadrao(UteisEmpresa.DadosEmpresa, dados, rel, "DtsCompras", this.Filtro, "");
                    frm.ShowDialog();
                    
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the given SQL through NfEntradaDAO.RelCompraFormaPagamento on a new connection and
        /// copies the NfEntrada results into an ArrayList for the report. On any exception it shows
        /// the message and returns null, and that null is what btnAuditoria_Click then hands to
        /// RelPadrao.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection Conexao = conexaoSql.Open())
                {
                    NfEntradaDAO dAO = new NfEntradaDAO(Conexao);
                    ArrayList objArray = new ArrayList();
                    foreach (NfEntrada objetos in dAO.RelCompraFormaPagamento(Sql))
                    {
                        objArray.Add(objetos);
                    }
                    // Close is called explicitly on the wrapper, while the using block still
                    // disposes the SqlConnection on every exit path.
                    conexaoSql.Close();
                    return objArray;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }


        /// <summary>
        /// Same as CarregaDados but calls RelCompraFormaPagamentoData, which reads the per-date
        /// grouped query whose columns include data_entrada.
        /// </summary>
        private ArrayList CarregaDadosData(string Sql)
        {
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection Conexao = conexaoSql.Open())
                {
                    NfEntradaDAO dAO = new NfEntradaDAO(Conexao);
                    ArrayList objArray = new ArrayList();
                    foreach (NfEntrada objetos in dAO.RelCompraFormaPagamentoData(Sql))
                    {
                        objArray.Add(objetos);
                    }
                    conexaoSql.Close();
                    return objArray;
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return null;
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            this.ctl_natureza_operacao_id.SelectedValue = -1;
        }
    }
}
