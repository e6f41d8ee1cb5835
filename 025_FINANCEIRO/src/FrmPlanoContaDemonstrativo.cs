/*
 * Builds a chart-of-accounts report from the filter controls and opens it in a RelPadrao window.
 * Data comes from one of two sources: payable/receivable titles (conta_pagar_receber) or
 * current-account movements (conta_movimentacao). Each source has a synthetic layout grouped by
 * account and an analytic layout with one row per record. btnAuditoria_Click validates the period,
 * assembles the SQL text and picks a report file. It then calls one CarregaDados variant, which
 * opens a connection, runs the query through a DAO or the BLL and copies the rows into an
 * ArrayList for the report. The Filtro field accumulates the readable filter caption across
 * btnAuditoria_Click and retornaFiltro. Checked-change handlers keep the situation group and the
 * razao social checkbox visible only where they apply.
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

namespace FINANCEIRO
{
    public partial class FrmPlanoContaDemonstrativo : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        public FrmPlanoContaDemonstrativo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Caption text describing the active filters, handed to RelPadrao with the rows.
        /// btnAuditoria_Click restarts it on every run, and retornaFiltro appends to it, so it must
        /// be reset before retornaFiltro is called.
        /// </summary>
        string Filtro = "";
        /// <summary>
        /// Used only by CarregaDados4 to load the analytic current-account rows.
        /// </summary>
        MovimentacaoContaCorrenteBll bll = new MovimentacaoContaCorrenteBll();
        /// <summary>
        /// Both period ends start at the value returned by UteisForms.DataServidor, so the first
        /// report covers a single day until the user edits the dates.
        /// </summary>
        private void FrmPlanoContaDemonstrativo_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            carregaCombo();
        }

        /// <summary>
        /// Fills the plan, document type and company combos. Plan and document type start with no
        /// selection, so they add no filter by default. Company is preselected to
        /// UteisEmpresa.IdEmpresa. A load failure is shown in a message box and the form stays
        /// open.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The combo field is replaced by whatever carregaCombo returns. Only active plans
                // (inativo = 'N') are listed, in description order.
                ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  ORDER BY descricao_conta ", ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                ctl_planoconta_id.SelectedIndex = -1;
                ctl_tipo_documento_id = UteisForms.carregaCombo("SELECT tipo_documento_id , nome_tipo_documento   FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
                ctl_tipo_documento_id.SelectedIndex = -1;
                ctl_empresa_id = UteisForms.carregaCombo("SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ", ctl_empresa_id, "empresa_id", "razao_social");
                ctl_empresa_id.SelectedValue = UteisEmpresa.IdEmpresa;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns the three combos into extra AND clauses and appends a caption line for each one to
        /// Filtro. The clauses use the aliases C and T, so they fit only the payable/receivable
        /// queries. A combo counts as set when its Text is not empty. Example: plan id 12 and
        /// company 1 give " AND C.plano_conta_id  = 12 AND c.empresa_id = 1".
        /// </summary>
        private string retornaFiltro()
        {
            string cSql = "";
            if (ctl_planoconta_id.Text != "")
            {
                cSql = cSql + " AND C.plano_conta_id  = " + ctl_planoconta_id.SelectedValue.ToString();
                Filtro = Filtro + "Plano de Conta : " + ctl_planoconta_id.Text + "\n";
            }
            if (ctl_tipo_documento_id.Text != "")
            {
                cSql = cSql + " AND T.tipo_documento_id = " + ctl_tipo_documento_id.SelectedValue.ToString();
                Filtro = Filtro + "Tipo de Documento : " + ctl_tipo_documento_id.Text + "\n";
            }
            if (ctl_empresa_id.Text != "")
            {
                cSql = cSql + " AND c.empresa_id = " + ctl_empresa_id.SelectedValue.ToString();
                Filtro = Filtro + "Empresa : " + ctl_empresa_id.Text + "\n";
            }
            return cSql;
        }

        /// <summary>
        /// Parses the date box text with the current culture and rewrites it as year-month-day with
        /// a T separator. SQL Server reads that form the same way whatever its language setting is.
        /// btnAuditoria_Click checks both boxes with UteisForms.IsDate before any call here.
        /// </summary>
        private static string DataSql(string texto)
        {
            return Convert.ToDateTime(texto).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Asks for value -1 to deselect the plan combo, so the next run leaves out the plan
        /// filter.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ctl_planoconta_id.SelectedValue = -1;
        }

        /// <summary>
        /// Same clearing as button1_Click, for the document type combo.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            ctl_tipo_documento_id.SelectedValue = -1;
        }

        /// <summary>
        /// Main report action. It validates both dates, builds the caption and SQL for the chosen
        /// origin, date field, situation and layout, and then loads the rows. Any exception raised
        /// here is shown in a message box.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            try
            {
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
                // cSql receives the date column prefix, cSql1 the situation clause, and
                // ordena/agrupa the trailing ORDER BY and GROUP BY.
                string cSql = "", cSql1 = "", ordena = "", agrupa = "";
                Filtro = "";
                // The caption restarts with the period on each click, so repeated runs do not pile
                // up earlier filter lines.
                Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
                if (ctl_conta_pagar_receber.Checked)
                {
                    // The three date radios share gbData, so at most one of these assignments
                    // applies. Vencimento is checked at start, so cSql normally filters on
                    // data_vencimento.
                    if (ctl_emissao.Checked)
                    {
                        cSql = " AND C.data_emissao BETWEEN ";
                    }
                    if (ctl_data_pagamento.Checked)
                    {
                        cSql = " AND C.data_pagamento BETWEEN ";
                    }
                    if (ctl_data_vencimento.Checked)
                    {
                        cSql = " AND C.data_vencimento BETWEEN ";
                    }

                    if (ctl_vencidos.Checked)
                    {
                        cSql1 = " AND C.data_pagamento IS  NULL AND C.data_vencimento < GETDATE() ";
                        Filtro = Filtro + "Situação : Vencidas \n";
                    }
                    if (ctl_aberto.Checked)
                    {
                        cSql1 = " AND C.data_pagamento  IS  NULL ";
                        Filtro = Filtro + "Situação : Abertas \n";
                    }
                    if (ctl_quitado.Checked)
                    {
                        cSql1 = " AND C.data_pagamento  IS NOT NULL ";
                        Filtro = Filtro + "Situação : Quitadas \n";
                    }
                    if (ctl_todos.Checked)
                    {
                        Filtro = Filtro + "Situação : Todas \n";
                    }

                    string cSql3 = "", cSql2 = "";
                    if (ctl_sintetico.Checked)
                    {
                        // For Quitado the valor column is filled with SUM(valor_pago), so the
                        // report's main amount shows what was paid instead of the face value.
                        if (ctl_quitado.Checked)
                        {
                            cSql2 = "  SUM(C.valor_pago) AS valor, SUM(C.valor_pago) as valor_pago, SUM(C.valor_desconto) as valor_desconto , SUM(C.valor_juros) as valor_juros      ";
                        }
                        else
                        {
                            cSql2 = "  SUM(C.valor) AS valor, SUM(C.valor_pago) as valor_pago, SUM(C.valor_desconto) as valor_desconto , SUM(C.valor_juros) as valor_juros      ";
                        }

                        // FROM and WHERE shared by the synthetic query. cSql3 is always empty, and
                        // only titles with SITUACAO = 'A' are read.
                        string cSqlMontado = cSql2 + "       FROM conta_pagar_receber C(NOLOCK)                                                    INNER JOIN tipo_documento T(NOLOCK) ON(T.tipo_documento_id = C.tipo_documento_id)      INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id)                            " + cSql3 + "  INNER JOIN plano_conta PC (NOLOCK) ON (PC.plano_conta_id = C.plano_conta_id)  WHERE C.SITUACAO = 'A' ";
                        string cSqlMontado2 = "";

                        // Vencidos skips the period because its clause already uses GETDATE. The
                        // caption is emptied here, so only the combo lines added later by
                        // retornaFiltro remain.
                        if (!ctl_vencidos.Checked) { cSqlMontado = cSqlMontado + cSql + " '" + DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "'"; }
                        else { Filtro = ""; }

                        ArrayList alDados = null;
                        String cRel = "";
                        cRel = "rptContaPagarSiteticoPlanoContas.rdlc";
                        string cCamposSelect = " SELECT PC.cod_conta, PC.descricao_conta ,   ";
                        ordena = " ORDER BY PC.cod_conta  ";
                        agrupa = " GROUP BY PC.cod_conta, PC.descricao_conta  ";

                        RelPadrao.TipoCustoReceita = "";
                        // Final order: SELECT columns, FROM/WHERE, period, combo filters,
                        // situation, GROUP BY and ORDER BY. Example: Aberto with no combos
                        // selected gives "... WHERE C.SITUACAO = 'A'  AND C.data_vencimento
                        // BETWEEN 'start' AND 'end' AND C.data_pagamento  IS  NULL  GROUP BY ...
                        // ORDER BY PC.cod_conta".
                        cSqlMontado2 = cCamposSelect + cSqlMontado;
                        cSqlMontado2 = cSqlMontado2 + retornaFiltro() + cSql1 + agrupa + ordena;
                        alDados = CarregaDados(cSqlMontado2);
                        // The report opens only when at least one grouped row came back.
                        if (alDados.Count > 0)
                        {
                            UteisForms.TituloRelatorio = "Plano de Contas - Demonstrativo - Sintético";
                            RelPadrao frRelatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, alDados, cRel, "DtsContaPagarReceber", Filtro, "");
                            frRelatorio.ShowDialog();
                        }
                    }
                    else
                    {
                        // The person column shows nome_pessoa, or razao_social when the checkbox
                        // is ticked. ChecaRazao shows that checkbox only in this branch.
                        string complemento = " P.nome_pessoa ";
                        if (ctl_razao_social.Checked)
                        {
                            complemento = " P.razao_social ";
                        }

                        // Because of the inner join on pessoa_endereco, a title is listed only if
                        // its person has an address row. A person with several address rows yields
                        // one line per row.
                        string cSqlMontado = " SELECT C.numero_documento , T.nome_tipo_documento , " + complemento + " , C.data_emissao ," +
                                "        C.data_vencimento , C.valor , C.valor_pago , C.data_pagamento , C.observacao, C.TIPO ,  PC.cod_conta + ' - ' + PC.descricao_conta   FROM conta_pagar_receber C  (NOLOCK)     INNER JOIN tipo_documento T(NOLOCK) ON(T.tipo_documento_id = C.tipo_documento_id)    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id) " +
                                "  INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = P.pessoa_id)" +
                                "  INNER JOIN plano_conta PC(NOLOCK) ON(C.plano_conta_id = PC.plano_conta_id) " + cSql3 + "  WHERE C.SITUACAO = 'A'  ";
                        string cSqlMontado2 = "";

                        if (!ctl_vencidos.Checked) { cSqlMontado = cSqlMontado + cSql + " '" + DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "'"; }
                        else { Filtro = ""; }

                        ArrayList alDados = null;
                        String cRel = "";
                        cRel = "rptPlanoContaDemonstrativoAnalitico.rdlc";
                        UteisForms.TituloRelatorio = "Plano de Contas - Demonstrativo - Analítico";
                        cSqlMontado2 = cSqlMontado;
                        // ordena is still empty here, so the analytic query has no ORDER BY.
                        cSqlMontado2 = cSqlMontado2 + retornaFiltro() + cSql1 + ordena;
                        alDados = CarregaDados2(cSqlMontado2);
                        // The no-movement message appears only when CarregaDados2 returned null,
                        // which happens after it has already shown an exception. An empty list
                        // opens no report and shows nothing.
                        if (alDados != null)
                        {
                            if (alDados.Count > 0)
                            {
                                RelPadrao frRelatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, alDados, cRel, "DtsContaPagarReceber", Filtro, "");
                                frRelatorio.ShowDialog();
                            }
                        }
                        else
                        {
                            MessageBox.Show("Não há movimento no periodo informado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
                else
                {

                    // Current-account origin. It builds a detail query and a grouped balance query
                    // over the same joins and WHERE. Both always filter on UteisEmpresa.IdEmpresa
                    // and on data_lancamento, ignoring the date-field and situation radios and the
                    // document type combo.
                    string cSql2 = "";
                    string cSqlMontado = " SELECT CM.conta_movimentacao_id, CM.plano_conta_id, CM.conta_bancaria_id, CM.data_lancamento, CM.valor_debito,  CM.valor_credito, "
                                         + " CM.observacao, cb.numero_conta, CE.nome_centro_custo, CR.nome_centro_receita, H.nome_historico "
                                         + " FROM conta_movimentacao CM (NOLOCK)  "
                                         + "  INNER JOIN plano_conta PC(NOLOCK) ON(PC.plano_conta_id = CM.plano_conta_id)"
                                         + " INNER JOIN conta_bancaria  CB(NOLOCK) ON(CB.conta_bancaria_id = CM.conta_bancaria_id) "
                                         + "   INNER JOIN centro_custo CE(NOLOCK) ON(CE.centro_custo_id = CM.centro_custo_id)  "
                                         + " INNER JOIN centro_receita CR(NOLOCK) ON(CR.centro_receita_id = CM.centro_receita_id)  "
                                         + " INNER JOIN historico H(NOLOCK) ON(H.historico_id = CM.historico_id) "
                                         + " WHERE CM.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND  CM.data_lancamento BETWEEN '" + DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "' ";

                    string cSqlMontado1 = " SELECT pc.cod_conta, pc.descricao_conta, sum(CM.valor_debito) as valor_debito,  sum(CM.valor_credito) as valor_credito " +
                                    "       FROM conta_movimentacao CM (NOLOCK)  "
                                       + "  INNER JOIN plano_conta PC(NOLOCK) ON(PC.plano_conta_id = CM.plano_conta_id)"
                                       + " INNER JOIN conta_bancaria  CB(NOLOCK) ON(CB.conta_bancaria_id = CM.conta_bancaria_id) "
                                       + "   INNER JOIN centro_custo CE(NOLOCK) ON(CE.centro_custo_id = CM.centro_custo_id)  "
                                       + " INNER JOIN centro_receita CR(NOLOCK) ON(CR.centro_receita_id = CM.centro_receita_id)  "
                                       + " INNER JOIN historico H(NOLOCK) ON(H.historico_id = CM.historico_id) "
                                       + " WHERE CM.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " AND  CM.data_lancamento BETWEEN '" + DataSql(ctl_data_inicial.Text) + "' AND '" + DataSql(ctl_data_final.Text) + "' ";


                    // This branch tests SelectedIndex instead of Text and adds its own CM-aliased
                    // clauses, because retornaFiltro uses the C alias, which does not exist in
                    // these queries. Both queries share cSql2.
                    if (ctl_planoconta_id.SelectedIndex != -1)
                    {
                        cSql2 = cSql2 + " AND CM.plano_conta_id = " + ctl_planoconta_id.SelectedValue?.ToString();
                        Filtro = Filtro + "Plano de Conta :" + ctl_planoconta_id.Text + "  \n";
                    }
                    if (ctl_empresa_id.SelectedIndex != -1)
                    {
                        cSql2 = cSql2 + " AND CM.empresa_id = " + ctl_empresa_id.SelectedValue?.ToString();
                        Filtro = Filtro + "Empresa :" + ctl_empresa_id.Text + "  \n";
                    }

                    ArrayList alDados = null;
                    string cRel = "";
                    // Analytic uses the statement-style report and synthetic uses the balance
                    // report. Both are bound to the DtsContaMovimento dataset below.
                    if (ctl_analitico.Checked)
                    {
                        cRel = "rptRelContaMovimentoExtratoFiltro.rdlc";

                    }
                    else
                    {
                        cRel = "rptRelBalanceteContaMovimento.rdlc";
                    }

                    ordena = " ORDER BY CM.data_lancamento , cm.conta_movimentacao_id  ";
                    string cOrdena1 =  " ORDER BY pc.cod_conta";
                    // Detail query: filters, then chronological order with the movement id as
                    // tie-breaker. Balance query: the same filters, then grouping and ordering by
                    // account code.
                    string cSqlMontado2 = cSqlMontado + cSql2 + ordena;
                    string cAgrupa1 = " GROUP By pc.cod_conta, pc.descricao_conta ";
                    string cSqlMontado3 = cSqlMontado1 + cSql2 + cAgrupa1 + cOrdena1;
                    // Analytic rows come through the BLL as MovimentacaoContaCorrente. Synthetic
                    // rows come through ContaMovimentacaoDAO as DRE totals.
                    if (ctl_analitico.Checked)
                    {
                        alDados = CarregaDados4(cSqlMontado2);
                    }
                    else
                    {
                        alDados = CarregaDados3(cSqlMontado3);
                    }

                    if (alDados.Count > 0)
                    {
                        RelPadrao frRelatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, alDados, cRel, "DtsContaMovimento", Filtro, "");
                        frRelatorio.ShowDialog();
                    }
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens a ConexaoSql connection and gives it to ContaMovimentacaoDAO.RelBalancete. The
        /// returned DRE rows are copied into an ArrayList, the collection type RelPadrao receives.
        /// The using block disposes the connection when it ends. On any exception the message is
        /// shown and null is returned.
        /// </summary>
        private ArrayList CarregaDados3(string Sql)
        {
            try
            {
                // utiliza a conexao
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ContaMovimentacaoDAO conDAO = new ContaMovimentacaoDAO(cn);
                    ArrayList list = new ArrayList();
                    foreach (DRE a in conDAO.RelBalancete(Sql))
                    {
                        list.Add(a);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }
        /// <summary>
        /// Passes the period, parsed again from the date boxes, together with the full SQL text to
        /// bll.RelcarregaMovimentecaoGeral. The MovimentacaoContaCorrente rows are collected into
        /// an ArrayList. Errors show a message and return null.
        /// </summary>
        private ArrayList CarregaDados4(string Sql)
        {
            try
            {
                // utiliza a conexao
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ArrayList list = new ArrayList();
                    foreach (MovimentacaoContaCorrente a in bll.RelcarregaMovimentecaoGeral(Convert.ToDateTime(ctl_data_inicial.Text), Convert.ToDateTime(ctl_data_final.Text),Sql))
                    {
                        list.Add(a);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the analytic payable/receivable SQL through
        /// ContaPagarReceberDAO.PlanoContaAnalitico and collects the ContaPagarReceber rows. It
        /// returns null after showing the error message when anything throws.
        /// </summary>
        private ArrayList CarregaDados2(string Sql)
        {
            try
            {
                // utiliza a conexao
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ContaPagarReceberDAO conDAO = new ContaPagarReceberDAO(cn);
                    ArrayList list = new ArrayList();
                    foreach (ContaPagarReceber a in conDAO.PlanoContaAnalitico(Sql))
                    {
                        list.Add(a);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the grouped payable/receivable SQL through ContaPagarReceberDAO.ContaPagarSintetico
        /// and collects the RelContasPagarReceberSintetico rows. Errors show a message and return
        /// null.
        /// </summary>
        private ArrayList CarregaDados(string Sql)
        {
            try
            {
                // utiliza a conexao
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection cn = conn.Open())
                {
                    ContaPagarReceberDAO conDAO = new ContaPagarReceberDAO(cn);
                    ArrayList list = new ArrayList();
                    foreach (RelContasPagarReceberSintetico a in conDAO.ContaPagarSintetico(Sql))
                    {
                        list.Add(a);
                    }
                    conn.Close();
                    return list;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens the cost-center search as a child of the form returned for "RETAGUARDA". The
        /// filter group and combo are passed by name as strings.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            FORMSPADRAO.FrmPesquisaCentroCusto corpo = new FORMSPADRAO.FrmPesquisaCentroCusto("FrmContaPagarSintetico", "detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            corpo.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaCentroCusto", corpo);
        }

        /// <summary>
        /// Opens the plan-of-accounts search as an MDI child. gbFiltro and ctl_planoconta_id are
        /// passed by name, so renaming those controls changes the strings this search receives.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FORMSPADRAO.FrmPesquisaPlanoContas corpo = new FORMSPADRAO.FrmPesquisaPlanoContas("FrmContaPagarSintetico", "detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            corpo.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaPlanoContas", corpo);
        }

        /// <summary>
        /// Enter moves focus to the next control, and Shift+Enter moves it back, wrapping around.
        /// Escape closes the form.
        /// </summary>
        private void FrmContaPagarSintetico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Deselects the company combo the same way button1_Click does. In the payable/receivable
        /// branch this drops the company filter. The current-account queries still filter on
        /// UteisEmpresa.IdEmpresa.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ctl_empresa_id.SelectedValue = -1;
        }

        private void ctl_conta_corrente_CheckedChanged(object sender, EventArgs e)
        {
            MudaEstadoGbSituacao();
        }

        /// <summary>
        /// The situation radios affect only the payable/receivable queries, so the group is shown
        /// only for that origin. The designer starts it hidden, matching the default Conta Corrente
        /// choice.
        /// </summary>
        private void MudaEstadoGbSituacao()
        {
            if (ctl_conta_pagar_receber.Checked)
            {               
                gbSituacao.Visible = true;
            }
            else
            {                
                gbSituacao.Visible = false;
            }
        }

        /// <summary>
        /// Both origin radios fire on a switch. This one also refreshes the razao social checkbox,
        /// because that option depends on the origin.
        /// </summary>
        private void ctl_conta_pagar_receber_CheckedChanged(object sender, EventArgs e)
        {
            MudaEstadoGbSituacao();
            ChecaRazao();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void ctl_analitico_CheckedChanged(object sender, EventArgs e)
        {
            ChecaRazao();
        }

        /// <summary>
        /// Shows the razao social option only for analytic payable/receivable, the one query that
        /// reads it. Hiding the checkbox does not clear its Checked state.
        /// </summary>
        private void ChecaRazao()
        {
            if (ctl_analitico.Checked && ctl_conta_pagar_receber.Checked)
            {
                ctl_razao_social.Visible = true;
            }
            else
            {
                ctl_razao_social.Visible = false;
            }
        }
    }
}
