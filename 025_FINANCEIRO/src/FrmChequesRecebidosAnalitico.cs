/*
 * Builds and shows an analytic report of received cheques. On load the form fills the
 * plan-of-account and payment-place combos, and the emitter box resolves a typed code to a name,
 * with F2 opening a search dialog. The audit button validates the period and composes one SQL
 * query from the date field, the situation, the optional filters and an ordering. It loads the
 * rows through ContaPagarReceberDAO and opens RelPadrao with the layout picked in the
 * Parametrização group. The Filtro field is shared state: btnAuditoria_Click resets it, then
 * retornaFiltro appends to it, so the report gets a text summary of the filters used.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;


using DB;
using DAO;
using UTEIS;
using POJOS;
using RELATORIOS;

namespace FINANCEIRO
{
    public partial class FrmChequesRecebidosAnalitico : FORMSPADRAO.FrmFiltroRelatorioPeriodo
    {
        /// <summary>
        /// Text description of the active filters, one line per item, passed to the report.
        /// btnAuditoria_Click rebuilds it on each run and retornaFiltro appends to it.
        /// </summary>
        String Filtro = "";
        public FrmChequesRecebidosAnalitico()
        {
            InitializeComponent();
        }

        private void FrmChequesRecebidosAnalitico_Load(object sender, EventArgs e)
        {
            lblPessoa.Text = "";
            // Both period ends default to the date returned by UteisForms.DataServidor.
            ctl_data_inicial.Value = UteisForms.DataServidor();
            ctl_data_final.Value = UteisForms.DataServidor();
            carregaCombo();

        }

        /// <summary>
        /// Fills both filter combos from lookup queries and leaves them unselected. While their
        /// Text stays empty, retornaFiltro adds no condition for them. A failure is shown in a
        /// message box and the form stays usable.
        /// </summary>
        private void carregaCombo()
        {
            try
            {
                // The combo returned by the helper is assigned back to the field, so later reads
                // use that instance.
                this.ctl_planoconta_id = UteisForms.carregaCombo("SELECT plano_conta_id, descricao_conta  FROM plano_conta (NOLOCK) WHERE inativo = 'N' ORDER BY descricao_conta ",
                        this.ctl_planoconta_id, "plano_conta_id", "descricao_conta");
                this.ctl_planoconta_id.SelectedIndex = -1;

                this.ctl_local_pagamento_id = UteisForms.carregaCombo("SELECT local_pagamento_id , nome_local_pagamento   FROM local_pagamento (NOLOCK) ",
                        this.ctl_local_pagamento_id, "local_pagamento_id", "nome_local_pagamento");
                this.ctl_local_pagamento_id.SelectedIndex = -1;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns extra " AND ..." conditions for the query's WHERE clause and appends a matching
        /// line to Filtro for each one. For example, emitter text "12" and a plan whose
        /// SelectedValue is 5 give " AND P.pessoa_id  = 12 AND C.plano_conta_id  = 5".
        /// </summary>
        private String retornaFiltro()
        {
            String Sql = "";
            if (ctl_emitente_id.Text != "")
            {
                int IdEmitente;
                // If the text is not a number, TryParse leaves IdEmitente at 0, and that 0 is what
                // goes into the condition. Filtro still shows the raw text.
                int.TryParse(ctl_emitente_id.Text, out IdEmitente);
                Sql = Sql + " AND P.pessoa_id  = " + IdEmitente.ToString();
                Filtro = Filtro + "Emitente : " + ctl_emitente_id.Text + "\n";
            }

            // A combo counts as a filter when its displayed Text is non-empty. The id in the
            // condition comes from SelectedValue.
            if (ctl_planoconta_id.Text != "")
            {
                Sql = Sql + " AND C.plano_conta_id  = " + ctl_planoconta_id.SelectedValue.ToString();
                Filtro = Filtro + "Plano de Conta : " + ctl_planoconta_id.Text + "\n";
            }

            if (ctl_local_pagamento_id.Text != "")
            {
                Sql = Sql + " AND C.local_pagamento_id  = " + ctl_local_pagamento_id.SelectedValue.ToString();
                Filtro = Filtro + "Local de Pagamento : " + ctl_local_pagamento_id.Text + "\n";
            }
            return Sql;

        }

        /// <summary>
        /// Clearing the code also triggers ctl_emitente_id_TextChanged, which empties the name
        /// label.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            this.ctl_emitente_id.Text = "";
            this.lblPessoa.Text = "";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.ctl_planoconta_id.SelectedValue = -1;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            this.ctl_local_pagamento_id.SelectedValue = -1;
        }

        /// <summary>
        /// Runs the report. The steps follow a fixed order: validate dates, reset Filtro, choose
        /// the date column and situation, build the base query, append the range, filters,
        /// situation and ordering, then load and show.
        /// </summary>
        private void btnAuditoria_Click(object sender, EventArgs e)
        {
            DateTime DataInicial;
            DateTime DataFinal;
            // A date must pass both UteisForms.IsDate and DateTime.TryParse. The parsed value is
            // what goes into the BETWEEN range.
            if (UteisForms.IsDate(ctl_data_inicial.Text) == false || !DateTime.TryParse(ctl_data_inicial.Text, out DataInicial))
            {
                MessageBox.Show("Data inicial inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (UteisForms.IsDate(ctl_data_final.Text) == false || !DateTime.TryParse(ctl_data_final.Text, out DataFinal))
            {
                MessageBox.Show("Data final inválida!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.Filtro = "";
            this.Filtro = "Data Inicial : " + ctl_data_inicial.Text + " Data Final : " + ctl_data_final.Text + "\n";

            String WhereData = "";
            String WhereSituacao = "";
            String OrderBy = "";
            // The date radios in gbData are mutually exclusive, so only one branch sets WhereData
            // and OrderBy. Vencimento is checked by default.
            if (ctl_emissao.Checked == true)
            {
                WhereData = " AND C.data_emissao BETWEEN ";
                OrderBy = " ORDER BY C.data_emissao ";
            }
            if (ctl_data_pagamento.Checked == true)
            {
                WhereData = " AND C.data_pagamento BETWEEN ";
                OrderBy = " ORDER BY C.data_pagamento ";
            }
            if (ctl_data_vencimento.Checked == true)
            {
                WhereData = " AND C.data_vencimento BETWEEN ";
                OrderBy = " ORDER BY C.data_vencimento ";
            }

            if (ctl_vencidos.Checked == true)
            {
                WhereSituacao = " AND C.data_pagamento IS  NULL AND C.data_vencimento < GETDATE() ";
                this.Filtro += "Situação : Vencidas \n";
            }
            if (ctl_aberto.Checked == true)
            {
                WhereSituacao = " AND C.data_pagamento  IS  NULL ";
                this.Filtro += "Situação : Abertas \n";
            }
            if (ctl_quitado.Checked == true)
            {
                WhereSituacao = " AND C.data_pagamento  IS NOT NULL ";
                this.Filtro += "Situação : Quitadas \n";
            }
            if (ctl_todos.Checked == true)
            {
                this.Filtro += "Situação : Todas \n";
            }

            // The base query limits rows by the situation and type codes and to the company in
            // UteisEmpresa.IdEmpresa. Everything appended later begins with " AND".
            String Sql = @" SELECT C.numero_documento , B.codbanco , C.conta_emitente ,  C.agencia ,   P.nome_pessoa , C.data_emissao , 
        C.data_vencimento , C.valor , C.valor_pago , C.data_pagamento
  FROM conta_pagar_receber C  (NOLOCK) 
   INNER JOIN pessoa P(NOLOCK) ON(P.pessoa_id = C.emitente_id)
   INNER JOIN banco B(NOLOCK) ON(B.banco_id = C.banco_id)
   WHERE C.SITUACAO = 'A' AND C.tipo = 'CHR' AND c.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();

            if (ctl_vencidos.Checked == false)
            {
                // Both ends are formatted as yyyy-MM-ddTHH:mm:ss with the invariant culture, so
                // SQL Server reads the literal the same way whatever the client locale is.
                Sql = Sql + WhereData + " '" + DataInicial.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "' AND '" + DataFinal.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }
            else
            {
                // With Vencidos, no period range is applied and the Filtro text built so far is
                // cleared. The report then lists only the lines that retornaFiltro adds next.
                Filtro = "";
            }
            ArrayList Dados = null;
            String Report = "";
            // The Parametrização radios choose the report layout file. Sem Quebra is the default.
            if (ctl_sem_quebra.Checked == true)
            {
                Report = @"rptChequesRecebidosAnaliticoSemQuebra.rdlc";
            }
            if (ctl_quebra_emitente.Checked == true)
            {
                Report = @"rptChequesRecebidosAnaliticoEmitente.rdlc";
            }

            if (ctl_quebra_data_vencimento.Checked == true)
            {
                Report = @"rptChequesRecebidosAnaliticoDataVencimento.rdlc";
            }

            if (ctl_quebra_data_pagamento.Checked == true)
            {
                Report = @"rptChequesRecebidosAnaliticoDataPagamento.rdlc";
            }
            // ORDER BY has to be last, so the filter and situation conditions are appended before
            // it.
            Sql = Sql + retornaFiltro() + WhereSituacao + OrderBy;

            Dados = CarregaDados(Sql);

            // Nothing is shown when the query returns no rows or CarregaDados returned null after
            // an error.
            if (Dados != null && Dados.Count > 0)
            {
                // The rows are bound to the "DtsContaPagarReceber" data source, and Filtro is
                // passed as the filter description.
                RelPadrao Relatorio = new RelPadrao(UteisEmpresa.DadosEmpresa, Dados, Report, "DtsContaPagarReceber", Filtro, "");

                Relatorio.ShowDialog();
            }
        }

        /// <summary>
        /// Opens a connection, runs the DAO query with the built SQL, and copies each
        /// ContaPagarReceber into an ArrayList for the report. On any exception it shows the
        /// message and returns null, and btnAuditoria_Click treats null as nothing to show.
        /// </summary>
        private ArrayList CarregaDados(String Sql)
        {
            try
            {
                DB.ConexaoSql conexaoSql = new DB.ConexaoSql();
                using (SqlConnection conn = conexaoSql.Open())
                {

                    ContaPagarReceberDAO Objeto = new ContaPagarReceberDAO(conn);

                    ArrayList ListaObjeto = new ArrayList();

                    foreach (ContaPagarReceber obj in Objeto.ChequesRecebidosAnalitico(Sql))
                    {
                        ListaObjeto.Add(obj);
                    }
                    conexaoSql.Close();

                    return ListaObjeto;
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
                return null;
            }

        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up the emitter on every text change, so each keystroke queries the database.
        /// </summary>
        private void ctl_emitente_id_TextChanged(object sender, EventArgs e)
        {
            if (ctl_emitente_id.Text != "")
            {
                BuscaPessoa(ctl_emitente_id.Text);
            }
            else
            {
                lblPessoa.Text = "";
            }

        }
        /// <summary>
        /// Resolves a typed code to an emitter name in lblPessoa, or blanks the label when no
        /// record is found. Non-numeric text makes Convert.ToInt32 throw; the catch shows the error
        /// and leaves the label as it was.
        /// </summary>
        private void BuscaPessoa(String IdPessoa)
        {
            try
            {
                DB.ConexaoSql conexaoSql = new DB.ConexaoSql();
                using (SqlConnection conn = conexaoSql.Open())
                {
                    PessoaDAO objeto = new PessoaDAO(conn);
                    POJOS.Pessoa obs = null;
                    obs = objeto.LocalizarRegistroTipoPessoa(Convert.ToInt32(IdPessoa), "tipo_emitente");
                    if (obs != null)
                    {
                        lblPessoa.Text = obs.nome_pessoa;
                    }
                    else
                    {
                        lblPessoa.Text = "";
                    }
                }
            }
            catch (Exception Error)
            {
                MessageBox.Show(Error.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F2 in the code box opens the emitter search.
        /// </summary>
        private void ctl_emitente_id_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaPessoa();
            }
        }

        /// <summary>
        /// Opens the standard search dialog over people with tipo_emitente = 'S'. Pesquisa maps
        /// each caption to its column, and ListaDataGrid sets each grid column's width. After the
        /// dialog closes, the chosen code is written to the box, which fires TextChanged and fills
        /// the name.
        /// </summary>
        private void carregaPesquisaPessoa()
        {
            Hashtable Pesquisa = new Hashtable();
            Pesquisa.Add("Código", "pessoa_id");
            Pesquisa.Add("Nome", "nome_pessoa");
            Pesquisa.Add("Razão Social", "razao_social");

            FormataColunaDataGrid Coluna = null;
            List<FormataColunaDataGrid> ListaDataGrid = new List<FormataColunaDataGrid>();

            Coluna = new FormataColunaDataGrid();
            Coluna.NomeColuna = "Código";
            Coluna.TamanhoColuna = "90";
            Coluna.FormatoColuna = "";
            Coluna.InvisivelColuna = "";
            Coluna.TravarColuna = "";
            Coluna.AlinharColuna = "X";
            ListaDataGrid.Add(Coluna);

            Coluna = new FormataColunaDataGrid();
            Coluna.NomeColuna = "Nome";
            Coluna.TamanhoColuna = "130";
            Coluna.FormatoColuna = "";
            Coluna.InvisivelColuna = "";
            Coluna.TravarColuna = "";
            Coluna.AlinharColuna = "";
            ListaDataGrid.Add(Coluna);

            Coluna = new FormataColunaDataGrid();
            Coluna.NomeColuna = "Razão Social";
            Coluna.TamanhoColuna = "400";
            Coluna.FormatoColuna = "";
            Coluna.InvisivelColuna = "";
            Coluna.TravarColuna = "";
            Coluna.AlinharColuna = "";
            ListaDataGrid.Add(Coluna);

            String SQL = @" SELECT pessoa_id , nome_pessoa, razao_social FROM pessoa (NOLOCK) 
  WHERE tipo_emitente = 'S' ";
            FORMSPADRAO.FrmPesquisaPadrao FrmPesquisar = new FORMSPADRAO.FrmPesquisaPadrao("FrmChequesRecebidosAnalitico", "detalhe", Pesquisa, ctl_emitente_id.Text, "Nome", "pessoa", ListaDataGrid, SQL,
                "Nome", "nome_pessoa", 0, "R", "", true);
            FrmPesquisar.ShowDialog();
            ctl_emitente_id.Text = ConfiguracaoSistema.CodigoSelecionado;
            ctl_emitente_id.Focus();
        }

        /// <summary>
        /// Enter moves focus to the next control and Shift+Enter to the previous one. Escape closes
        /// the form.
        /// </summary>
        private void FrmChequesRecebidosAnalitico_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.SelectNextControl(this.ActiveControl, !e.Shift, true, true, true);

            if (e.KeyCode == Keys.Escape)
                this.Close();

        }
    }
}
