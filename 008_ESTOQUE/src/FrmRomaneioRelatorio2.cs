/*
 * Builds the romaneio report, a date range plus an optional salesperson filter, as either a list
 * of romaneios or a list of orders with their invoices. The base form's date fields and the vendor
 * text box feed SQL text built in btnAuditoria_Click. Typing a vendor code looks the name up at
 * once, so lblVendedor doubles as the "code is valid" flag that the Leave handler and the filter
 * caption read. The chosen query goes through CarregaDados or CarregaDados2 to a RomaneioDAO, and
 * the resulting list is shown in a RelPadrao report dialog.
 */
using System;
using System.Windows.Forms;
using FORMSPADRAO;
using DB;
using System.Collections.Generic;
using System.Data.SqlClient;
using DAO;
using UTEIS;
using POJOS;
using System.Collections;
using System.Globalization;
using RELATORIOS;

namespace ESTOQUE
{
    public partial class FrmRomaneioRelatorio2 : FrmFiltroRelatorioPeriodo
    {

        /// <summary>
        /// Caption text passed to the report. It is reset on each click of the report button, and
        /// retornaFiltro appends the vendor line to it.
        /// </summary>
        string Filtro = "";
        /// <summary>
        /// Log file in the application's startup folder, written after each report query is loaded.
        /// </summary>
        readonly string ArquivoMensagem = System.Windows.Forms.Application.StartupPath + "\\LogRelatorios.txt";

        public FrmRomaneioRelatorio2()
        {
            InitializeComponent();
        }

        private void FrmVendasResumoPDV_Load(object sender, EventArgs e)
        {
            // Both ends of the range start at the server's date rather than the local clock, so
            // the default report covers the current day only.
            ctl_data_inicial.Text = Convert.ToString(UteisForms.DataServidor());
            ctl_data_final.Text = Convert.ToString(UteisForms.DataServidor());
            lblVendedor.Text = "";
        }

        private void ctl_vendedor_id_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 opens the vendor search. Typed codes are resolved by the TextChanged handler
            // instead.
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaVendedor();
            }

        }

        private void carregaPesquisaVendedor()
        {
            // Maps each search caption to the pessoa column it searches on.
            Hashtable FiltroPesquisa = new Hashtable();

            FiltroPesquisa.Add("Código", "pessoa_id");
            FiltroPesquisa.Add("Nome", "nome_pessoa");
            FiltroPesquisa.Add("Razão Social", "razao_social");

            // Column layout for the search grid, one entry per caption above, in the same order as
            // the query's columns.
            List<FormataColunaDataGrid> Atributos = new List<FormataColunaDataGrid>();
            FormataColunaDataGrid Texto = null;

            Texto = new FormataColunaDataGrid();
            Texto.NomeColuna = "Código";
            Texto.TamanhoColuna = "90";
            Texto.FormatoColuna = "";
            Texto.InvisivelColuna = "";
            Texto.TravarColuna = "";
            Texto.AlinharColuna = "X";
            Atributos.Add(Texto);

            Texto = new FormataColunaDataGrid();
            Texto.NomeColuna = "Nome";
            Texto.TamanhoColuna = "130";
            Texto.FormatoColuna = "";
            Texto.InvisivelColuna = "";
            Texto.TravarColuna = "";
            Texto.AlinharColuna = "";
            Atributos.Add(Texto);

            Texto = new FormataColunaDataGrid();
            Texto.NomeColuna = "Razão Social";
            Texto.TamanhoColuna = "400";
            Texto.FormatoColuna = "";
            Texto.InvisivelColuna = "";
            Texto.TravarColuna = "";
            Texto.AlinharColuna = "";
            Atributos.Add(Texto);

            // Only people marked as salespeople are listed.
            String SqlFiltroPessoa = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) " +
                              " WHERE tipo_vendedor = 'S' ";

            FrmPesquisaPadrao pesquisa = new FrmPesquisaPadrao("FrmComissaoVendedor", "detalhe",
                   FiltroPesquisa, ctl_vendedor_id.Text, "Nome", "pessoa", "", "", "",
                   "gbFiltro", "ctl_vendedor_id", "TextBox", Atributos, SqlFiltroPessoa,
                   "Nome", "nome_pessoa", 0, "R", true);

            pesquisa.ShowDialog();

            // An empty selected code means the search was closed without a choice, so the current
            // code is kept.
            if (ConfiguracaoSistema.CodigoSelecionado != "")
            {
                // Setting Text raises TextChanged, which looks up the vendor and fills
                // lblVendedor.
                ctl_vendedor_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            }

            ctl_vendedor_id.Focus();
        }

        private void ctl_vendedor_id_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks every key except digits, comma and backspace.
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != Convert.ToChar(',') && e.KeyChar != Convert.ToChar(Keys.Back))
            {
                e.Handled = true;
            }
        }

        private void ctl_vendedor_id_Leave(object sender, EventArgs e)
        {
            // Relies on TextChanged having already run: a nonempty code with an empty label means
            // the lookup found no salesperson, so the code is cleared and focus returned.
            if (ctl_vendedor_id.Text != "" && lblVendedor.Text == "")
            {
                MessageBox.Show("Registro não Encontrado!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                ctl_vendedor_id.Clear();
                ctl_vendedor_id.Focus();

            }

        }

        private void ctl_vendedor_id_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each partial code is looked up. Clearing the box clears
            // the name too.
            if (ctl_vendedor_id.Text != "")
            {
                BuscaVendedor(ctl_vendedor_id.Text);
            }
            else
            {
                lblVendedor.Text = "";
            }
        }

        private void BuscaVendedor(string  IdPessoa)
        {

            try
            {

                ConexaoSql MinhaConexao = new ConexaoSql();


                using (SqlConnection conn = MinhaConexao.Open())
                {

                    //Buscando um único registro
                    PessoaDAO dao = new PessoaDAO(conn);
                    Pessoa PESSOA = null;
                    // Looks for the person by id restricted to the tipo_vendedor type. A null
                    // result empties the label, which marks the code as not found.
                    PESSOA = dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_vendedor");
                    if (PESSOA != null)
                    {
                        lblVendedor.Text = PESSOA.nome_pessoa;
                    }
                    else
                    {
                        lblVendedor.Text = "";

                    }

                }
            }
            catch (Exception ex)
            {
                // A conversion or database error is only reported. The label keeps whatever it
                // held before.
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
                // Both dates are checked before any SQL is built, because FormataDataSql would
                // throw on invalid text.
                if (!UteisForms.IsDate(ctl_data_inicial.Text))
                {
                    MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }


                // Resets the caption so vendor lines from earlier runs do not pile up.
                Filtro = "";

                Filtro = "Data Inicial : " + ctl_data_inicial.Text +
                                        " Data Final : " + ctl_data_final.Text + "\n";


                // Order-level query. The invoice series and number are joined as "serie-numero"
                // under the alias nome_forma_pagamento, and the LEFT JOINs keep orders with no
                // route or no invoice.
                string Sql = "SELECT PV.data_emissao , PV.pre_venda_id , PV.nf_saida_id , " +
                            "P.nome_pessoa , PV.total_pre_venda , " +
                            "  S.serie + '-' + cast(S.numero_nota as VARCHAR(15)) AS nome_forma_pagamento , " +
                            " RT.nome_rota , V.nome_pessoa, PV.romaneio_id " +

                            " FROM pre_venda PV(NOLOCK) " +
                            " INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = PV.pessoa_id) " +
                            " INNER JOIN pessoa V (NOLOCK) ON (V.pessoa_id = PV.vendedor_id) " +
                            " INNER JOIN pessoa_venda R (NOLOCK) ON (R.pessoa_id = P.pessoa_id ) " +
                            " LEFT JOIN rota RT (NOLOCK)ON(RT.rota_id = R.rota_id)" +
                            " LEFT JOIN nf_saida S (NOLOCK)ON(PV.nf_saida_id = S.nf_saida_id)";

                string DataInicialSql = FormataDataSql(ctl_data_inicial.Text);
                string DataFinalSql = FormataDataSql(ctl_data_final.Text);

                Sql = Sql + " WHERE  PV.data_emissao  BETWEEN '" + DataInicialSql + "' AND '" + DataFinalSql + "'";


                // Romaneio-level query. DISTINCT collapses the many orders of one romaneio and
                // vendor into one row, and data_cadastro is cast to date so the whole final day
                // falls inside the range.
                string SqlRomaneio = " select distinct a.romaneio_id, a.data_cadastro, a.observacao, pv.vendedor_id, p.nome_pessoa "+
                            " from romaneio(nolock) a "+
                            " inner join pre_venda (nolock) pv on a.romaneio_id = pv.romaneio_id " +
                            " inner join pessoa (nolock) p "+
                            " on pv.vendedor_id = p.pessoa_id "+
                            " WHERE cast(a.data_cadastro as date) BETWEEN '" + DataInicialSql + "' AND '" + DataFinalSql + "'";

                ArrayList arrayRetorno = null;

                // The two radio buttons share one group box, so only one branch runs per click.
                if (ctl_romaneios.Checked == true)
                {
                    // retornaFiltro's clause uses the alias PV, which this query also defines.
                    SqlRomaneio = SqlRomaneio + retornaFiltro() + "   order by a.romaneio_id  ";

                    arrayRetorno = CarregaDados2(SqlRomaneio);

                    UteisForms.ArquivoLog(ArquivoMensagem, "SqlNota - depois " );
                   

                    // A null list means loading failed and was already reported, so no report
                    // opens. An empty list still opens one.
                    if (arrayRetorno != null)
                    {
                        RelPadrao Relatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayRetorno, "rptRelRomaneio.rdlc", "DtsRomaneio", Filtro, "");
                        Relatorio.ShowDialog();

                    }

                }

                if (ctl_nota_fiscal.Checked == true)
                {

                    // The vendor clause goes before ORDER BY so it extends the WHERE condition.
                    Sql = Sql + retornaFiltro() + " ORDER BY  PV.data_emissao , V.nome_pessoa ";

                    arrayRetorno = CarregaDados(Sql);

                    UteisForms.ArquivoLog(ArquivoMensagem, "SqlNota - depois ");


                    if (arrayRetorno != null)
                    {
                        RelPadrao Relatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, arrayRetorno, "rptRomaneioNota.rdlc", "DtsRomaneio", Filtro, "");
                        Relatorio.ShowDialog();

                    }


                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Runs the order-level query through RomaneioDAO.RomaneioRota and copies the
        /// RomaneioRelatorioRota rows into the untyped ArrayList that RelPadrao takes.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {

            try
            {

                ConexaoSql MinhaConexao = new ConexaoSql();



                using (SqlConnection conn = MinhaConexao.Open())
                {
                    RomaneioDAO romaneioDAO = new RomaneioDAO(conn);


                    ArrayList lista = new ArrayList();

                    foreach (RomaneioRelatorioRota p in romaneioDAO.RomaneioRota(Sql))
                        lista.Add(p);

                    // Closes through the helper before the using block disposes the connection.
                    MinhaConexao.Close();

                    return lista;

                }
            }
            catch (Exception ex)
            {
                // Shows the error and returns null, which tells btnAuditoria_Click to skip the
                // report.
                MessageBox.Show(ex.Message);
                return null;

            }

        }


        /// <summary>
        /// Same flow as CarregaDados, but reads Romaneio rows through RelRomaneio for the
        /// romaneio-level report.
        /// </summary>
        private ArrayList CarregaDados2(string Sql)
        {

            try
            {

                ConexaoSql MinhaConexao = new ConexaoSql();



                using (SqlConnection conn = MinhaConexao.Open())
                {
                    RomaneioDAO romaneioDAO = new RomaneioDAO(conn);


                    ArrayList lista = new ArrayList();

                    foreach (Romaneio p in romaneioDAO.RelRomaneio(Sql))
                        lista.Add(p);

                    MinhaConexao.Close();

                    return lista;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;

            }

        }

        private static string FormataDataSql(string texto)
        {
            // Parses with the current culture and writes an ISO-style literal with the invariant
            // culture, so a date typed at midnight becomes yyyy-MM-ddT00:00:00 whatever the
            // machine's date format.
            return Convert.ToDateTime(texto).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        private string retornaFiltro()
        {
            // This local holds the SQL clause, while this.Filtro holds the caption. The two names
            // differ only by the this qualifier.
            string Filtro = "";

            if (ctl_vendedor_id.Text != "")
            {
                Filtro +=  "  and PV.vendedor_id  = " + Convert.ToInt32(ctl_vendedor_id.Text);
                // Each call adds one vendor line to the caption, taking the name already resolved
                // into lblVendedor.
                this.Filtro = this.Filtro + "Vendedor : " +  lblVendedor.Text + "\n";
            }

            return Filtro;
        }



    }


}
