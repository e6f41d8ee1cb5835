/*
 * Builds and shows a summarized report of cheque records, with amounts summed and grouped by
 * supplier, chart of accounts, department or cost centre. On load the form sets both dates to the
 * server date and fills the filter combos. The report button validates the period and chooses the
 * date column, situation clause and grouping. It then appends the SQL fragments from
 * retornaFiltro, runs the query through CarregaDados and ContaPagarReceberDAO, and opens RelPadrao
 * when rows come back. The field Filtro collects a readable description of the chosen filters for
 * the report header. The supplier box looks up the supplier name on every text change, and F2
 * opens a search dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using System.Data.SqlClient;
using DAO;
using POJOS;
using POJOS.Enumeradores;
using UTEIS;
using MaskedNumber;
using RELATORIOS;
using DB;

namespace FINANCEIRO
{
    /// <summary>
    /// Report filter form that inherits the period controls (ctl_data_inicial, ctl_data_final),
    /// btnAuditoria, panel1 and groupBox2 from FrmFiltroRelatorioPeriodo.
    /// </summary>
    public class FrmChequesEmitidosSintetico : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        private IContainer components;
        private GroupBox gbData;
        private RadioButton ctl_data_pagamento;
        private RadioButton ctl_data_vencimento;
        private RadioButton ctl_emissao;
        private GroupBox groupBox1;
        private GroupBox gbSituacao;
        private RadioButton ctl_vencidos;
        private RadioButton ctl_todos;
        private RadioButton ctl_quitado;
        private RadioButton ctl_aberto;
        private GroupBox gbFiltro;
        private Button button9;
        private RadioButton ctl_quebra_centro_custo;
        private RadioButton ctl_quebra_departamento;
        private RadioButton ctl_quebra_plano_contas;
        private RadioButton ctl_quebra_fornecedor;
        private Label label2;
        private Label label1;
        private Label lblFornecedor;
        private Button button3;
        private ComboBox ctl_planoconta_id;
        private ComboBox ctl_centro_custo_id;
        private Button button1;
        private Label lblPessoa;
        private PictureBox pictureBox2;
        private TextBox ctl_fornecedor_id;
        private Button button7;
        private ComboBox ctl_conta_bancaria_id;
        private Label label6;
        /// <summary>
        /// Readable filter summary handed to RelPadrao. btnAuditoria_Click resets it and
        /// retornaFiltro appends to it, so retornaFiltro must run after the reset or old text would
        /// carry over.
        /// </summary>
        String Filtro = "";
        public FrmChequesEmitidosSintetico()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clears the placeholder supplier name and sets both dates from UteisForms.DataServidor()
        /// rather than the local clock.
        /// </summary>
        private void FrmChequesEmitidosSintetico_Load(object sender, EventArgs e)
        {
            lblPessoa.Text = "";
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            

            carregaCombo();
        }
        /// <summary>
        /// Each combo is bound by UteisForms.carregaCombo with an id value member and a text
        /// display member. Bank accounts are limited to the current company and only active
        /// chart-of-accounts entries are loaded. SelectedIndex -1 leaves every combo empty, so no
        /// filter applies until the user picks one.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                this.ctl_conta_bancaria_id = UteisForms.carregaCombo("SELECT conta_bancaria_id, numero_conta  FROM conta_bancaria (NOLOCK) where empresa_id=" + UteisEmpresa.IdEmpresa.ToString(), this.ctl_conta_bancaria_id, "conta_bancaria_id", "numero_conta");
                this.ctl_conta_bancaria_id.SelectedIndex = -1;

                this.ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N'  ORDER BY descricao_conta ", this.ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                this.ctl_planoconta_id.SelectedIndex = -1;
                this.ctl_centro_custo_id = UteisForms.carregaCombo(" SELECT centro_custo_id , nome_centro_custo  FROM centro_custo (NOLOCK) ", this.ctl_centro_custo_id, "centro_custo_id", "nome_centro_custo");
                this.ctl_centro_custo_id.SelectedIndex = -1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns SQL fragments that each start with " AND ", so they can follow the fixed WHERE
        /// clause. As a side effect it appends one line per active filter to this.Filtro. The local
        /// Filtro hides the field: the local holds SQL and this.Filtro holds display text.
        /// </summary>
        private String retornaFiltro()
        {

            String Filtro = "";

            // The bank account filter is tested by selection. Chart of accounts and cost centre
            // are tested by combo text instead.
            if (ctl_conta_bancaria_id.SelectedIndex != -1)
            {
                Filtro += " AND C.conta_bancaria_id = " + Convert.ToInt32(this.ctl_conta_bancaria_id.SelectedValue).ToString(CultureInfo.InvariantCulture);
                this.Filtro += "Conta Corrente :" + this.ctl_conta_bancaria_id.Text + "  \n";
            }

            if (ctl_fornecedor_id.Text != "")
            {
                int idFornecedor;
                // If the text is not a number, TryParse fails and idFornecedor stays 0, so the
                // clause becomes "P.pessoa_id = 0".
                int.TryParse(this.ctl_fornecedor_id.Text.Trim(), out idFornecedor);
                Filtro += " AND P.pessoa_id  = " + idFornecedor.ToString();
                this.Filtro += "Fornecedor : " + this.ctl_fornecedor_id.Text + "\n";
            }
            if (ctl_planoconta_id.Text != "")
            {
                Filtro += " AND C.plano_conta_id  = " + Convert.ToInt32(this.ctl_planoconta_id.SelectedValue).ToString(CultureInfo.InvariantCulture);
                this.Filtro += "Plano de Conta : " + ctl_planoconta_id.Text + "\n";
            }
            if (ctl_centro_custo_id.Text != "")
            {
                Filtro += " AND CU.centro_custo_id  = " + Convert.ToInt32(this.ctl_centro_custo_id.SelectedValue).ToString(CultureInfo.InvariantCulture);
                this.Filtro += "Centro de Custo : " + ctl_centro_custo_id.Text + "\n";
            }
    

            return Filtro; 
        }

        /// <summary>
        /// Builds the whole aggregate query from the form state and shows the report. Any failed
        /// date check shows a message and stops before touching the database.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            // UteisForms.IsDate checks the text first, and DateTime.TryParse below yields the
            // actual values used in the SQL.
            if (!UteisForms.IsDate(this.ctl_data_inicial.Text))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!UteisForms.IsDate(this.ctl_data_final.Text))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DateTime dataInicial, dataFinal;
            if (!DateTime.TryParse(this.ctl_data_inicial.Text, out dataInicial))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!DateTime.TryParse(this.ctl_data_final.Text, out dataFinal))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.Filtro = "";
            // Starts the summary with the period, and the situation and filter lines are appended
            // after it.
            this.Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            


            string filtroData = "", filtroSituacao = "", Ordem = "", Agrupar = "", Cabecalho = "";

            // The three date radios share gbData, so only one is checked; Vencimento is checked by
            // default. Ordem set here is replaced later by every grouping branch.
            if (ctl_emissao.Checked)
            {
                filtroData = " AND C.data_emissao BETWEEN ";
                Ordem = " ORDER BY C.data_emissao ";
            }

            if (ctl_data_pagamento.Checked)
            {
                filtroData = " AND C.data_pagamento BETWEEN ";
                Ordem = " ORDER BY C.data_pagamento ";
            }

            if (ctl_data_vencimento.Checked)
            {
                filtroData = " AND C.data_vencimento BETWEEN ";
                Ordem = " ORDER BY C.data_vencimento ";
            }


            if (ctl_vencidos.Checked)
            {
                filtroSituacao = " AND C.data_pagamento IS  NULL AND C.data_vencimento < GETDATE() ";
                this.Filtro += "Situação : Vencidas \n";
            }

            if (ctl_aberto.Checked)
            {
                filtroSituacao = " AND C.data_pagamento  IS  NULL ";
                this.Filtro += "Situação : Abertas \n";
            }
            if (ctl_quitado.Checked)
            {
                filtroSituacao = " AND C.data_pagamento  IS NOT NULL ";
                this.Filtro += "Situação : Quitadas \n";
            }
            if (ctl_todos.Checked)
            {
                this.Filtro += "Situação : Todas \n";
            }



      

            // Tail of the SELECT: the two summed amounts plus the FROM, the joins and the fixed
            // WHERE. That WHERE keeps only rows with SITUACAO 'A', tipo 'CHE' and the current
            // company. The grouping column comes in front of it from Columns2.
            string Columns = " SUM(c.valor)  AS valor  , SUM(C.valor_pago) AS valor_pago    FROM conta_pagar_receber C(NOLOCK)    INNER JOIN pessoa P (NOLOCK)ON(P.pessoa_id = C.emitente_id)    INNER JOIN conta_pagar_receber_rateio R(NOLOCK) ON(R.conta_pagar_receber_id = C.conta_pagar_receber_id)    INNER JOIN centro_custo CU(NOLOCK) ON(CU.centro_custo_id = R.centro_custo_id)   INNER JOIN plano_conta PC(NOLOCK) ON(PC.plano_conta_id = C.plano_conta_id)  WHERE C.SITUACAO = 'A' AND C.tipo = 'CHE' AND c.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();


            string Columns2 = "";
            // Dates use the invariant "yyyy-MM-ddTHH:mm:ss" format so SQL Server reads them the
            // same whatever the culture. With Vencidos no period is applied and the summary text
            // is emptied, so only the filter lines added later remain.
            if (!ctl_vencidos.Checked) { Columns += filtroData + " '" + dataInicial.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' AND '" + dataFinal.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'"; } else { this.Filtro = ""; }
            

            ArrayList data = null;
            String relatorio = "";

            // The grouping radios share groupBox1, with Fornecedor checked by default. Each branch
            // sets the .rdlc file, the leading SELECT column and matching GROUP BY and ORDER BY on
            // that same column, so the non-aggregated column is always grouped.
            if (this.ctl_quebra_fornecedor.Checked)
            {
                relatorio = "rptChequesRecebidosSiteticoEmitente.rdlc";
                Columns2 = " SELECT P.nome_pessoa ,  ";
                Ordem = " ORDER BY P.nome_pessoa ";
                Agrupar = " GROUP BY P.nome_pessoa ";

            }

            if (this.ctl_quebra_plano_contas.Checked)
            {

                relatorio = "rptChequesRecebidosSiteticoPlanoContas.rdlc";
                Columns2 = " SELECT PC.descricao_conta ,  ";
                Ordem = " ORDER BY PC.descricao_conta ";
                Agrupar = " GROUP BY PC.descricao_conta ";

            }
            if (this.ctl_quebra_departamento.Checked)
            {
                relatorio = "rptChequesRecebidosSiteticoDepartamento.rdlc";
                Columns2 = " SELECT D.nome_departamento ,  ";
                Ordem = " ORDER BY D.nome_departamento ";
                Agrupar = " GROUP BY D.nome_departamento ";

            }
            if (this.ctl_quebra_centro_custo.Checked)
            {
                relatorio = "rptChequesEmitidosSiteticoCentroCusto.rdlc";
                Columns2 = " SELECT CU.nome_centro_custo ,  ";
                Ordem = " ORDER BY CU.nome_centro_custo ";
                Agrupar = " GROUP BY CU.nome_centro_custo ";


            }
 

            // Final order is SELECT column, sums, FROM/WHERE with the period, retornaFiltro
            // clauses, situation, GROUP BY, then ORDER BY. All AND clauses must come before GROUP
            // BY for the SQL to be valid.
            Columns2 += Columns;
            Columns2 = Columns2 + retornaFiltro() + filtroSituacao + Agrupar + Ordem;
            
                
            data = this.CarregaDados(Columns2);
            
            // CarregaDados returns null after an error it has already reported. An empty result
            // simply shows nothing, with no message.
            if (data != null && data.Count > 0)
            {
                // The data list is bound to the report dataset "DtsContaPagarReceber", and Filtro
                // is passed as the header text.
                RelPadrao rel = new RelPadrao(UteisEmpresa.DadosEmpresa, data, relatorio, "DtsContaPagarReceber", Filtro, "");
                rel.ShowDialog();
            }
        }
        /// <summary>
        /// Runs the SQL through ContaPagarReceberDAO.ChequesEmitidosSintetico on a fresh connection
        /// and copies each RelContasPagarReceberSintetico row into an ArrayList for the report. Any
        /// exception is shown and turned into null.
        /// </summary>
        private ArrayList CarregaDados(String Sql)
        {

            try
            {

                ConexaoSql c = new ConexaoSql();
                using (SqlConnection conexao = c.Open())
                {
                    ContaPagarReceberDAO dao = new ContaPagarReceberDAO(conexao);
                    ArrayList data = new ArrayList();
                    foreach (RelContasPagarReceberSintetico c1 in dao.ChequesEmitidosSintetico(Sql))
                    {
                        data.Add(c1);
                    }

                    // Closes through the ConexaoSql wrapper. The using block then disposes the
                    // SqlConnection as well.
                    c.Close();
                    return data;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }


        }

        /// <summary>
        /// Clearing the supplier box also triggers ctl_fornecedor_id_TextChanged, which blanks the
        /// name label too.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            ctl_fornecedor_id.Text = "";
            lblPessoa.Text = "";
        }

        /// <summary>
        /// Wired to the supplier box's KeyDown; F2 opens the supplier search.
        /// </summary>
        private void ctl_pessoa_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
        }
        /// <summary>
        /// ht maps each grid header to its SQL column and colunas sets each column's width and
        /// alignment. The query lists only people with tipo_fornecedor = 'S'. After the modal
        /// dialog closes, the code read from the shared POJOS.ConfiguracaoSistema.CodigoSelecionado
        /// is written to the box, which fires TextChanged and loads the name.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            Hashtable ht = new Hashtable();

            ht.Add("Código", "pessoa_id");
            ht.Add("Nome", "nome_pessoa");
            ht.Add("Razão Social", "razao_social");

            FormataColunaDataGrid col = null;
            List<FormataColunaDataGrid> colunas = new List<FormataColunaDataGrid>();
            col = new FormataColunaDataGrid();
            col.NomeColuna = "Código";
            col.TamanhoColuna = "90";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "X";
            colunas.Add(col);

            col = new FormataColunaDataGrid();
            col.NomeColuna = "Nome";
            col.TamanhoColuna = "130";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunas.Add(col);

            col = new FormataColunaDataGrid();
            col.NomeColuna = "Razão Social";
            col.TamanhoColuna = "400";
            col.FormatoColuna = "";
            col.InvisivelColuna = "";
            col.TravarColuna = "";
            col.AlinharColuna = "";
            colunas.Add(col);

            String Sql = " SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK)   WHERE tipo_fornecedor = 'S' ";

            FORMSPADRAO.FrmPesquisaPadrao frm = new FORMSPADRAO.FrmPesquisaPadrao("FrmChequesEmitidosSintetico", "detalhe", ht, this.ctl_fornecedor_id.Text, "Nome", "pessoa", colunas, Sql, "Nome", "nome_pessoa", 0, "R", "", true);
            frm.ShowDialog();
            ctl_fornecedor_id.Text = POJOS.ConfiguracaoSistema.CodigoSelecionado;
            ctl_fornecedor_id.Focus();

        }

        /// <summary>
        /// Runs on every keystroke, so each change to a non-empty value queries the database.
        /// </summary>
        private void ctl_fornecedor_id_TextChanged(object sender, EventArgs e)
        {

            if (this.ctl_fornecedor_id.Text != "")
            {
                BuscaPessoa(ctl_fornecedor_id.Text);
            }
            else
            {
                lblPessoa.Text = "";
            }
        }
        /// <summary>
        /// Looks up the person as a supplier and shows the name, or blanks the label when none is
        /// found. Non-numeric text makes Convert.ToInt32 throw, and the catch shows that message.
        /// </summary>
        private void BuscaPessoa(String IdPessoa)
        {
            try
            {
                ConexaoSql c = new ConexaoSql();
                using (SqlConnection conexao = c.Open())
                {
                    PessoaDAO dao = new PessoaDAO(conexao);
                    Pessoa p = null;
                    p = dao.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_fornecedor");

                    if (p != null)
                    {
                        lblPessoa.Text = p.nome_pessoa;

                    }
                    else
                    {

                        this.lblPessoa.Text = "";

                    }

                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Enter moves focus to the next control, or to the previous one when Shift is held. Escape
        /// closes the form.
        /// </summary>
        private void FrmChequesEmitidosSintetico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Clears the cost centre selection so retornaFiltro adds no cost centre clause.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ctl_centro_custo_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clears the chart-of-accounts selection so retornaFiltro skips that filter.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.ctl_planoconta_id.SelectedIndex = -1;
        }

        /// <summary>
        /// Clears the bank account; SelectedIndex -1 is exactly the condition retornaFiltro checks.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            ctl_conta_bancaria_id.SelectedIndex = -1;
        }

        #region Código gerado pelo Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmChequesEmitidosSintetico));
            this.gbData = new System.Windows.Forms.GroupBox();
            this.ctl_data_pagamento = new System.Windows.Forms.RadioButton();
            this.ctl_data_vencimento = new System.Windows.Forms.RadioButton();
            this.ctl_emissao = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ctl_quebra_centro_custo = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_departamento = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_plano_contas = new System.Windows.Forms.RadioButton();
            this.ctl_quebra_fornecedor = new System.Windows.Forms.RadioButton();
            this.gbSituacao = new System.Windows.Forms.GroupBox();
            this.ctl_vencidos = new System.Windows.Forms.RadioButton();
            this.ctl_todos = new System.Windows.Forms.RadioButton();
            this.ctl_quitado = new System.Windows.Forms.RadioButton();
            this.ctl_aberto = new System.Windows.Forms.RadioButton();
            this.gbFiltro = new System.Windows.Forms.GroupBox();
            this.button7 = new System.Windows.Forms.Button();
            this.ctl_conta_bancaria_id = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPessoa = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ctl_fornecedor_id = new System.Windows.Forms.TextBox();
            this.ctl_planoconta_id = new System.Windows.Forms.ComboBox();
            this.ctl_centro_custo_id = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFornecedor = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbData.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbSituacao.SuspendLayout();
            this.gbFiltro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(3, 331);
            this.panel1.Size = new System.Drawing.Size(486, 53);
            // 
            // btnAuditoria
            // 
            this.btnAuditoria.Click += new System.EventHandler(this.btnAuditoria_Click);
            // 
            // btnSair
            // 
            this.btnSair.Location = new System.Drawing.Point(358, 9);
            // 
            // gbData
            // 
            this.gbData.Controls.Add(this.ctl_data_pagamento);
            this.gbData.Controls.Add(this.ctl_data_vencimento);
            this.gbData.Controls.Add(this.ctl_emissao);
            this.gbData.Location = new System.Drawing.Point(222, 4);
            this.gbData.Name = "gbData";
            this.gbData.Size = new System.Drawing.Size(257, 48);
            this.gbData.TabIndex = 18;
            this.gbData.TabStop = false;
            this.gbData.Text = "Filtro Data";
            // 
            // ctl_data_pagamento
            // 
            this.ctl_data_pagamento.AutoSize = true;
            this.ctl_data_pagamento.Location = new System.Drawing.Point(176, 26);
            this.ctl_data_pagamento.Name = "ctl_data_pagamento";
            this.ctl_data_pagamento.Size = new System.Drawing.Size(79, 17);
            this.ctl_data_pagamento.TabIndex = 2;
            this.ctl_data_pagamento.Text = "Pagamento";
            this.ctl_data_pagamento.UseVisualStyleBackColor = true;
            // 
            // ctl_data_vencimento
            // 
            this.ctl_data_vencimento.AutoSize = true;
            this.ctl_data_vencimento.Checked = true;
            this.ctl_data_vencimento.Location = new System.Drawing.Point(89, 26);
            this.ctl_data_vencimento.Name = "ctl_data_vencimento";
            this.ctl_data_vencimento.Size = new System.Drawing.Size(81, 17);
            this.ctl_data_vencimento.TabIndex = 1;
            this.ctl_data_vencimento.TabStop = true;
            this.ctl_data_vencimento.Text = "Vencimento";
            this.ctl_data_vencimento.UseVisualStyleBackColor = true;
            // 
            // ctl_emissao
            // 
            this.ctl_emissao.AutoSize = true;
            this.ctl_emissao.Location = new System.Drawing.Point(19, 26);
            this.ctl_emissao.Name = "ctl_emissao";
            this.ctl_emissao.Size = new System.Drawing.Size(64, 17);
            this.ctl_emissao.TabIndex = 0;
            this.ctl_emissao.Text = "Emissão";
            this.ctl_emissao.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctl_quebra_centro_custo);
            this.groupBox1.Controls.Add(this.ctl_quebra_departamento);
            this.groupBox1.Controls.Add(this.ctl_quebra_plano_contas);
            this.groupBox1.Controls.Add(this.ctl_quebra_fornecedor);
            this.groupBox1.Location = new System.Drawing.Point(3, 262);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(486, 58);
            this.groupBox1.TabIndex = 160;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parametrização";
            // 
            // ctl_quebra_centro_custo
            // 
            this.ctl_quebra_centro_custo.AutoSize = true;
            this.ctl_quebra_centro_custo.Location = new System.Drawing.Point(312, 33);
            this.ctl_quebra_centro_custo.Name = "ctl_quebra_centro_custo";
            this.ctl_quebra_centro_custo.Size = new System.Drawing.Size(101, 17);
            this.ctl_quebra_centro_custo.TabIndex = 171;
            this.ctl_quebra_centro_custo.Text = "Centro de Custo";
            this.ctl_quebra_centro_custo.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_departamento
            // 
            this.ctl_quebra_departamento.AutoSize = true;
            this.ctl_quebra_departamento.Location = new System.Drawing.Point(214, 33);
            this.ctl_quebra_departamento.Name = "ctl_quebra_departamento";
            this.ctl_quebra_departamento.Size = new System.Drawing.Size(92, 17);
            this.ctl_quebra_departamento.TabIndex = 170;
            this.ctl_quebra_departamento.Text = "Departamento";
            this.ctl_quebra_departamento.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_plano_contas
            // 
            this.ctl_quebra_plano_contas.AutoSize = true;
            this.ctl_quebra_plano_contas.Location = new System.Drawing.Point(98, 33);
            this.ctl_quebra_plano_contas.Name = "ctl_quebra_plano_contas";
            this.ctl_quebra_plano_contas.Size = new System.Drawing.Size(103, 17);
            this.ctl_quebra_plano_contas.TabIndex = 169;
            this.ctl_quebra_plano_contas.Text = "Plano de Contas";
            this.ctl_quebra_plano_contas.UseVisualStyleBackColor = true;
            // 
            // ctl_quebra_fornecedor
            // 
            this.ctl_quebra_fornecedor.AutoSize = true;
            this.ctl_quebra_fornecedor.Checked = true;
            this.ctl_quebra_fornecedor.Location = new System.Drawing.Point(16, 33);
            this.ctl_quebra_fornecedor.Name = "ctl_quebra_fornecedor";
            this.ctl_quebra_fornecedor.Size = new System.Drawing.Size(79, 17);
            this.ctl_quebra_fornecedor.TabIndex = 168;
            this.ctl_quebra_fornecedor.TabStop = true;
            this.ctl_quebra_fornecedor.Text = "Fornecedor";
            this.ctl_quebra_fornecedor.UseVisualStyleBackColor = true;
            // 
            // gbSituacao
            // 
            this.gbSituacao.Controls.Add(this.ctl_vencidos);
            this.gbSituacao.Controls.Add(this.ctl_todos);
            this.gbSituacao.Controls.Add(this.ctl_quitado);
            this.gbSituacao.Controls.Add(this.ctl_aberto);
            this.gbSituacao.Location = new System.Drawing.Point(3, 204);
            this.gbSituacao.Name = "gbSituacao";
            this.gbSituacao.Size = new System.Drawing.Size(486, 52);
            this.gbSituacao.TabIndex = 159;
            this.gbSituacao.TabStop = false;
            this.gbSituacao.Text = "Situação";
            // 
            // ctl_vencidos
            // 
            this.ctl_vencidos.AutoSize = true;
            this.ctl_vencidos.Location = new System.Drawing.Point(139, 26);
            this.ctl_vencidos.Name = "ctl_vencidos";
            this.ctl_vencidos.Size = new System.Drawing.Size(69, 17);
            this.ctl_vencidos.TabIndex = 3;
            this.ctl_vencidos.Text = "Vencidos";
            this.ctl_vencidos.UseVisualStyleBackColor = true;
            // 
            // ctl_todos
            // 
            this.ctl_todos.AutoSize = true;
            this.ctl_todos.Location = new System.Drawing.Point(214, 26);
            this.ctl_todos.Name = "ctl_todos";
            this.ctl_todos.Size = new System.Drawing.Size(55, 17);
            this.ctl_todos.TabIndex = 2;
            this.ctl_todos.Text = "Todos";
            this.ctl_todos.UseVisualStyleBackColor = true;
            // 
            // ctl_quitado
            // 
            this.ctl_quitado.AutoSize = true;
            this.ctl_quitado.Location = new System.Drawing.Point(80, 26);
            this.ctl_quitado.Name = "ctl_quitado";
            this.ctl_quitado.Size = new System.Drawing.Size(62, 17);
            this.ctl_quitado.TabIndex = 1;
            this.ctl_quitado.Text = "Quitado";
            this.ctl_quitado.UseVisualStyleBackColor = true;
            // 
            // ctl_aberto
            // 
            this.ctl_aberto.AutoSize = true;
            this.ctl_aberto.Checked = true;
            this.ctl_aberto.Location = new System.Drawing.Point(19, 26);
            this.ctl_aberto.Name = "ctl_aberto";
            this.ctl_aberto.Size = new System.Drawing.Size(56, 17);
            this.ctl_aberto.TabIndex = 0;
            this.ctl_aberto.TabStop = true;
            this.ctl_aberto.Text = "Aberto";
            this.ctl_aberto.UseVisualStyleBackColor = true;
            // 
            // gbFiltro
            // 
            this.gbFiltro.Controls.Add(this.button7);
            this.gbFiltro.Controls.Add(this.ctl_conta_bancaria_id);
            this.gbFiltro.Controls.Add(this.label6);
            this.gbFiltro.Controls.Add(this.lblPessoa);
            this.gbFiltro.Controls.Add(this.pictureBox2);
            this.gbFiltro.Controls.Add(this.ctl_fornecedor_id);
            this.gbFiltro.Controls.Add(this.ctl_planoconta_id);
            this.gbFiltro.Controls.Add(this.ctl_centro_custo_id);
            this.gbFiltro.Controls.Add(this.button1);
            this.gbFiltro.Controls.Add(this.button3);
            this.gbFiltro.Controls.Add(this.label2);
            this.gbFiltro.Controls.Add(this.label1);
            this.gbFiltro.Controls.Add(this.lblFornecedor);
            this.gbFiltro.Controls.Add(this.button9);
            this.gbFiltro.Location = new System.Drawing.Point(3, 75);
            this.gbFiltro.Name = "gbFiltro";
            this.gbFiltro.Size = new System.Drawing.Size(486, 123);
            this.gbFiltro.TabIndex = 155;
            this.gbFiltro.TabStop = false;
            this.gbFiltro.Text = "Filtro";
            // 
            // button7
            // 
            this.button7.Image = ((System.Drawing.Image)(resources.GetObject("button7.Image")));
            this.button7.Location = new System.Drawing.Point(446, 12);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(30, 23);
            this.button7.TabIndex = 1580;
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // ctl_conta_bancaria_id
            // 
            this.ctl_conta_bancaria_id.FormattingEnabled = true;
            this.ctl_conta_bancaria_id.Location = new System.Drawing.Point(97, 12);
            this.ctl_conta_bancaria_id.Name = "ctl_conta_bancaria_id";
            this.ctl_conta_bancaria_id.Size = new System.Drawing.Size(343, 21);
            this.ctl_conta_bancaria_id.TabIndex = 1579;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 13);
            this.label6.TabIndex = 1578;
            this.label6.Text = "Conta Bancária";
            // 
            // lblPessoa
            // 
            this.lblPessoa.AutoSize = true;
            this.lblPessoa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPessoa.Location = new System.Drawing.Point(169, 41);
            this.lblPessoa.Name = "lblPessoa";
            this.lblPessoa.Size = new System.Drawing.Size(69, 17);
            this.lblPessoa.TabIndex = 1574;
            this.lblPessoa.Text = "lblPessoa";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(148, 39);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(19, 23);
            this.pictureBox2.TabIndex = 1573;
            this.pictureBox2.TabStop = false;
            // 
            // ctl_fornecedor_id
            // 
            this.ctl_fornecedor_id.Location = new System.Drawing.Point(98, 39);
            this.ctl_fornecedor_id.Name = "ctl_fornecedor_id";
            this.ctl_fornecedor_id.Size = new System.Drawing.Size(48, 20);
            this.ctl_fornecedor_id.TabIndex = 1572;
            this.ctl_fornecedor_id.TextChanged += new System.EventHandler(this.ctl_fornecedor_id_TextChanged);
            this.ctl_fornecedor_id.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ctl_pessoa_id_KeyDown);
            // 
            // ctl_planoconta_id
            // 
            this.ctl_planoconta_id.FormattingEnabled = true;
            this.ctl_planoconta_id.Location = new System.Drawing.Point(98, 96);
            this.ctl_planoconta_id.Name = "ctl_planoconta_id";
            this.ctl_planoconta_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_planoconta_id.TabIndex = 200;
            // 
            // ctl_centro_custo_id
            // 
            this.ctl_centro_custo_id.FormattingEnabled = true;
            this.ctl_centro_custo_id.Location = new System.Drawing.Point(98, 68);
            this.ctl_centro_custo_id.Name = "ctl_centro_custo_id";
            this.ctl_centro_custo_id.Size = new System.Drawing.Size(342, 21);
            this.ctl_centro_custo_id.TabIndex = 199;
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(446, 95);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 23);
            this.button1.TabIndex = 198;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(446, 66);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(30, 23);
            this.button3.TabIndex = 195;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 191;
            this.label2.Text = "Plano de Conta";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 190;
            this.label1.Text = "Centro de Custo";
            // 
            // lblFornecedor
            // 
            this.lblFornecedor.AutoSize = true;
            this.lblFornecedor.Location = new System.Drawing.Point(30, 43);
            this.lblFornecedor.Name = "lblFornecedor";
            this.lblFornecedor.Size = new System.Drawing.Size(61, 13);
            this.lblFornecedor.TabIndex = 189;
            this.lblFornecedor.Text = "Fornecedor";
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(446, 38);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(30, 23);
            this.button9.TabIndex = 139;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // FrmChequesEmitidosSintetico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(501, 387);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbSituacao);
            this.Controls.Add(this.gbFiltro);
            this.Controls.Add(this.gbData);
            this.Name = "FrmChequesEmitidosSintetico";
            this.Text = "Cheques Emitidos - Sintético";
            this.Load += new System.EventHandler(this.FrmChequesEmitidosSintetico_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmChequesEmitidosSintetico_KeyDown);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.gbData, 0);
            this.Controls.SetChildIndex(this.gbFiltro, 0);
            this.Controls.SetChildIndex(this.gbSituacao, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbSituacao.ResumeLayout(false);
            this.gbSituacao.PerformLayout();
            this.gbFiltro.ResumeLayout(false);
            this.gbFiltro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
