/*
 * Builds a summary (grouped and summed) payables or receivables report from the filters on this
 * form, and shows it through RelPadrao. UteisForms.TipoContaReceberPagar ("CP" or "CR") decides
 * the captions, which centre table fills the centre combo, which joins are added and which person
 * column the lookups check. On load, carregaCombo fills the filter combos. btnAuditoria_Click then
 * puts the SQL together from fixed pieces plus the AND clauses from retornaFiltro, loads the rows
 * through CarregaDados and opens the .rdlc that belongs to the chosen grouping. The Filtro field
 * is shared by btnAuditoria_Click and retornaFiltro and collects the filter description printed on
 * the report. It has to be reset before retornaFiltro appends to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using FORMSPADRAO;
using DAO;
using RELATORIOS;
using DB;
using System.Data.SqlClient;

namespace FINANCEIRO
{
    public partial class FrmContaPagarSintetico : FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Readable description of the active filters, one line per filter, handed to RelPadrao.
        /// btnAuditoria_Click resets it on every run and retornaFiltro appends to it, so its text
        /// lasts only for one report.
        /// </summary>
        string Filtro = "";

        public FrmContaPagarSintetico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adjusts the captions to the account type, sets both dates to the server date and fills
        /// the combos. Any type other than "CP" or "CR" keeps the designer captions.
        /// </summary>
        private void FrmContaPagarSintetico_Load(object sender, EventArgs e)
        {
            lblPessoa.Text = "";
            this.Text = UteisForms.TituloRelatorio;
           
            // Payables have no seller filter, so the seller combo, its label and its clear button
            // (button4) are hidden. retornaFiltro then always sees the seller combo's Text as
            // empty.
            if (UteisForms.TipoContaReceberPagar == "CP")
            {
                lblTipo.Text = "Centro de Custo";

                ctl_quebra_fornecedor.Text = "Fornecedor";
                ctl_quebra_centro_custo.Text = "Centro de Custo";
                ctl_vendedor_id.Visible = false;
                lbl_vendedor_id.Visible = false;

                button4.Visible = false;
            }

            // Receivables reuse the same controls and only rename them: the person becomes
            // "Cliente" and the centre becomes "Centro de Receita".
            if(UteisForms.TipoContaReceberPagar == "CR")
            {
                lblTipo.Text = "Centro de Receita";
                ctl_quebra_fornecedor.Text  ="Cliente";
                ctl_quebra_centro_custo.Text = "Centro de Receita";
                lblFornecedor.Text = "Cliente";
            }

            // Both dates start on the server's current date, so a first run without edits covers a
            // single day.
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            carregaCombo();
        }

        /// <summary>
        /// Replaces each combo with the one returned by UteisForms.carregaCombo, which takes a
        /// query, the value column and the display column. Most combos are then set to
        /// SelectedIndex -1, so their Text is empty and retornaFiltro skips them. All loads share
        /// one try block, so an exception shows its message and leaves the later combos unfilled.
        /// </summary>
        void carregaCombo()
        {
            try
            {
                ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta ", ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                ctl_planoconta_id.SelectedIndex = -1;

                ctl_vendedor_id = UteisForms.carregaCombo(" SELECT pessoa_id , nome_pessoa FROM pessoa (NOLOCK)  WHERE tipo_vendedor = 'S'", ctl_vendedor_id, "pessoa_id", "nome_pessoa");
                ctl_vendedor_id.SelectedIndex = -1;

                // The one centre combo holds centro_receita ids for "CR" and centro_custo ids
                // otherwise. retornaFiltro matches this by comparing against R.centro_receita_id
                // or R.centro_custo_id.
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

                // Rows with forma_pagamento_id 0 are excluded from the payment-method list.
                ctl_forma_pagamento_id = UteisForms.carregaCombo("SELECT forma_pagamento_id , nome_forma_pagamento   FROM forma_pagamento (NOLOCK) WHERE forma_pagamento_id <> 0", ctl_forma_pagamento_id, "forma_pagamento_id", "nome_forma_pagamento");
                ctl_forma_pagamento_id.SelectedIndex = -1;

                ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id , numero_conta   FROM conta_bancaria (NOLOCK)", ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                ctl_conta_bancaria_id.SelectedIndex = -1;

                ctl_local_pagamento_id = UteisForms.carregaCombo("SELECT local_pagamento_id , nome_local_pagamento   FROM local_pagamento (NOLOCK) ", ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
                ctl_local_pagamento_id.SelectedIndex = -1;

                // The company combo is set to the current company rather than cleared. Its Text is
                // therefore not empty, and retornaFiltro adds a company clause unless the user
                // clears it with button2.
                ctl_empresa_id = UteisForms.carregaCombo("SELECT empresa_id , razao_social   FROM empresa (NOLOCK) ", ctl_empresa_id, "empresa_id", "razao_social");
                ctl_empresa_id.SelectedValue  = UteisEmpresa.IdEmpresa ;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the SQL AND clauses for each filled filter and, as a side effect, appends a
        /// matching line to Filtro. A filter counts as set when its control's Text is not empty,
        /// and the clause uses SelectedValue. The aliases it uses (P, S, C, R, T, c) must exist in
        /// the query built by btnAuditoria_Click.
        /// </summary>
        string retornaFiltro()
        {
            string retornaSql = "";
            string FiltroPessoa = "";
            if (UteisForms.TipoContaReceberPagar == "CR")
            {
                FiltroPessoa = "Cliente : ";
            }
            else
            {
                FiltroPessoa = "Fornecedor : ";
            }

            // Example: ctl_pessoa_id "15" adds " AND P.pessoa_id  = 15" plus a Filtro line
            // "Fornecedor : 15 - " followed by the name shown in lblPessoa. Text that is not
            // numeric makes Convert.ToInt32 throw, and the caller's catch shows that message.
            if (ctl_pessoa_id.Text != "")
            {
                retornaSql += " AND P.pessoa_id  = " + Convert.ToInt32(ctl_pessoa_id.Text);
                Filtro += FiltroPessoa + ctl_pessoa_id.Text + " - " + lblPessoa.Text + "\n";
            }
            
            // Alias S is the nf_saida join. btnAuditoria_Click adds it only for "CR" when the
            // seller combo has text, the same condition checked here.
            if (ctl_vendedor_id.Text != "")
            {
                retornaSql += " AND S.vendedor_id  = " + ctl_vendedor_id.SelectedValue.ToString();
                Filtro += "Vendedor    :" + ctl_vendedor_id.SelectedValue.ToString() + " - " + ctl_vendedor_id.Text + "\n";
            }

            if(ctl_planoconta_id.Text != "" )
            {
                 retornaSql += " AND C.plano_conta_id  = " + ctl_planoconta_id.SelectedValue.ToString();
                 Filtro += "Plano de Conta : " + ctl_planoconta_id.Text + "\n";

            }

            // For "CP", R is the rateio (split) table that carries centro_custo_id. For "CR", R is
            // centro_receita itself. In both cases btnAuditoria_Click joins R when this combo has
            // text.
            if (UteisForms.TipoContaReceberPagar == "CP")
            {
                if (ctl_centro_custo_id.Text != "")
                {
                    retornaSql += " AND R.centro_custo_id = " + ctl_centro_custo_id.SelectedValue.ToString();
                    Filtro += "Centro de Custo : " + ctl_centro_custo_id.Text + "\n";
                }
            }else if (UteisForms.TipoContaReceberPagar == "CR"){
                    if(ctl_centro_custo_id.Text != "")
                    {
                        retornaSql += " AND R.centro_receita_id = " + ctl_centro_custo_id.SelectedValue.ToString();
                        Filtro += "Centro de Receita : " + ctl_centro_custo_id.Text + "\n";
                    }
            }

            if(ctl_tipo_documento_id.Text != "")
            {
                retornaSql += " AND T.tipo_documento_id = " + ctl_tipo_documento_id.SelectedValue.ToString();
                Filtro += "Tipo de Documento : " + ctl_tipo_documento_id.Text + "\n";
            }

            if(ctl_forma_pagamento_id.Text != "")
            {
                retornaSql += " AND C.forma_pagamento_id  = " + ctl_forma_pagamento_id.SelectedValue.ToString();
                Filtro += "Forma de Pagamento : " + ctl_forma_pagamento_id.Text + "\n";
            }

            if (ctl_conta_bancaria_id.Text != "")
            {
                retornaSql += " AND C.conta_bancaria_id  = " + ctl_conta_bancaria_id.SelectedValue.ToString();
                Filtro += "Conta Bancária : " + ctl_conta_bancaria_id.Text + "\n";
            }

            if (ctl_local_pagamento_id.Text != "")
            {
                retornaSql += " AND C.local_pagamento_id  = " + ctl_local_pagamento_id.SelectedValue.ToString();
                Filtro += "Local de Pagamento : " + ctl_local_pagamento_id.Text + "\n";
            }

            if (ctl_empresa_id.Text != "")
            {
                retornaSql += " AND c.empresa_id = " + ctl_empresa_id.SelectedValue.ToString();
                Filtro += "Empresa : " + ctl_empresa_id.Text + "\n";
            }


            return retornaSql;
        }

        /// <summary>
        /// Clears the person filter. Emptying the text also fires ctl_pessoa_id_TextChanged, which
        /// clears the name label again.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            ctl_pessoa_id.Text = "";
            lblPessoa.Text = "";
        }

        /// <summary>
        /// The clear buttons for the data-bound filter combos set SelectedValue to -1. The seller's
        /// clear button (button4) uses SelectedIndex instead.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_centro_custo_id.SelectedValue = -1;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            ctl_planoconta_id.SelectedValue = -1;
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
        /// Checks both dates, builds the query in parts, adds the grouping chosen in
        /// "Parametrização" and opens the report. Any exception on the way, including bad IDs and
        /// SQL errors, ends in the catch below as a message box.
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
                  
                if(!UteisForms.IsDate(ctl_data_final.Text))
                {
                    MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                
                 string FiltroData = "";
                 string FiltroSituacao = "";
                 string FiltroOrder  = "";
                 string FiltroGroup  = "";
                 string Select ="";
                 // Filtro is reset here, before retornaFiltro runs later in this method, so lines
                 // from a previous run do not pile up.
                 Filtro = "";
                 Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

                //Parametro de escolha data.
                if(ctl_emissao.Checked)
                FiltroData = " AND C.data_emissao BETWEEN ";

                // The three date options share one group box, so only one is checked and exactly
                // one date column gets the BETWEEN.
                if(ctl_data_pagamento.Checked)
                FiltroData = " AND C.data_pagamento BETWEEN ";

                if(ctl_data_vencimento.Checked)
                FiltroData = " AND C.data_vencimento BETWEEN ";

               if( ctl_vencidos.Checked)
               {
                  FiltroSituacao = " AND C.data_pagamento IS  NULL AND C.data_vencimento < GETDATE() ";
                  Filtro += "Situação : Vencidas \n";
               }
               if(ctl_aberto.Checked)
               {
                  FiltroSituacao = " AND C.data_pagamento  IS  NULL ";
                  Filtro += "Situação : Abertas \n";
               }
               if(ctl_quitado.Checked)
               {
                  FiltroSituacao = " AND C.data_pagamento  IS NOT NULL ";
                  Filtro += "Situação : Quitadas \n";
               }
               if (ctl_todos.Checked)
               {
                   Filtro += "Situação : Todas \n";
               }

               string Filtrocentro = "";

               if (UteisForms.TipoContaReceberPagar == "CP")
               {
                   //centro de custo
                   if (ctl_centro_custo_id.Text != "" || ctl_quebra_centro_custo.Checked)
                   {
                       Filtrocentro = " INNER JOIN conta_pagar_receber_rateio R(NOLOCK) ON(R.conta_pagar_receber_id = c.conta_pagar_receber_id) ";
                       Filtrocentro += "  INNER JOIN centro_custo CU (NOLOCK) ON (CU.centro_custo_id = r.centro_custo_id)";
                   }

                   // These Select, Order and Group defaults group by centre. Only the centre
                   // grouping keeps them, because every other grouping below overwrites all three.
                   Select = " SELECT CU.COD_CONTA , CU.nome_centro_custo ,   ";
                   FiltroOrder =        " ORDER BY CU.nome_centro_custo  ";
                   FiltroGroup = "  GROUP BY CU.COD_CONTA, CU.nome_centro_custo  ";

               }
               else if(UteisForms.TipoContaReceberPagar == "CR")
               {
                   
                   if (ctl_centro_custo_id.Text != "" || ctl_quebra_centro_custo.Checked)
                   {
                       Filtrocentro = " INNER JOIN centro_receita R(NOLOCK) ON(R.centro_receita_id = c.centro_receita_id)  ";
                   }
                   // The nf_saida join is what makes alias S valid for the seller clause from
                   // retornaFiltro.
                   if (ctl_vendedor_id.Text != "")
                   {
                       Filtrocentro += " INNER JOIN nf_saida S(NOLOCK) ON(S.nf_saida_id = c.nf_saida_id)  ";
                   }

                   Select = " SELECT R.COD_CONTA, R.nome_centro_receita  ,   ";
                   FiltroOrder = "  ORDER BY R.nome_centro_receita  ";
                   FiltroGroup = "  GROUP BY R.COD_CONTA, R.nome_centro_receita  ";
               }

               // With "Quitado", the valor column also sums valor_pago, so the report's main
               // amount is what was paid. Otherwise it sums the nominal C.valor.
               string SelectValor = "";
               if(ctl_quitado.Checked)
               {
                 SelectValor = "  SUM(C.valor_pago) AS valor, SUM(C.valor_pago) as valor_pago , SUM(C.valor_desconto) as valor_desconto , SUM(C.valor_juros) as valor_juros       ";
               }else{
                 SelectValor = "  SUM(C.valor) AS valor, SUM(C.valor_pago) as valor_pago , SUM(C.valor_desconto) as valor_desconto , SUM(C.valor_juros) as valor_juros      ";
               }


               // Every query keeps only rows with SITUACAO 'A' and the current account type. The
               // fixed joins make the document type, person, plan, department, payment method,
               // bank account and payment place aliases available to any grouping. Entries lacking
               // any of these rows are left out.
               string SqlContaReceberPagar = SelectValor +
                                           "       FROM conta_pagar_receber C(NOLOCK)                                   " +
                                           "                                                                            " +
                                           "       INNER JOIN tipo_documento T(NOLOCK) ON(T.tipo_documento_id = C.tipo_documento_id)                                " +
                                           "       INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.pessoa_id)                            " +
                                               /* inner join Centro Custo ou Receita  */ Filtrocentro +
                                            "  INNER JOIN plano_conta PC (NOLOCK) ON (PC.plano_conta_id = C.plano_conta_id) " +
                                            "  INNER JOIN departamento D (NOLOCK) ON (D.departamento_id = C.departamento_id) " +
                                            "  INNER JOIN forma_pagamento F (NOLOCK) ON (F.forma_pagamento_id = c.forma_pagamento_id) " +
                                            "  INNER JOIN conta_bancaria B (NOLOCK) ON (B.conta_bancaria_id = c.conta_bancaria_id) " +
                                            "  INNER JOIN local_pagamento L  (NOLOCK)ON(l.local_pagamento_id = c.local_pagamento_id) " +

                                           "       WHERE C.SITUACAO = 'A' AND C.tipo =  '" + UteisForms.TipoContaReceberPagar + "' " ;

                string SqlFinal = "";

                // "Vencidos" skips the date range and empties Filtro. This removes the date and
                // situation lines written above, so only the lines from retornaFiltro reach the
                // report.
                if (!ctl_vencidos.Checked)
                {
                    // Both dates are formatted by FormataDataSql and quoted, for example " AND
                    // C.data_vencimento BETWEEN '<initial>' AND '<final>'".
                    SqlContaReceberPagar += FiltroData + " '" + FormataDataSql(ctl_data_inicial.Text) + "' AND '" + FormataDataSql(ctl_data_final.Text) + "'";
                }
                else
                {
                    Filtro = "";
                }

               
                #region Quebras

                System.Collections.ArrayList lstRetorno = null;
                string TipoRelatorio = "";

                // The grouping options are radio buttons in groupBox1, with Fornecedor checked by
                // default, so one branch sets the .rdlc name. The Departamento option is hidden in
                // the designer but still handled.
                if(ctl_quebra_fornecedor.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoFornecedor.rdlc";
                    
                    Select = " SELECT CAST(P.pessoa_id AS VARCHAR(10)), P.nome_pessoa ,  ";
                    FiltroOrder =        " ORDER BY P.nome_pessoa ";
                    FiltroGroup = "  GROUP BY P.pessoa_id , P.nome_pessoa ";

                    // RelPadrao.TipoCustoReceita is set on the class itself, not on an instance.
                    // It is filled only for the centre grouping and blanked by every other
                    // grouping, so no value from an earlier run is left behind.
                    RelPadrao.TipoCustoReceita = "";
                }
                // The centre grouping sets no Select, Order or Group, so it uses the centre
                // defaults chosen above. Its Checked state also forced the centre join in.
                if (ctl_quebra_centro_custo.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoCentroCusto.rdlc";

                    if (UteisForms.TipoContaReceberPagar == "CP")
                    {
                        RelPadrao.TipoCustoReceita = "Centro de Custo";
                    }

                    if (UteisForms.TipoContaReceberPagar == "CR")
                    {
                        RelPadrao.TipoCustoReceita = "Centro de Receita";
                    }
                    
                }
                if(ctl_quebra_plano_contas.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoPlanoContas.rdlc";

                    Select = " SELECT PC.cod_conta, PC.descricao_conta ,   ";
                    FiltroOrder = " ORDER BY PC.cod_conta  ";
                    FiltroGroup = "  GROUP BY PC.cod_conta, PC.descricao_conta  ";

                    RelPadrao.TipoCustoReceita = "";
                } 
                if(ctl_quebra_departamento.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoDepartamento.rdlc";

                    Select = " SELECT CAST(D.departamento_id AS VARCHAR(10)), D.nome_departamento ,   ";
                    FiltroOrder = " ORDER BY D.nome_departamento  ";
                    FiltroGroup = "  GROUP BY D.departamento_id, D.nome_departamento  ";

                    RelPadrao.TipoCustoReceita = "";
                }
                if(ctl_quebra_tipo_doc.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoTipoDoc.rdlc";

                    Select = " SELECT CAST(T.tipo_documento_id AS VARCHAR(10)), T.nome_tipo_documento,   ";
                    FiltroOrder = " ORDER BY T.nome_tipo_documento ";
                    FiltroGroup = "  GROUP BY T.tipo_documento_id, T.nome_tipo_documento  ";

                    RelPadrao.TipoCustoReceita = "";
                }
                if(ctl_quebra_forma_pagamento.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoFormaPagamento.rdlc";

                    Select = " SELECT CAST(F.forma_pagamento_id AS VARCHAR(10)),  F.nome_forma_pagamento ,   ";
                    FiltroOrder = " ORDER BY F.nome_forma_pagamento  ";
                    FiltroGroup = "  GROUP BY F.forma_pagamento_id, F.nome_forma_pagamento  ";

                    RelPadrao.TipoCustoReceita = "";
                }
                if(ctl_quebra_conta_bancaria.Checked)
                {
                   TipoRelatorio = "rptContaPagarSiteticoContaBancaria.rdlc";

                    Select = " SELECT CAST(B.conta_bancaria_id AS VARCHAR(10)), B.numero_conta ,   ";
                    FiltroOrder = " ORDER BY B.numero_conta  ";
                    FiltroGroup = "  GROUP BY B.conta_bancaria_id, B.numero_conta  ";

                    RelPadrao.TipoCustoReceita = "";
                }
                if(ctl_quebra_local_pagamento.Checked)
                {
                    TipoRelatorio = "rptContaPagarSiteticoLocalPagamento.rdlc";

                    Select = " SELECT CAST(L.local_pagamento_id AS VARCHAR(10)), L.nome_local_pagamento ,   ";
                    FiltroOrder = " ORDER BY L.nome_local_pagamento  ";
                    FiltroGroup = "  GROUP BY L.local_pagamento_id, L.nome_local_pagamento ";

                    RelPadrao.TipoCustoReceita = "";
                }
                #endregion
                // The order matters: Select ends with a comma, so the SUM list from SelectValor
                // follows it. Then come FROM, joins, WHERE, the date range, the retornaFiltro
                // clauses, the situation clause, GROUP BY and ORDER BY.
                SqlFinal = Select + SqlContaReceberPagar;
                SqlFinal += retornaFiltro() + FiltroSituacao  + FiltroGroup + FiltroOrder;

                // CarregaDados returns null after showing its own message when loading fails. The
                // Count below then throws, and the catch shows a second message.
                lstRetorno = CarregaDados(SqlFinal);

                // An empty result opens no report and shows no message.
                if (lstRetorno.Count >0)
                {
                    // The rows are bound to the "DtsContaPagarReceber" dataset of the chosen
                    // .rdlc, together with the company data and the Filtro text.
                    RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa , lstRetorno, TipoRelatorio, "DtsContaPagarReceber", Filtro,"");
                    rel.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Parses with the current culture and writes the ISO "yyyy-MM-ddTHH:mm:ss" form, which SQL
        /// Server reads the same under any language setting. Text that cannot be parsed throws, but
        /// callers check UteisForms.IsDate first.
        /// </summary>
        private static string FormataDataSql(string data)
        {
            return DateTime.Parse(data).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs the finished SQL through ContaPagarReceberDAO.ContaPagarSintetico and copies each
        /// RelContasPagarReceberSintetico row into an ArrayList for RelPadrao. The using block
        /// disposes the connection even if the query throws.
        /// </summary>
        private System.Collections.ArrayList CarregaDados(string Sql)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection conexao = c.Open())
                {
                    ContaPagarReceberDAO contapagarDao = new ContaPagarReceberDAO(conexao);
                    System.Collections.ArrayList lstRetorno = new System.Collections.ArrayList();

                    foreach (RelContasPagarReceberSintetico _RelContasPagarReceberSintetico in contapagarDao.ContaPagarSintetico(Sql))
                    {
                        lstRetorno.Add(_RelContasPagarReceberSintetico);
                    }
                    c.Close();
                    return lstRetorno;
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message);
                return null;
            }
        }

        /// <summary>
        /// Opens the cost-centre search as an MDI child of the form returned for "RETAGUARDA". It
        /// passes this form's name, "gbFiltro" and "ctl_planoconta_id" as the search form's
        /// parameters.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            FrmPesquisaCentroCusto FrmPesquisaPadrao = new FrmPesquisaCentroCusto("FrmContaPagarSintetico", "detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            FrmPesquisaPadrao.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaCentroCusto", FrmPesquisaPadrao);
        }

        /// <summary>
        /// Opens the plan-of-accounts search the same way, with the same form, group box and
        /// control names.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            FrmPesquisaPlanoContas FrmPesquisaPadrao = new FrmPesquisaPlanoContas("FrmContaPagarSintetico","detalhe", "", "", "", "", "gbFiltro", "ctl_planoconta_id");
            FrmPesquisaPadrao.MdiParent = MenuSistema.RetornaFormularioPai("RETAGUARDA");
            MenuSistema.AbreFormParametrizado("FORMSPADRAO.FrmPesquisaPlanoContas", FrmPesquisaPadrao);
        }

        /// <summary>
        /// Runs a database lookup on every text change, so each typed digit queries the name. Empty
        /// text only clears the label.
        /// </summary>
        private void ctl_pessoa_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_pessoa_id.Text != "")
            {
                BuscaPessoa(ctl_pessoa_id.Text );
            }
            else
            {
                lblPessoa.Text = "";
            }
        }

        /// <summary>
        /// Looks up the person by id and the type column ("tipo_cliente" for "CR", otherwise
        /// "tipo_fornecedor") and shows the name, or clears it when nothing is found. Text that is
        /// not numeric throws in Convert.ToInt32 and is shown by the catch.
        /// </summary>
        void BuscaPessoa(string IdPessoa)
        {
            string coluna = "";
            try
            {
                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    PessoaDAO pessoaDao = new PessoaDAO(conexao);
                    Pessoa pessoa = null;

                    if (UteisForms.TipoContaReceberPagar == "CR")
                    {
                        coluna = "tipo_cliente";
                    }
                    else
                    {
                        coluna = "tipo_fornecedor";
                    }
                    pessoa = pessoaDao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), coluna);

                    if (pessoa != null)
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
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// F2 in the person code box opens the person search.
        /// </summary>
        private void ctl_pessoa_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
        }

        /// <summary>
        /// Builds the search grid for people: a Hashtable maps captions to columns, and there are
        /// three column formats. The list is limited to suppliers for "CP" and to clients
        /// otherwise. After the modal dialog closes, the chosen code is written back, which fires
        /// TextChanged and fills lblPessoa through BuscaPessoa.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            Hashtable filtro = new Hashtable();
            filtro.Add("Código", "pessoa_id");
            filtro.Add("Nome", "nome_pessoa");
            filtro.Add("Razão Social", "razao_social");
            FormataColunaDataGrid F = null;
            List<FormataColunaDataGrid> FormataColunas = new List<FormataColunaDataGrid>();
            F = new FormataColunaDataGrid();
            F.NomeColuna = "Código";
            F.TamanhoColuna = "90";
            F.FormatoColuna = "";
            F.InvisivelColuna = "";
            F.TravarColuna = "";
            F.AlinharColuna = "X";
            FormataColunas.Add(F);

            F = new FormataColunaDataGrid();
            F.NomeColuna = "Nome";
            F.TamanhoColuna = "130";
            F.FormatoColuna = "";
            F.InvisivelColuna = "";
            F.TravarColuna = "";
            F.AlinharColuna = "";
            FormataColunas.Add(F);

            F = new FormataColunaDataGrid();
            F.NomeColuna = "Razão Social";
            F.TamanhoColuna = "400";
            F.FormatoColuna = "";
            F.InvisivelColuna = "";
            F.TravarColuna = "";
            F.AlinharColuna = "";
            FormataColunas.Add(F);

            string Sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) ";
            
            if(UteisForms.TipoContaReceberPagar == "CP")
                Sql += " WHERE tipo_fornecedor = 'S' ";
            else
                Sql += " WHERE tipo_cliente = 'S' ";
            
            FrmPesquisaPadrao frmPesquisa =
                new FrmPesquisaPadrao("FrmContaPagarSintetico", "detalhe", filtro, ctl_pessoa_id.Text, "Nome",
                "pessoa", FormataColunas, Sql, "Nome", "nome_pessoa", 0, "R", "", true);

            frmPesquisa.ShowDialog();
            ctl_pessoa_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_pessoa_id.Focus();
        }

        /// <summary>
        /// Enter moves focus to the next control, Shift+Enter to the previous one, and Escape
        /// closes the form.
        /// </summary>
        private void FrmContaPagarSintetico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void ctl_quitado_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.Enabled = true;
        }

        private void ctl_aberto_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.Enabled = false;
        }

        private void ctl_vencidos_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.Enabled = false;
        }

        private void ctl_todos_Click(object sender, EventArgs e)
        {
            ctl_forma_pagamento_id.Enabled = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            ctl_empresa_id.SelectedValue = -1;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            ctl_vendedor_id.SelectedIndex = -1;
        }

        /// <summary>
        /// groupBox2 comes from the base form. It is hidden when the "Vencidos" check state
        /// changes, the option whose query skips the date range, and shown when any other situation
        /// option changes.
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
