/*
 * Builds and runs a SQL query over CHE titles joined to their person, turns each row into a
 * ContaPagarReceber and passes the list to RelPadrao with the rdlc report. The date radio buttons
 * pick which column bounds the period, and the situation buttons add payment conditions. The
 * optional bank-account combo adds one more filter. Alongside the SQL it builds the filter text
 * printed on the report, so the two must be changed together.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DB;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Relatório analítico dos cheques emitidos (títulos CHE a pagar), aberto pelo menu e por
    /// FrmChequesEmitidos: cheque a cheque no período da data escolhida (emissão, vencimento ou
    /// pagamento), filtrado pela situação, com as colunas que ContaPagarReceberDAO.ChequesEmitidosAnalitico
    /// lê. Par do FrmChequesRecebidosAnalitico.
    /// </summary>
    public class FrmChequesEmitidosAnalitico : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Within each group box the radio buttons exclude one another, so one date column and one
        /// situation are chosen at a time.
        /// </summary>
        private RadioButton ctl_emissao, ctl_data_vencimento, ctl_data_pagamento, ctl_aberto, ctl_quitado, ctl_vencidos, ctl_todos;
        private ComboBox ctl_conta_bancaria_id;

        public FrmChequesEmitidosAnalitico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base form's btnAuditoria button is wired here to run the report.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox data = new GroupBox { Text = "Data", Location = new Point(3, 58), Size = new Size(486, 45) };
            data.Controls.Add(ctl_emissao = new RadioButton { Name = "ctl_emissao", Text = "Emissão", Location = new Point(10, 18), AutoSize = true });
            data.Controls.Add(ctl_data_vencimento = new RadioButton { Name = "ctl_data_vencimento", Text = "Vencimento", Location = new Point(120, 18), AutoSize = true, Checked = true });
            data.Controls.Add(ctl_data_pagamento = new RadioButton { Name = "ctl_data_pagamento", Text = "Pagamento", Location = new Point(240, 18), AutoSize = true });
            GroupBox situacao = new GroupBox { Text = "Situação", Location = new Point(3, 108), Size = new Size(486, 45) };
            situacao.Controls.Add(ctl_aberto = new RadioButton { Name = "ctl_aberto", Text = "Abertos", Location = new Point(10, 18), AutoSize = true, Checked = true });
            situacao.Controls.Add(ctl_quitado = new RadioButton { Name = "ctl_quitado", Text = "Compensados", Location = new Point(120, 18), AutoSize = true });
            situacao.Controls.Add(ctl_vencidos = new RadioButton { Name = "ctl_vencidos", Text = "Vencidos", Location = new Point(240, 18), AutoSize = true });
            situacao.Controls.Add(ctl_todos = new RadioButton { Name = "ctl_todos", Text = "Todos", Location = new Point(360, 18), AutoSize = true });
            ctl_conta_bancaria_id = CamposTela.Campo(this, "conta_bancaria_id", "Conta Bancária", new ComboBox(), 0, 162, 250);
            Controls.Add(data);
            Controls.Add(situacao);
            ClientSize = new Size(494, 250);
            Name = "FrmChequesEmitidosAnalitico";
            Text = "Cheques Emitidos - Analítico";
            btnAuditoria.Click += btnVisualizar_Click;
            Load += FrmChequesEmitidosAnalitico_Load;
        }

        private void FrmChequesEmitidosAnalitico_Load(object sender, EventArgs e)
        {
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            try
            {
                UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta FROM conta_bancaria (NOLOCK) ORDER BY numero_conta", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                // With no selection SelectedValue is null, so no account filter is applied until
                // the user picks one.
                ctl_conta_bancaria_id.SelectedIndex = -1;
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnVisualizar_Click(object sender, EventArgs e)
        {
            // Vencimento is the fallback when neither Emissão nor Pagamento is checked.
            string campoData = ctl_emissao.Checked ? "C.data_emissao" : ctl_data_pagamento.Checked ? "C.data_pagamento" : "C.data_vencimento";
            string filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";
            string sql = "SELECT C.numero_documento, P.nome_pessoa, C.data_emissao, C.data_vencimento, C.valor, C.valor_pago, C.data_pagamento, C.conta_emitente, C.agencia " +
                "FROM conta_pagar_receber C (NOLOCK) INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = C.pessoa_id) " +
                "WHERE C.SITUACAO = 'A' AND C.tipo = 'CHE' AND C.empresa_id = @empresa_id";
            // The Vencidos option skips the period entirely and compares the due date with the
            // server's current date instead.
            if (!ctl_vencidos.Checked) sql += " AND " + campoData + " BETWEEN @inicio AND @fim";
            if (ctl_aberto.Checked) { sql += " AND C.data_pagamento IS NULL"; filtro += "Situação : Abertos \n"; }
            if (ctl_quitado.Checked) { sql += " AND C.data_pagamento IS NOT NULL"; filtro += "Situação : Compensados \n"; }
            // This is an assignment, not +=, so for Vencidos the report header drops the date
            // range and shows only the situation.
            if (ctl_vencidos.Checked) { sql += " AND C.data_pagamento IS NULL AND C.data_vencimento < GETDATE()"; filtro = "Situação : Vencidos \n"; }
            if (ctl_todos.Checked) filtro += "Situação : Todos \n";
            // The condition and its parameter, added below, depend on the same SelectedValue test,
            // so they always appear together.
            if (ctl_conta_bancaria_id.SelectedValue != null) { sql += " AND C.conta_bancaria_id = @conta_bancaria_id"; filtro += "Conta : " + ctl_conta_bancaria_id.Text + "\n"; }
            // Vencidos sorts by due date; the other options sort by the chosen date column.
            sql += " ORDER BY " + (ctl_vencidos.Checked ? "C.data_vencimento" : campoData);
            try
            {
                ArrayList dados = new ArrayList();
                using (SqlConnection conn = new ConexaoSql().Open())
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@empresa_id", UteisEmpresa.IdEmpresa);
                    cmd.Parameters.AddWithValue("@inicio", ctl_data_inicial.Value.Date);
                    // The end bound reaches the last second of the final day, so a final date D
                    // gives D 23:59:59 and times within that day still match BETWEEN.
                    cmd.Parameters.AddWithValue("@fim", ctl_data_final.Value.Date.AddDays(1).AddSeconds(-1));
                    if (ctl_conta_bancaria_id.SelectedValue != null) cmd.Parameters.AddWithValue("@conta_bancaria_id", ctl_conta_bancaria_id.SelectedValue);
                    // The ordinal reads rely on the column order in the SELECT. NULL text becomes
                    // "", NULL amounts become 0, and NULL dates stay null.
                    using (SqlDataReader r = cmd.ExecuteReader())
                        while (r.Read())
                            dados.Add(new ContaPagarReceber
                            {
                                numero_documento = r.IsDBNull(0) ? "" : r.GetString(0),
                                nome_pessoa = r.IsDBNull(1) ? "" : r.GetString(1),
                                data_emissao = r.IsDBNull(2) ? default(DateTime?) : r.GetDateTime(2),
                                data_vencimento = r.IsDBNull(3) ? default(DateTime?) : r.GetDateTime(3),
                                valor = r.IsDBNull(4) ? 0 : r.GetDecimal(4),
                                valor_pago = r.IsDBNull(5) ? 0 : r.GetDecimal(5),
                                data_pagamento = r.IsDBNull(6) ? default(DateTime?) : r.GetDateTime(6),
                                conta_emitente = r.IsDBNull(7) ? "" : r.GetString(7),
                                agencia = r.IsDBNull(8) ? "" : r.GetString(8)
                            });
                }
                // An empty result shows a message instead of opening an empty report.
                if (dados.Count == 0)
                {
                    MessageBox.Show("Nenhum cheque no filtro informado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                new RelPadrao(UteisEmpresa.DadosEmpresa, dados, "rptChequesEmitidosAnalitico.rdlc", "DtsContaPagarReceber", filtro, "").ShowDialog();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
