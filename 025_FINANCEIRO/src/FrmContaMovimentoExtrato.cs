/*
 * Builds and shows one of three account movement reports for the current company: a statement for
 * one bank account, a filtered movement listing, or a trial balance summed per chart-of-accounts
 * code. On load, the date pickers take the server date and five lookup combos are filled with
 * nothing selected. The report button checks the period and turns each selected combo into an
 * extra WHERE condition and a line of the filter summary. It then runs either the detail query
 * through the business layer or the grouped query through the DAO. A report window opens only when
 * rows come back.
 */
using BLL;
using DAO;
using DB;
using POJOS;
using RELATORIOS;
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;
using FORMSPADRAO;
namespace FINANCEIRO
{
    public partial class FrmContaMovimentoExtrato : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable summary of the period and chosen filters, one per line, handed to the report;
        /// rebuilt from scratch on every report request.
        /// </summary>
        private string Filtro;

        /// <summary>
        /// Business-layer instance reused for every detail load.
        /// </summary>
        MovimentacaoContaCorrenteBll bll = new MovimentacaoContaCorrenteBll();

        public FrmContaMovimentoExtrato()
        {
            InitializeComponent();
            this.Filtro = "";
        }

        /// <summary>
        /// Each combo is bound to id/name pairs and then set to index -1, so every filter starts
        /// unset. The chart of accounts lists only rows with inativo 'N' and tipo_conta 'A', and
        /// bank accounts only rows with inativo 'N'. A failure shows its message and leaves the
        /// combos after the failing one unloaded.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                this.ctl_centro_receita_id = UteisForms.carregaCombo(@"select  centro_receita_id , nome_centro_receita from centro_receita (NOLOCK) order by nome_centro_receita", this.ctl_centro_receita_id, "centro_receita_id", "nome_centro_receita");
                ctl_centro_receita_id.SelectedIndex = -1;

                this.ctl_historico_id = UteisForms.carregaCombo("SELECT  historico_id , nome_historico FROM  historico (NOLOCK) order by nome_historico", this.ctl_historico_id, "historico_id", "nome_historico");
                this.ctl_historico_id.SelectedIndex = -1;

                this.ctl_centro_custo_id = UteisForms.carregaCombo("SELECT centro_custo_id, nome_centro_custo  FROM centro_custo (NOLOCK) order by nome_centro_custo", this.ctl_centro_custo_id, "centro_custo_id", "nome_centro_custo");
                this.ctl_centro_custo_id.SelectedIndex = -1;

                this.ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta  (NOLOCK) WHERE inativo = 'N' AND tipo_conta = 'A' ORDER BY descricao_conta", this.ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                this.ctl_planoconta_id.SelectedIndex = -1;

                this.ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) where inativo = 'N'  order by numero_conta", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                this.ctl_conta_bancaria_id.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }


        }
        private void btnAuditoria_Click(object sender, EventArgs e)
        {

            // Both dates must parse before any SQL is built; the first invalid one stops the
            // request.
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
            this.Filtro = "";


            this.Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            // Dates are written as yyyyMMdd plus time in the invariant culture, so SQL Server
            // reads them the same whatever the workstation's regional settings. The time part of
            // each picker value is kept, so BETWEEN uses those exact instants.
            string dataInicial = Convert.ToDateTime(ctl_data_inicial.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
            string dataFinal = Convert.ToDateTime(ctl_data_final.Text).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);


            // query collects only the optional AND conditions, which both the detail and the
            // grouped statements reuse; Sql1 holds the detail ordering.
            string query = "",  Sql = "", Sql1="";

            // balancete
                 Sql = " SELECT pc.cod_conta, pc.descricao_conta, sum(CM.valor_debito) as valor_debito,  sum(CM.valor_credito) as valor_credito        FROM conta_movimentacao CM (NOLOCK)                       INNER JOIN plano_conta PC(NOLOCK) ON(PC.plano_conta_id = CM.plano_conta_id)  INNER JOIN conta_bancaria  CB(NOLOCK) ON(CB.conta_bancaria_id = CM.conta_bancaria_id)    INNER JOIN centro_custo CE(NOLOCK) ON(CE.centro_custo_id = CM.centro_custo_id)   INNER JOIN centro_receita CR(NOLOCK) ON(CR.centro_receita_id = CM.centro_receita_id)   INNER JOIN historico H(NOLOCK) ON(H.historico_id = CM.historico_id)  WHERE CM.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND  CM.data_lancamento BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' ";


            // Each selected combo adds one equality condition and one summary line; for example, a
            // plan account with id 7 appends " AND CM.plano_conta_id = 7". A combo left at -1 adds
            // nothing.
            if (ctl_conta_bancaria_id.SelectedIndex != -1)
            {
                query += " AND CM.conta_bancaria_id = " + this.ctl_conta_bancaria_id.SelectedValue?.ToString();
                this.Filtro += "Conta Corrente :" + this.ctl_conta_bancaria_id.Text + "  \n";
            }

            if (ctl_planoconta_id.SelectedIndex != -1)
            {
                query += " AND CM.plano_conta_id = " + this.ctl_planoconta_id.SelectedValue?.ToString();
                this.Filtro += "Plano de Conta :" + this.ctl_planoconta_id.Text + "  \n";
            }

            if (ctl_centro_custo_id.SelectedIndex != -1)
            {
                query += " AND CM.centro_custo_id = " + this.ctl_centro_custo_id.SelectedValue?.ToString();
                this.Filtro += "Centro Custo :" + this.ctl_centro_custo_id.Text + "  \n";
            }

            if (ctl_centro_receita_id.SelectedIndex != -1)
            {
                query += " AND CM.centro_receita_id = " + this.ctl_centro_receita_id.SelectedValue?.ToString();
                this.Filtro += "Centro Receita :" + this.ctl_centro_receita_id.Text + "  \n";
            }

            if (ctl_historico_id.SelectedIndex != -1)
            {
                query += " AND CM.historico_id = " + this.ctl_historico_id.SelectedValue?.ToString();
                this.Filtro += "Historico :" + this.ctl_historico_id.Text + "  \n";
            }

            ArrayList Dados = null;

            string NomeRelatorio = "";
            // The report file follows the checked radio button. The statement needs a bank account
            // and returns before any query runs if none is chosen.
            if (ctl_extrato_conta.Checked)
            {

                if (this.ctl_conta_bancaria_id.SelectedIndex == -1)
                {
                    MessageBox.Show("Selecione uma Conta !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }


                NomeRelatorio = "rptRelContaMovimentoExtrato.rdlc";

               
            }
            else if (ctl_movimentacao.Checked)
            {
                NomeRelatorio = "rptRelContaMovimentoExtratoFiltro.rdlc";
            }
            else if (ctl_balancete.Checked) {
                NomeRelatorio = "rptRelBalanceteContaMovimento.rdlc";

            }

              Sql1 = " ORDER BY CM.data_lancamento , cm.conta_movimentacao_id  ";

             string Select = " SELECT CM.conta_movimentacao_id, CM.plano_conta_id, CM.conta_bancaria_id, CM.data_lancamento, CM.valor_debito,  CM.valor_credito, CM.observacao, cb.numero_conta, CE.nome_centro_custo, CR.nome_centro_receita, H.nome_historico           FROM conta_movimentacao CM (NOLOCK)                       INNER JOIN plano_conta PC(NOLOCK) ON(PC.plano_conta_id = CM.plano_conta_id)  INNER JOIN conta_bancaria  CB(NOLOCK) ON(CB.conta_bancaria_id = CM.conta_bancaria_id)    INNER JOIN centro_custo CE(NOLOCK) ON(CE.centro_custo_id = CM.centro_custo_id)   INNER JOIN centro_receita CR(NOLOCK) ON(CR.centro_receita_id = CM.centro_receita_id)   INNER JOIN historico H(NOLOCK) ON(H.historico_id = CM.historico_id)  WHERE CM.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND  CM.data_lancamento BETWEEN '" + dataInicial + "' AND '" + dataFinal + "' ";

            string order = " ORDER BY pc.cod_conta";


            // query1 must be assembled before query is overwritten below, because both take the
            // same filter fragment from it.
            string query1 = Select + query + Sql1;

            string part1 = " GROUP By pc.cod_conta, pc.descricao_conta ";

             // Grouped form: summed debits and credits per account code, with the same filters,
             // ordered by code.
             query = Sql + query  + part1 + order;


            // The trial balance reads grouped rows through the DAO; the other two reports share
            // the detail query and CarregaDados1.
            if (ctl_balancete.Checked)
            {

                Dados = this.CarregaDados2(query);
                
            }
            else {

                Dados = this.CarregaDados1(query1);

            }


            // An empty result opens no report and shows no message.
            if (Dados.Count > 0)
            {
                RelPadrao Rel = new RelPadrao(UteisEmpresa.DadosEmpresa, Dados, NomeRelatorio, "DtsContaMovimento", this.Filtro, "");
                Rel.ShowDialog();
            }
              
        }


        /// <summary>
        /// Loads detail rows for the statement and movement reports. The account id comes from the
        /// combo; with no account selected, Convert.ToInt32 turns the null SelectedValue into 0. On
        /// any exception it shows the message and returns null.
        /// </summary>
        private ArrayList CarregaDados1(string Sql)
        {
            try
            {
               bll.RetornaSaldoAnterior(Convert.ToInt32(this.ctl_conta_bancaria_id.SelectedValue), Convert.ToDateTime(this.ctl_data_inicial.Text), Convert.ToDateTime(this.ctl_data_final.Text), Sql).ToString();

                
                DB.ConexaoSql Con = new DB.ConexaoSql();
                using (Con.Open())
                {

                    ArrayList L = new ArrayList();

                    // Each movement object returned by the business layer is added to the list
                    // handed to the report.
                    foreach (MovimentacaoContaCorrente Dt in bll.RelcarregaMovimentecao(Convert.ToInt32(this.ctl_conta_bancaria_id.SelectedValue), Convert.ToDateTime(this.ctl_data_inicial.Text), Convert.ToDateTime(this.ctl_data_final.Text), Sql))
                    {
                       
                        L.Add(Dt);
                    }
                    Con.Close();
                    return L;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }



        /// <summary>
        /// Runs the grouped trial-balance SQL through a DAO bound to an open connection and
        /// collects its DRE rows; on failure it shows the message and returns null.
        /// </summary>
        private ArrayList CarregaDados2(string Sql)
        {
            try
            {
                DB.ConexaoSql Con = new DB.ConexaoSql();
                using (SqlConnection conn = Con.Open())
                {

                    

                    ContaMovimentacaoDAO dao = new ContaMovimentacaoDAO(conn);

                   ArrayList Lista = new ArrayList();

                    foreach (DRE Dt in dao.RelBalancete(Sql))
                    {

                        Lista.Add(Dt);
                    }

                    Con.Close();
                    return Lista;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Both dates start at the server's date rather than the workstation clock, then the combos
        /// are filled.
        /// </summary>
        private void FrmContaMovimentoExtrato_Load(object sender, EventArgs e)
        {
            this.ctl_data_inicial.Value = UteisForms.DataServidor();
            this.ctl_data_final.Value = UteisForms.DataServidor();
            this.carregaCombo();
        }

        /// <summary>
        /// Each small button next to a combo clears that combo's selection, which removes its
        /// filter from the next report.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            this.ctl_conta_bancaria_id.SelectedIndex = -1;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.ctl_planoconta_id.SelectedIndex = -1;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.ctl_centro_custo_id.SelectedIndex = -1;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.ctl_centro_receita_id.SelectedIndex = -1;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            this.ctl_historico_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Opens the chart-of-accounts search as an MDI child of the form returned for
        /// "RETAGUARDA". The string arguments name this form, gbFiltro and ctl_planoconta_id as
        /// plain text, so they do not follow a rename of those controls.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas plano = new FrmPesquisaPlanoContas("FrmContaMovimentoExtrato", "detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            plano.MdiParent = UTEIS.MenuSistema.RetornaFormularioPai("RETAGUARDA");
            UTEIS.MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaPlanoContas", plano);

        }
    }
}
