/*
 * Builds a cash-flow report for a date range and shows it in a master-detail report dialog. The
 * button handler checks the two dates, then composes three SQL texts: bank account balances, past
 * cash sales, and open payables and receivables grouped by due date. CarregaDados1 loads the
 * balances and leaves their sum in SaldoContas. CarregaDados2 then uses that sum as the opening
 * value of a running balance, so the two loaders must run in that order. The report opens only
 * when the cash-flow collection has rows.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FINANCEIRO
{
    public class FrmFluxoCaixa : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        string Filtro = "";
        string Titulo = "Relatório de Fluxo de Caixa";
        /// <summary>
        /// Total of the account balances, written by CarregaDados1 and read by CarregaDados2 as the
        /// opening value of the running balance.
        /// </summary>
        decimal SaldoContas = 0;

        private System.ComponentModel.IContainer components = null;
        private MaskedNumber.MaskedNumber ctl_media_vendas;
        private System.Windows.Forms.CheckBox ctl_informar_media_vendas;
        private System.Windows.Forms.GroupBox groupBox1;

        public FrmFluxoCaixa()
        {
            InitializeComponent();
        }

        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // Each invalid date shows its own message and stops before any query is built.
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
            Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            DateTime dataInicial = Convert.ToDateTime(ctl_data_inicial.Text);
            DateTime dataFinal = Convert.ToDateTime(ctl_data_final.Text);
            // The invariant culture and the fixed yyyyMMdd pattern keep the SQL date literals the
            // same whatever the machine's regional settings are.
            string sqlDataInicial = dataInicial.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
            string sqlDataFinal = dataFinal.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);

            // Gives one row per distinct due date of unpaid entries of the current company in the
            // range. Correlated subqueries sum, for that same due date, the unpaid amounts of
            // types CR, CP, CHE and CHR and the unsettled card installments. ISNULL turns an empty
            // sum into 0.
            string sqlConta = " select cp.data_vencimento " +
                              " ,   ISNULL((select sum(valor) from conta_pagar_receber cp2 (nolock) where cp2.tipo = 'CR' AND cp2.data_vencimento = cp.data_vencimento and cp2.data_pagamento is null), 0) AS c_receber" +
                              " ,   ISNULL((select sum(valor) from conta_pagar_receber cp2 (nolock) where cp2.tipo = 'CP' AND cp2.data_vencimento = cp.data_vencimento and cp2.data_pagamento is null), 0) AS c_pagar" +
                              " ,   ISNULL((select sum(valor) from conta_pagar_receber cp2 (nolock) where cp2.tipo = 'CHE' AND cp2.data_vencimento = cp.data_vencimento and cp2.data_pagamento is null), 0) AS ch_emit" +
                              " ,   ISNULL((select sum(valor) from conta_pagar_receber cp2 (nolock) where cp2.tipo = 'CHR' AND cp2.data_vencimento = cp.data_vencimento and cp2.data_pagamento is null), 0) AS ch_rec" +
                              " ,   ISNULL((select sum(valor_parcela) from venda_cartao cp2 (nolock) where cp2.data_vencimento = cp.data_vencimento and cp2.data_baixa is null), 0) AS v_cartao " +
                             " from conta_pagar_receber cp (nolock) " +
                             " WHERE  cp.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + "  AND  cp.data_pagamento IS NULL " +
                              "    AND cp.data_vencimento  BETWEEN '" + sqlDataInicial + "' AND '" + sqlDataFinal + "' GROUP BY cp.data_vencimento  ORDER BY cp.data_vencimento ";


            // The sales history window runs from 90 days before the start date up to the end date.
            // CarregaDados2 averages its daily totals.
            DateTime dias = dataInicial.AddDays(-90);

            string sql = "";

            // Gives one row per sale date with the sum of all payment lines of that date's
            // invoices.
            sql += " SELECT a.data_saida, SUM(B.VALOR) ";
            sql += "           FROM NF_SAIDA A (NOLOCK) ";
            sql += "           INNER JOIN nf_saida_pagamentos B (NOLOCK) ON (A.nf_saida_id = B.nf_saida_id) ";
            sql += "          WHERE  a.empresa_id = " + UteisEmpresa.IdEmpresa.ToString() + " ";
            sql += "            AND a.data_saida BETWEEN '" + dias.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + "' AND '" + sqlDataFinal + "' GROUP BY a.data_saida ";


            // Gives each account's balance as credits minus debits. It counts only accounts
            // flagged listar_fluxocaixa = 'S' and only movements dated before the server's current
            // date.
            string sqlSaldoContas = " select b.numero_conta, b.agencia, sum(valor_credito - valor_debito) " +
                                    "          from conta_movimentacao a(nolock)  " +
                                    "         INNER JOIN conta_bancaria b (nolock) " +
                                    "            on(a.conta_bancaria_id = b.conta_bancaria_id) " +
                                    "         WHERE b.listar_fluxocaixa = 'S' " +
                                    "             AND a.data_lancamento < '" + UteisForms.DataServidor().ToShortDateString() + "' " +
                                    "          GROUP BY b.numero_conta, b.agencia ";


            ArrayList colValoresSaldoContas = null;
            ArrayList colValores2 = null;
            string RelName = "";
            RelName = "rptRelFluxoCaixa.rdlc";

            // Must run before CarregaDados2, because it resets and fills SaldoContas.
            colValoresSaldoContas = CarregaDados1(sqlSaldoContas);
            colValores2 = CarregaDados2(sql, sqlConta);

            // A null result means a loader already showed an error message, so nothing more is
            // shown. An empty result gets the no-data warning.
            if (colValores2 != null)
            {
                if (colValores2.Count > 0)
                {
                    RelPadraoMestreDetalhe rel = new RelPadraoMestreDetalhe(
                    UteisEmpresa.DadosEmpresa,
                        colValoresSaldoContas,
                        colValores2,
                        RelName,
                        "DtsSaldoContas",
                        "DtsFluxoCaixa",
                        Titulo,
                        Filtro);

                    rel.ShowDialog();
                }
                else
                {
                    MessageBox.Show("Não há dados no período informado !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Adds each row returned by ContaMovimentacaoDAO.SaldoContas to the collection and sums
        /// the rows' valor_multa into SaldoContas, which is reset to 0 first. On any exception it
        /// shows the message and returns null, and SaldoContas keeps whatever partial sum it had
        /// reached.
        /// </summary>
        private ArrayList CarregaDados1(string sqlSaldoContas)
        {
            ArrayList Colecao = null;
            try
            {
                ConexaoSql cx = new ConexaoSql();

                Colecao = new ArrayList();
                SaldoContas = 0;
                using (SqlConnection Conexao = cx.Open())
                {
                    ContaMovimentacaoDAO DAO = new ContaMovimentacaoDAO(Conexao);
                    foreach (ContaBancaria p in DAO.SaldoContas(sqlSaldoContas))
                    {
                        SaldoContas += p.valor_multa;
                        Colecao.Add(p);
                    }
                }
                return Colecao;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }



        }

        /// <summary>
        /// Works out the daily sales average, then builds the cash-flow rows with a running
        /// balance. When the manual field is 0, the average is the total of valor_nf divided by the
        /// number of rows returned. That is one row per date with sales, not per calendar day. For
        /// example, rows of 100, 200 and 300 give 200. With no rows the average stays 0. Errors are
        /// shown and yield null.
        /// </summary>
        private ArrayList CarregaDados2(string sqlVendaDinheiro, string sqlContas)
        {
            ArrayList Colecao = null;
            try
            {
                Colecao = new ArrayList();

                decimal media_vendas = 0;
                if (ctl_media_vendas.Value == 0)
                {
                    ConexaoSql cx = new ConexaoSql();

                    decimal valor = 0;
                    int i = 0;
                    using (SqlConnection Conexao = cx.Open())
                    {
                        NfSaidaPagamentoDAO DAOPagamentos = new NfSaidaPagamentoDAO(Conexao);

                        foreach (NfSaida c in DAOPagamentos.RelVendasPorForma(sqlVendaDinheiro))
                        {
                            valor += c.valor_nf;
                            i++;
                        }

                        if (i > 0)
                        {
                            media_vendas = valor / i;
                        }
                    }
                }
                else
                {
                    // Any nonzero manual value replaces the computed average.
                    media_vendas = ctl_media_vendas.Value;
                }


                ConexaoSql cx1 = new ConexaoSql();
                using (SqlConnection Conexao = cx1.Open())
                {
                    ContaPagarReceberDAO DAO = new ContaPagarReceberDAO(Conexao);

                    // The balance carries over from row to row. Example: SaldoContas 1000, average
                    // 200, receivables 50, payables 300 gives 950, and the next row starts from
                    // 950.
                    Decimal total = SaldoContas;

                    foreach (FluxoCaixa p in DAO.RelFluxoCaixa(sqlContas))
                    {
                        // The same average is added once per returned due date, so only dates that
                        // have open entries receive it.
                        p.media_venda_diaria = media_vendas;
                        total = (total + media_vendas + p.contas_receber + p.cheques_recebidos + p.cartoes) -
                                 (p.contas_pagar + p.cheques_emitidos);
                        p.saldo = total;

                        Colecao.Add(p);
                    }
                }
                return Colecao;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }

        }


        /// <summary>
        /// The start date is fixed to the server's current date and cannot be edited. The end date
        /// defaults to 30 days later.
        /// </summary>
        private void FrmFluxoCaixa_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor().AddDays(30);

            ctl_data_inicial.Enabled = false;
        }

        /// <summary>
        /// Unchecking also resets the manual value to "0", which makes CarregaDados2 go back to
        /// computing the average from sales history.
        /// </summary>
        private void ctl_informar_media_vendas_CheckedChanged(object sender, EventArgs e)
        {
            if (ctl_informar_media_vendas.Checked)
            {
                groupBox1.Visible = true;
            }
            else
            {
                groupBox1.Visible = false;
                ctl_media_vendas.Text = "0";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the button and checkbox handlers and starts groupBox1 hidden, so the manual
        /// average stays out of view until the checkbox is ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.ctl_media_vendas = new MaskedNumber.MaskedNumber();
            this.ctl_informar_media_vendas = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 114);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // ctl_media_vendas
            // 
            this.ctl_media_vendas.CustomFormat = "0:0";
            this.ctl_media_vendas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctl_media_vendas.Format = MaskedNumber.MaskedNumberFormat.Decimal;
            this.ctl_media_vendas.Location = new System.Drawing.Point(46, 16);
            this.ctl_media_vendas.Name = "ctl_media_vendas";
            this.ctl_media_vendas.Size = new System.Drawing.Size(108, 20);
            this.ctl_media_vendas.TabIndex = 106;
            this.ctl_media_vendas.Text = "0,00";
            this.ctl_media_vendas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ctl_informar_media_vendas
            // 
            this.ctl_informar_media_vendas.AutoSize = true;
            this.ctl_informar_media_vendas.Location = new System.Drawing.Point(12, 81);
            this.ctl_informar_media_vendas.Name = "ctl_informar_media_vendas";
            this.ctl_informar_media_vendas.Size = new System.Drawing.Size(255, 17);
            this.ctl_informar_media_vendas.TabIndex = 108;
            this.ctl_informar_media_vendas.Text = "Informar manualmente Médias de Vendas a vista";
            this.ctl_informar_media_vendas.UseVisualStyleBackColor = true;
            this.ctl_informar_media_vendas.CheckedChanged += new System.EventHandler(this.ctl_informar_media_vendas_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_media_vendas);
            this.groupBox1.Location = new System.Drawing.Point(322, 63);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 45);
            this.groupBox1.TabIndex = 109;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Média Vendas (A Vista)";
            this.groupBox1.Visible = false;
            // 
            // FrmFluxoCaixa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 170);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ctl_informar_media_vendas);
            this.Name = "FrmFluxoCaixa";
            this.Text = "Fluxo de Caixa";
            this.Load += new System.EventHandler(this.FrmFluxoCaixa_Load);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ctl_informar_media_vendas, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
