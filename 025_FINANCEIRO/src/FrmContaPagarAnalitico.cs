/*
 * Filters and prints an analytic payable or receivable report, switching between the two by
 * UteisForms.TipoContaReceberPagar ("CP" or "CR"). Load adjusts captions and visibility for the
 * mode, sets both period dates to the server date and fills the lookup combos. btnAuditoria_Click
 * checks the period, picks the date column, situation condition, extra joins and report layout,
 * then adds the conditions from retornaFiltro, runs the query through CarregaDados and opens
 * RelPadrao with the rows. The Filtro field holds the readable filter summary that
 * btnAuditoria_Click resets and retornaFiltro appends to. The person and city boxes look up their
 * names on every text change and open a search dialog on F2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using DAO;
using DB;
using FORMSPADRAO;
using POJOS;
using RELATORIOS;
using UTEIS;

namespace FINANCEIRO
{
    public partial class FrmContaPagarAnalitico : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Summary text of the active filters that is passed to the report. It is reset at the
        /// start of each run and then appended to, so it reflects only the latest run.
        /// </summary>
        string Filtro = "";
        public FrmContaPagarAnalitico()
        {
            InitializeComponent();
        }

        private void FrmContaPagarAnalitico_Load(object sender, EventArgs e)
        {
            // Clears the placeholder texts of the name labels, so they stay blank until a lookup
            // fills them.
            lblPessoa.Text = "";
            lblCidade.Text = "";
            this.Text = UteisForms.TituloRelatorio;
            // Payable mode hides the seller and route filters along with their clear buttons. Only
            // the receivable query adds the nf_saida join that those filters reference through
            // alias S.
            if (UteisForms.TipoContaReceberPagar == "CP")
            {
                lblTipo.Text = "Centro de Custo";
                ctl_quebra_fornecedor.Text = "Quebra por Fornecedor";
                ctl_vendedor_id.Visible = false;
                lbl_vendedor_id.Visible = false;
                button10.Visible = false;
                ctl_rota.Visible = false;
                lbl_rota.Visible = false;
                btnRota.Visible = false;
            }
            // Receivable mode relabels the centre combo, the grouping option and the person
            // caption for customers. carregaCombo refills the combo itself from centro_receita.
            if (UteisForms.TipoContaReceberPagar == "CR")
            {
                lblTipo.Text = "Centro de Receita";
                ctl_quebra_fornecedor.Text = "Quebra por Cliente";
                lblFornecedor.Text = "Cliente (F2)";
            }
            // Both ends of the period start at the server date, so the default run covers a single
            // day.
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            carregaCombo();
        }

        /// <summary>
        /// Fills each lookup combo by query through UteisForms.carregaCombo and keeps the returned
        /// control in the field. Every combo is left unselected except the company combo. All loads
        /// share one try block, so the first failing query shows its message and the combos loaded
        /// after it stay empty.
        /// </summary>
        private void carregaCombo()
        {

            try
            {
                //carrega combo vendedor a pesquisa ja sera feita por esse campo.
                ctl_vendedor_id = UteisForms.carregaCombo("SELECT pessoa_id , nome_pessoa FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S'", ctl_vendedor_id, "pessoa_id", "nome_pessoa");
                ctl_vendedor_id.SelectedIndex = -1;
                //carrega o combo plano de contas
                ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  ORDER BY descricao_conta ", ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                ctl_planoconta_id.SelectedIndex = -1;

                // The same combo lists cost centres for payables and revenue centres for
                // receivables. retornaFiltro matches this by sending its SelectedValue to
                // R.centro_custo_id or to R.centro_receita_id.
                if (UteisForms.TipoContaReceberPagar == "CR")
                {
                    ctl_centro_custo_id = UteisForms.carregaCombo("SELECT centro_receita_id, nome_centro_receita  FROM centro_receita (NOLOCK) ", ctl_centro_custo_id, "centro_receita_id", "nome_centro_receita");
                    ctl_centro_custo_id.SelectedIndex = -1;
                }
                else
                {
                    ctl_centro_custo_id = UteisForms.carregaCombo("SELECT centro_custo_id, nome_centro_custo  FROM centro_custo (NOLOCK) ", ctl_centro_custo_id, "centro_custo_id", "nome_centro_custo");
                    ctl_centro_custo_id.SelectedIndex = -1;
                }

                ctl_tipo_documento_id = UteisForms.carregaCombo("SELECT tipo_documento_id , nome_tipo_documento   FROM tipo_documento (NOLOCK) ", ctl_tipo_documento_id, "tipo_documento_id", "nome_tipo_documento");
                ctl_tipo_documento_id.SelectedIndex = -1;

                ctl_forma_pagamento_id = UteisForms.carregaCombo("SELECT forma_pagamento_id , nome_forma_pagamento   FROM forma_pagamento (NOLOCK) WHERE forma_pagamento_id <> 0", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento_id.SelectedIndex = -1;

                ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id , numero_conta   FROM conta_bancaria (NOLOCK)", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                ctl_conta_bancaria_id.SelectedIndex = -1;

                ctl_local_pagamento_id = UteisForms.carregaCombo("SELECT local_pagamento_id , nome_local_pagamento   FROM local_pagamento (NOLOCK) ", ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
                ctl_local_pagamento_id.SelectedIndex = -1;

                //carrega o combo Empresa
                ctl_empresa_id = UteisForms.carregaCombo("SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ", ctl_empresa_id, "empresa_id", "razao_social");
                // The company combo starts on the current company instead of empty. By default the
                // report is therefore restricted to that company until button2 clears the combo.
                ctl_empresa_id.SelectedValue = UteisEmpresa.IdEmpresa;

                //carrega combo rota
                ctl_rota = UteisForms.carregaCombo("SELECT rota_id , nome_rota  FROM rota (NOLOCK) ", ctl_rota, "rota_id", "nome_rota");
                ctl_rota.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds the optional AND conditions from the filter controls and, as a side effect,
        /// appends one summary line per active filter to Filtro. The conditions use the aliases of
        /// the query built in btnAuditoria_Click: C, P and PE come from its fixed joins, while R
        /// and S exist only when that method adds their joins under the same control tests.
        /// Example: supplier 15 and plan of account 3 give " AND P.pessoa_id  = 15 AND
        /// C.plano_conta_id  = 3", followed by the company condition if that combo still holds a
        /// company.
        /// </summary>
        private string retornaFiltro()
        {
            string FiltroSql = "";
            string retorno = "";
            // The prefix of the person summary line follows the mode.
            if (UteisForms.TipoContaReceberPagar == "CR")
            {
                retorno = "Cliente : ";
            }
            else
            {
                retorno = "Fornecedor : ";
            }
            long idPessoa;
            // The person code counts only when it parses as a whole number, and the parsed value,
            // not the raw text, goes into the SQL. Text such as "12a" adds no condition and no
            // summary line.
            if (ctl_pessoa_id.Text != "" && long.TryParse(ctl_pessoa_id.Text.Trim(), out idPessoa))
            {
                FiltroSql += " AND P.pessoa_id  = " + idPessoa;
                Filtro += retorno + ctl_pessoa_id.Text + " " + lblPessoa.Text + "\n";
            }

            // Each combo filter is tested by its Text and then read through SelectedValue, so an
            // empty Text is what switches a filter off. The S alias exists only in receivable
            // mode, when btnAuditoria_Click joins nf_saida for a non-empty seller or route.
            if (ctl_vendedor_id.Text != "")
            {
                FiltroSql += " AND S.vendedor_id  = " + ctl_vendedor_id.SelectedValue.ToString();
                Filtro += "Vendedor    :" + ctl_vendedor_id.SelectedValue.ToString() + " - " + ctl_vendedor_id.Text + "\n";
            }
            

            if (ctl_rota.Text != "")
            {
                FiltroSql += " AND S.rota_id  = " + ctl_rota.SelectedValue.ToString();
                Filtro += "Rota    :" + ctl_rota.SelectedValue.ToString() + " - " + ctl_rota.Text + "\n";
            }


            if (ctl_planoconta_id.Text != "")
            {
                FiltroSql += " AND C.plano_conta_id  = " + ctl_planoconta_id.SelectedValue.ToString();
                Filtro += "Plano de Conta : " + ctl_planoconta_id.Text + "\n";
            }

            // The two centre conditions exclude each other by mode and point at different tables
            // behind alias R: the rateio table for payables and centro_receita for receivables.
            if (UteisForms.TipoContaReceberPagar == "CP" && ctl_centro_custo_id.Text != "")
            {
                FiltroSql += " AND R.centro_custo_id = " + ctl_centro_custo_id.SelectedValue.ToString();
                Filtro += "Centro de Custo : " + ctl_centro_custo_id.Text + "\n";
            }

            if (UteisForms.TipoContaReceberPagar == "CR" && ctl_centro_custo_id.Text != "")
            {
                FiltroSql += " AND R.centro_receita_id = " + ctl_centro_custo_id.SelectedValue.ToString();
                Filtro += "Centro de Receita : " + ctl_centro_custo_id.Text + "\n";
            }

            long codCidade;
            // City codes are matched against PE.codibge, with the same whole-number check as the
            // person code.
            if (ctl_cidade.Text != "" && long.TryParse(ctl_cidade.Text.Trim(), out codCidade))
            {
                FiltroSql += " AND PE.codibge = " + codCidade;
                Filtro += "Cidade : " + ctl_cidade.Text + "-" + lblCidade.Text + "\n";
            }

            if (ctl_tipo_documento_id.Text != "")
            {
                FiltroSql += " AND C.tipo_documento_id = " + ctl_tipo_documento_id.SelectedValue.ToString();
                Filtro += "Tipo de Documento : " + ctl_tipo_documento_id.Text + "\n";
            }
            if (ctl_forma_pagamento_id.Text != "")
            {
                FiltroSql += " AND C.forma_pagamento_id  = " + ctl_forma_pagamento_id.SelectedValue.ToString();
                Filtro += "Forma de Pagamento : " + ctl_forma_pagamento_id.Text + "\n";
            }
            if (ctl_conta_bancaria_id.Text != "")
            {
                FiltroSql += " AND C.conta_bancaria_id  = " + ctl_conta_bancaria_id.SelectedValue.ToString();
                Filtro += "Conta Bancária : " + ctl_conta_bancaria_id.Text + "\n";
            }
            if (ctl_local_pagamento_id.Text != "")
            {
                FiltroSql += " AND C.local_pagamento_id  = " + ctl_local_pagamento_id.SelectedValue.ToString();
                Filtro += "Local de Pagamento : " + ctl_local_pagamento_id.Text + "\n";
            }

             //filtro empresa
            if (ctl_empresa_id.Text != "")
            {
                FiltroSql += " AND c.empresa_id = " + ctl_empresa_id.SelectedValue.ToString();
                Filtro += "Empresa : " + ctl_empresa_id.Text + "\n";
            }
            // Only the SQL fragment is returned; the summary lines travel back through the Filtro
            // field.
            return FiltroSql;
        }
        private void button9_Click(object sender, EventArgs e)
        {
            ctl_pessoa_id.Text = "";
            lblPessoa.Text = "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ctl_planoconta_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clearing a combo works because its Text becomes empty, which both retornaFiltro and the
        /// join choice in btnAuditoria_Click test. This handler requests the value -1, where
        /// button1_Click sets SelectedIndex to -1 instead.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_centro_custo_id.SelectedValue = -1;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            ctl_tipo_documento_id.SelectedValue = -1;
        }

        private void button6_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.SelectedValue = -1;
        }

        private void button7_Click(object sender, EventArgs e)
        {
            ctl_conta_bancaria_id.SelectedValue = -1;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            ctl_local_pagamento_id.SelectedValue = -1;
        }

        /// <summary>
        /// Runs the report. The steps depend on their order: check the period, reset Filtro, choose
        /// the date column, situation, extra joins and layout, and only then let retornaFiltro
        /// append its conditions and lines before the ORDER BY closes the statement.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {

            DateTime dataInicial;
            DateTime dataFinal;

            // IsDate and TryParse must both accept the text. TryParse also supplies the value that
            // is later formatted into the BETWEEN range.
            if (!UteisForms.IsDate(ctl_data_inicial.Text) || !DateTime.TryParse(ctl_data_inicial.Text, out dataInicial))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!UteisForms.IsDate(ctl_data_final.Text) || !DateTime.TryParse(ctl_data_final.Text, out dataFinal))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            

            Filtro = "";
            // The summary restarts with the period; the situation line and the lines from
            // retornaFiltro are appended after it.
            Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            string FiltroSql = "";
            string SqlRecebido = "";
            string SqlOrderBy = "";

            // The three date radios share gbData, so one of them sets both the BETWEEN column and
            // the ORDER BY column. The designer checks Vencimento by default.
            if (ctl_emissao.Checked)
            {
                FiltroSql = " AND C.data_emissao BETWEEN ";
                SqlOrderBy = " ORDER BY C.data_emissao ";
            }
            if (ctl_data_pagamento.Checked)
            {
                FiltroSql = " AND C.data_pagamento BETWEEN ";
                SqlOrderBy = " ORDER BY C.data_pagamento ";
            }
            if (ctl_data_vencimento.Checked)
            {
                FiltroSql = " AND C.data_vencimento BETWEEN ";
                SqlOrderBy = " ORDER BY C.data_vencimento ";
            }

            if (ctl_vencidos.Checked)
            {
                SqlRecebido = " AND C.data_pagamento IS  NULL AND C.data_vencimento < GETDATE() ";
                Filtro += "Situação : Vencidas \n";
            }
            if (ctl_aberto.Checked)
            {
                SqlRecebido = " AND C.data_pagamento  IS  NULL ";
                Filtro += "Situação : Abertas \n";
            }
            if (ctl_quitado.Checked)
            {
                SqlRecebido = " AND C.data_pagamento  IS NOT NULL ";
                Filtro += "Situação : Quitadas \n";
            }
            if (ctl_todos.Checked)
            {
                Filtro += "Situação : Todas \n";
            }

            //INNER BASEADO NO ARQUIVO MODELO3 do SPED
            string FiltroCentroReceita = "";
            // The extra joins must be present exactly when retornaFiltro writes conditions on
            // alias R or S, because a condition on an alias with no join makes SQL Server reject
            // the query. Example: in receivable mode with a route chosen and no centre, only the
            // nf_saida join is added.
            if (UteisForms.TipoContaReceberPagar == "CP")
            {
                if (ctl_centro_custo_id.Text != "")
                {
                    FiltroCentroReceita = " INNER JOIN conta_pagar_receber_rateio R(NOLOCK) ON(R.conta_pagar_receber_id = c.conta_pagar_receber_id) ";
                }
            }
            else
                if (UteisForms.TipoContaReceberPagar == "CR")
            {
                if (ctl_centro_custo_id.Text != "")
                {
                    FiltroCentroReceita = " INNER JOIN centro_receita R(NOLOCK) ON(R.centro_receita_id = c.centro_receita_id) ";
                }
                if (ctl_vendedor_id.Text != "" || ctl_rota.Text!="")
                {
                    FiltroCentroReceita  += " INNER JOIN nf_saida S(NOLOCK) ON(S.nf_saida_id = c.nf_saida_id)  ";
                }
            }



            // The base query keeps rows with SITUACAO 'A' whose tipo equals the current mode. It
            // joins document type, bank account, an optional bank, the person and the person
            // address, whose alias PE the city filter relies on.
            string Sql = " SELECT C.numero_documento , T.nome_tipo_documento , P.nome_pessoa , C.data_emissao , " +
                        "        C.data_vencimento , C.valor , C.valor_pago , C.data_pagamento , C.observacao, " +
                        "CB.numero_conta, B.codbanco " +
                        "  FROM conta_pagar_receber C  (NOLOCK) " +
                        "    INNER JOIN tipo_documento T(NOLOCK) ON(T.tipo_documento_id = C.tipo_documento_id)" +
                        "    INNER JOIN conta_bancaria CB(NOLOCK) ON(CB.conta_bancaria_id = C.conta_bancaria_id)" +
                        "    LEFT JOIN banco B(NOLOCK) ON(B.banco_id = CB.banco_id)" +
                        "    INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id)" +
                        "   INNER JOIN pessoa_endereco PE(NOLOCK) ON(PE.pessoa_id = P.pessoa_id) " +
                            FiltroCentroReceita +
                        "  WHERE C.SITUACAO = 'A' AND C.tipo = '" + UteisForms.TipoContaReceberPagar + "' ";

            // The period is applied as a quoted range, for example " AND C.data_vencimento BETWEEN
            // '<start>' AND '<end>'". Vencidos skips the range entirely and empties the summary,
            // so its header holds only the lines retornaFiltro adds next.
            if (!ctl_vencidos.Checked)
            {
                Sql += FiltroSql + " '" + FormataDataSql(dataInicial) + "' AND '" + FormataDataSql(dataFinal) + "'";
            }
            else
            {
                Filtro = "";
            }
            ArrayList ArrayDados = null;

            string nomeRelatorio = "";

            // The layout checks run top to bottom, so a later checked option would override an
            // earlier one. The five options share groupBox1, so only one file name results. If
            // none is checked, the name stays empty.
            if (ctl_sem_quebra.Checked)
            {
                nomeRelatorio = "rptContaPagarAnaliticoSemQuebra.rdlc";
            }

            if(ctl_sem_quebra_paisagem.Checked)
            {
                nomeRelatorio = "rptContaPagarAnaliticoSemQuebraPaisagem.rdlc";
            }



            if (ctl_quebra_fornecedor.Checked)
            {
                nomeRelatorio = "rptContaPagarAnaliticoFornecedor.rdlc";
            }
            if (ctl_quebra_data_vencimento.Checked)
            {
                nomeRelatorio = "rptContaPagarAnaliticoDataVencimento.rdlc";
            }
            if (ctl_quebra_data_pagamento.Checked)
            {
                nomeRelatorio = "rptContaPagarAnaliticoDataPagamento.rdlc";
            }
            // retornaFiltro is called here, after Filtro was reset and after the period, so its
            // AND conditions fall inside the WHERE clause and before the ORDER BY.
            Sql += retornaFiltro() + SqlRecebido + SqlOrderBy;

            // A null result, meaning a query error that CarregaDados has already reported, and an
            // empty list both lead to the no-movement message.
            ArrayDados = CarregaDados(Sql);
            if (ArrayDados != null && ArrayDados.Count > 0)
            {
                // RelPadrao receives the company data, the rows, the chosen layout file, the
                // dataset name "DtsContaPagarReceber" and the summary text.
                RelPadrao relatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, ArrayDados, nomeRelatorio, "DtsContaPagarReceber", Filtro, "");
                relatorio.ShowDialog();
            }
            else
            {
                MessageBox.Show("Não há movimento no periodo informado!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Formats with the invariant culture as year-month-day, a literal T, then hours, minutes,
        /// seconds and milliseconds. SQL Server reads this ISO 8601 form the same way under any
        /// language or DATEFORMAT setting, so the range does not depend on locale.
        /// </summary>
        private static string FormataDataSql(DateTime data)
        {
            return data.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the fully built SQL through ContaPagarReceberDAO.ContaPagarAnalitico on a new
        /// connection and copies each ContaPagarReceber into an ArrayList for the report. Any
        /// exception is shown as a plain message and becomes a null result.
        /// </summary>
        ArrayList CarregaDados(string Sql)
        {
            ArrayList arrayDados;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection cn = conexaoSql.Open())
                {
                    ContaPagarReceberDAO contaDao = new ContaPagarReceberDAO(cn);


                    arrayDados = new ArrayList();
                    foreach (POJOS.ContaPagarReceber item in contaDao.ContaPagarAnalitico(Sql))
                    {
                        arrayDados.Add(item);
                    }
                    conexaoSql.Close();
                    return arrayDados;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens the cost-centre search as an MDI child of the form MenuSistema returns for
        /// "RETAGUARDA". It passes this form's name, the group box name and the target combo name.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroCusto frmPesquisa = new FrmPesquisaCentroCusto("FrmContaPagarAnalitico", "detalhe", "", "", "", "", "gbFiltro", "ctl_centro_custo_id");
            frmPesquisa.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaCentroCusto", frmPesquisa);
        }

        /// <summary>
        /// Same pattern as pictureBox5_Click for the plan-of-account search, targeting
        /// ctl_planoconta_id.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas frmPesquisa = new FrmPesquisaPlanoContas("FrmContaPagarAnalitico", "detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            frmPesquisa.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaPlanoContas", frmPesquisa);
        }

        /// <summary>
        /// Looks up the code in the person table, restricted by the mode's flag column:
        /// tipo_cliente for receivables, tipo_fornecedor for payables. It shows the name, or clears
        /// the label when no matching person is returned. Convert.ToInt32 throws on non-numeric or
        /// too-large text, and the catch turns each such case into a message box.
        /// </summary>
        private void BuscaPessoa(string  IdPessoa)
        {
            string Tipo = "";
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    PessoaDAO pDAO = new PessoaDAO(cn);
                    Pessoa pessoa = null;

                    if (UteisForms.TipoContaReceberPagar == "CR")
                    {
                            Tipo = "tipo_cliente";
                    }
                    else
                    {
                            Tipo = "tipo_fornecedor";
                    }

                    pessoa = pDAO.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), Tipo);
                    if (pessoa  != null)
                    {
                        lblPessoa.Text = pessoa.nome_pessoa;
                    }
                    else
                    {
                        lblPessoa.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        /// <summary>
        /// Runs a lookup on every text change, including the change made when the search dialog
        /// writes back the chosen code.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                BuscaPessoa(ctl_pessoa_id.Text);
            }
            else
            {
                lblPessoa.Text = "";
            }
        }

        /// <summary>
        /// F2 in the person box opens the search dialog.
        /// </summary>
        private void ctl_pessoa_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
        }

        /// <summary>
        /// Builds the people search dialog. filtros maps each searchable caption to its column,
        /// colunas sets the width and alignment of the three grid columns, and the base SQL limits
        /// rows to suppliers or customers by mode. After the modal dialog closes, the code in
        /// ConfiguracaoSistema.CodigoSelecionado is copied into ctl_pessoa_id, which calls
        /// BuscaPessoa through TextChanged.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            Hashtable filtros = new Hashtable { { "Código", "pessoa_id" }, { "Nome", "nome_pessoa" }, { "Razão Social", "razao_social" } };

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();

          
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Código";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            colunas.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Nome";
            coluna.TamanhoColuna = "130";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            
            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Razão Social";
            coluna.TamanhoColuna = "400";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

                
            string Sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) ";
            if (UteisForms.TipoContaReceberPagar == "CP")
            {
                Sql += " WHERE tipo_fornecedor = 'S' ";
            }
            else
            {
                Sql += " WHERE tipo_cliente = 'S' ";
            }

            FrmPesquisaPadrao frmPesquisa = new FrmPesquisaPadrao("FrmContaPagarAnalitico", "detalhe", filtros, ctl_pessoa_id.Text, "Nome", "pessoa", colunas, Sql, "Nome", "nome_pessoa", 0, "R", "", true);

            frmPesquisa.ShowDialog();
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one, because
        /// forward is passed as !e.Shift with wrap-around enabled. Escape closes the form.
        /// </summary>
        private void FrmContaPagarAnalitico_KeyDown(object sender, KeyEventArgs e)
        {
            //ENTER = PROXIMO CAMPO
            if (e.KeyCode == Keys.Enter)
            {
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            //EXIT = SAIR DA TELA
            if (e.KeyCode == Keys.Escape)
            {
                base.Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ctl_empresa_id.SelectedValue = -1;
        }

        private void ctl_empresa_id_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// F2 in the city box opens the city search.
        /// </summary>
        private void ctl_cidade_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaCidade();
            }
        }

        /// <summary>
        /// Same dialog pattern as carregaPesquisaPessoa over the cidade table, with no row
        /// restriction. The chosen code comes back through ConfiguracaoSistema.CodigoSelecionado,
        /// and the TextChanged that follows fills lblCidade.
        /// </summary>
        private void carregaPesquisaCidade()
        {
            Hashtable filtros = new Hashtable { { "Código", "cod_cidade" }, { "Nome", "nome_cidade" }, { "Estado", "estado" } };

            FormataColunaDataGrid coluna = null;
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Código";
            coluna.TamanhoColuna = "90";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "X";
            colunas.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Nome";
            coluna.TamanhoColuna = "250";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            coluna = new FormataColunaDataGrid();
            coluna.NomeColuna = "Etado";
            coluna.TamanhoColuna = "60";
            coluna.FormatoColuna = "";
            coluna.InvisivelColuna = "";
            coluna.TravarColuna = "";
            coluna.AlinharColuna = "";
            colunas.Add(coluna);

            string Sql = " SELECT cod_cidade , nome_cidade , estado  FROM  cidade (NOLOCK) ";
            

            FrmPesquisaPadrao frmPesquisa = new FrmPesquisaPadrao("FrmContaPagarAnalitico", "detalhe", filtros , ctl_cidade.Text, "Nome", "cidade", colunas, Sql, "Nome", "nome_cidade", 0, "R", "", true);

            frmPesquisa.ShowDialog();
            ctl_cidade.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_cidade.Focus();
        }

        /// <summary>
        /// An empty box clears the name. Any other text, including partial typing, calls
        /// BuscaCidade.
        /// </summary>
        private void ctl_cidade_TextChanged(object sender, EventArgs e)
        {
            if (ctl_cidade.Text != "")
            {
                BuscaCidade(ctl_cidade.Text);
            }
            else
            {
                lblCidade.Text = "";
            }
        }

        /// <summary>
        /// Shows the city name that UteisForms.LocalizarCidade returns for the code; errors become
        /// a message box.
        /// </summary>
        private void BuscaCidade(string CodCidade)
        {
            try
            {
                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    lblCidade.Text = UteisForms.LocalizarCidade(CodCidade);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Clears both the city code and its name, which removes the PE.codibge condition from the
        /// next run.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            lblCidade.Text = "";
            ctl_cidade.Text = "";
        }

        /// <summary>
        /// Emptying the seller combo also removes the nf_saida join in receivable mode, unless a
        /// route is still chosen.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            ctl_vendedor_id.SelectedIndex = -1;
        }

        private void btnRota_Click(object sender, EventArgs e)
        {
            ctl_rota.SelectedIndex = -1;
        }

        /// <summary>
        /// Vencidos does not apply the period in btnAuditoria_Click, so its handler hides
        /// groupBox2. The handlers of the other three situation radios show it again.
        /// </summary>
        private void ctl_vencidos_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Visible = false;
        }

        private void ctl_quitado_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
        }

        private void ctl_aberto_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
        }

        private void ctl_todos_CheckedChanged(object sender, EventArgs e)
        {
            groupBox2.Visible = true;
        }
    }
}
