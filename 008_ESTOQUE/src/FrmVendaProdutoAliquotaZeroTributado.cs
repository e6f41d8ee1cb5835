/*
 * Runs a sales audit report for the current company's issued notes whose items are in CST
 * PIS/COFINS '06' and whose NCM appears in ncm_nao_tributado. The button handler validates the
 * date range and optional note id, builds the SQL and the filter caption, then hands both to
 * CarregaDados. CarregaDados runs the query through NfSaidaItensDAO and fills in PIS and COFINS
 * figures in memory. The resulting list feeds the RelPadrao report, which is shown as a modal
 * dialog.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace ESTOQUE
{
    public partial class FrmVendaProdutoAliquotaZeroTributado : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Caption describing the chosen period and note id, passed to the report. It is rebuilt on
        /// every click.
        /// </summary>
        string Filtro = "";

        public FrmVendaProdutoAliquotaZeroTributado()
        {
            InitializeComponent();
        }


        private void FrmVendaProdutoAliquotaZeroTributado_Load(object sender, EventArgs e)
        {
            // Both dates start at the server's date, so the first run covers a single day.
            ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
            ctl_data_final.Text = UteisForms.DataServidor().ToString();
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {

                // Each invalid date stops the run before any SQL is built or sent.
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
                // Reset so that a note id from an earlier run does not carry over into this
                // caption.
                Filtro = "";
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";


                //TRIBUTADOS COM ALIQUOTA ZERO 06 COFINS E PIS
                string sql = "select p.produto_id, p.nome_produto, p.ncm, ns.numero_nota, ns.serie, ns.modelo,  " +
                               "isnull(round(((ni.valor_total - ni.valor_desconto) + ni.valor_despesas),3),0) as valor_produtos " +
                                "from nf_saida_itens ni (nolock)  inner join nf_saida ns (nolock) " +
                                "on(ns.nf_saida_id = ni.nf_saida_id)  inner join produto p (nolock) on (ni.produto_id = p.produto_id) " +
                   "where NS.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND  NS.data_emissao BETWEEN '" + ctl_data_inicial.Text + "' AND '" + ctl_data_final.Text + "' and ns.natureza_operacao_id = 13 " +
                   "and ns.modelo in ('55', '65') " +
                   "and ns.status_nf_saida = 'F' " +
                   "AND ns.status_sefaz = 100 and ni.cst_pis_cofins = '06' " +
                   "and ns.inf_adfisco = 'Operacao esta sujeita ao disposto na Lei Complementar n 224, de 2025.' and p.ncm " +
                   " in (select top 1 p.ncm from ncm_nao_tributado nt where p.ncm = nt.cod_ncm)";

                // The note id is optional. When it is given, it must parse as a long, and the
                // parsed number, not the raw text, is appended to the query.
                if (ctl_idnota.Text != "")
                {
                    long idNota;
                    if (!long.TryParse(ctl_idnota.Text.Trim(), out idNota))
                    {
                        MessageBox.Show("Id Nota inválido!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    sql += " and ns.nf_saida_id = " + idNota.ToString() + "";
                    Filtro = Filtro + "Id Nota : " + ctl_idnota.Text + "\n";
                }


                // Rows are sorted by emission date, then model, series and note number.
                sql += "  order by ns.data_emissao, ns.modelo,  ns.serie, ns.numero_nota ";

                ArrayList Vetor = null;

                Vetor = CarregaDados(sql);

                // CarregaDados returns null after it has already shown its own error, so no report
                // opens. An empty list still opens the report.
                if (Vetor != null)
                {
                    RELATORIOS.RelPadrao vendaProduto = new RELATORIOS.RelPadrao(UteisEmpresa.DadosEmpresa, Vetor, "rptVendasProdutoAliquotaZeroTributado.rdlc", "DtsVendasProduto", Filtro, "");
                    (vendaProduto).ShowDialog();
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a connection and reads the rows through the DAO. It then sets the PIS and COFINS
        /// rate and value on each item before adding it to the list.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql Mysql = new ConexaoSql();
                using (SqlConnection Conexao = Mysql.Open())
                {
                    NfSaidaItensDAO RelItens = new NfSaidaItensDAO(Conexao);
                    ArrayList listRetorno = new ArrayList();
                    foreach (NfSaidaItens nfSaidaItens in RelItens.RelVendasProdutosAliquotaZeroTributado(Sql))
                    {
                        
                        // Each rate is the configured rate times 10 / 100. The value applies that
                        // rate to valor_total, not to the discounted valor_produtos column from
                        // the SQL.
                        nfSaidaItens.aliquota_pis = ConfiguracaoSistema.AliquotaPis * 10 / 100;
                        nfSaidaItens.valor_pis = nfSaidaItens.valor_total * nfSaidaItens.aliquota_pis / 100;

                        nfSaidaItens.aliquota_cofins = ConfiguracaoSistema.AliquotaCofins * 10 / 100;
                        nfSaidaItens.valor_cofins = nfSaidaItens.valor_total * nfSaidaItens.aliquota_cofins / 100;

                        listRetorno.Add(nfSaidaItens);
                    }

                    // Closed explicitly before returning. The using block also disposes the
                    // connection.
                    Mysql.Close();
                    return listRetorno;
                }
            }
            catch (Exception Erro)
            {
                // Any failure shows its message and returns null, which the caller reads as "do
                // not open the report".
                MessageBox.Show(Erro.Message);
                return null;
            }
        }

        private void FrmVendaProdutoAliquotaZeroTributado_KeyDown(object sender, KeyEventArgs e)
        {
            //ENTER
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus to the next control and Shift+Enter to the previous one,
                // wrapping at the ends.
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
            }

            //ESC
            if (e.KeyCode == Keys.Escape)
            {
                // Esc closes the form without running anything.
                Close();
            }
        }
    }
}
