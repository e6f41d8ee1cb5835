/*
 * Builds a list screen for receivable accounts on top of a shared registration base form. The
 * constructor lays out the form, then builds the base query text in sSqlPadrao and fills the
 * inherited al_colunas, campos and search-column fields. Buttons either open the detail form
 * through the system menu, or copy the inherited listaReceber into a static list on
 * ContaPagarReceberDAO and then show the detail form modally. The report button sets shared static
 * values on UteisForms, checks read permission and opens an analytic report form.
 */
using POJOS;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using MaskedNumber;
using UTEIS;
using RELATORIOS;
using DAO;

namespace FINANCEIRO
{
    public class FrmContasReceber : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmContasReceber()
        {
            // InitializeComponent must run first because it sets Name, which carregaGradeLoad and
            // carregaGrade use as the key for stored grid settings.
            InitializeComponent();

            carregaGradeLoad();
        }

        private void carregaGradeLoad()
        {
            using (var cn = new DB.ConexaoSql().Open())
            {
                 var uteisForms = new UteisForms(cn);
                 var parametro = UteisForms.carregaParametro();
                 
                 var totalMaximoRegistro = parametro.TotalMaximoRegistroPesquisa;
                 var pesquisaInstantanea = parametro.PesquisaInstanea;

                 var dao = new FormataGradeDAO(cn);

                 // RetornaSql returns the select-list text stored for this screen; it is placed
                 // between "TOP n" and FROM, so it must be a plain column list.
                 sSqlPadrao = dao.RetornaSql(Name);

                 // Only rows with SITUACAO 'A' and receber_pagar 'R' for the current company are
                 // listed, joined to person, document type, revenue center and chart-of-accounts
                 // data.
                 sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSqlPadrao + "   FROM conta_pagar_receber CP (NOLOCK) " +
                                "  INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) " +
                                "  INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id) " +
                                "  INNER JOIN centro_receita CR (NOLOCK) ON (CR.centro_receita_id = CP.centro_receita_id) " +
                                "  INNER JOIN plano_conta PC (NOLOCK) ON (PC.plano_conta_id = CP.plano_conta_id) " +
                                "  WHERE CP.SITUACAO = 'A' AND CP.receber_pagar = 'R'  " +
                                "  AND CP.empresa_id = " + UteisEmpresa.IdEmpresa;
            }

            var taxaJuros = UteisForms.TaxaJuros(UteisEmpresa.IdEmpresa).ToString();
            // The stored column list may contain the literal text taxaJuros.ToString(); it is
            // replaced by the company's rate with the comma turned into a dot, so a rate shown as
            // 2,5 reaches SQL as 2.5.
            sSqlPadrao = sSqlPadrao.Replace("taxaJuros.ToString()", taxaJuros.Replace(",", "."));

            //Coluna de seleção de registro (Marcado ou Desmarcado)
            formataColunaDataGrid = new FormataColunaDataGrid();
            // The 30-pixel "X" selection column is added before carregaGrade runs, so it is always
            // the first entry in al_colunas.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            //
            carregaGrade();

            // campos holds the field expressions the base form can search on; sColunaTab and
            // nomeDaColuna make the person name the default search column.
            campos.Add("CP.conta_pagar_receber_id");
            campos.Add("P.nome_pessoa");
            campos.Add("CP.numero_documento");
            campos.Add("CP.pessoa_id");
            campos.Add("CP.valor_documento");
            campos.Add("CP.valor");
            campos.Add("CP.data_vencimento");
            campos.Add("CP.atraso");
            campos.Add("CP.juros");
            campos.Add("CP.valoratual");
            campos.Add("CP.valor_pago");
            campos.Add("CP.data_pagamento");
            campos.Add("CP.valor_juros");
            campos.Add("CP.valor_desconto");
            campos.Add("CP.data_emissao");
            campos.Add("TD.nome_tipo_documento");
            campos.Add("CR.nome_centro_receita");
            campos.Add("CP.observacao");
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";

            //Instancia Form de origem para Inclusão e Alteração
            Formulario = new FrmContasReceberDetalhe();
        }

        /// <summary>
        /// Appends one column format per FormataGrade row stored under this screen's Name, in the
        /// order the DAO returns them.
        /// </summary>
        private void carregaGrade()
        {
            string nomeTela = Name;

            try
            {
                DB.ConexaoSql ConSql = new DB.ConexaoSql();

                using (SqlConnection cn = ConSql.Open())
                {
                    FormataGradeDAO FORMATAGRADE_DAO = new FormataGradeDAO(cn);

                    foreach (FormataGrade fg in FORMATAGRADE_DAO.TodosRegistros(nomeTela))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = fg.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = fg.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = fg.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = fg.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = fg.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = fg.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }
                    ConSql.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure partway leaves al_colunas holding only the columns added before the
                // error, and the full exception text is shown.
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            AbreForm();
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            // The static list is assigned even when listaReceber is empty or null, so it keeps
            // that value after the click.
            ContaPagarReceberDAO.listaContasPagarReceberPagamento = listaReceber;

            if (ContaPagarReceberDAO.listaContasPagarReceberPagamento != null && ContaPagarReceberDAO.listaContasPagarReceberPagamento.Count > 0)
            {
                AbreFormDialog();
                // ShowDialog blocks until the detail form closes, so pesquisaChange reloads the
                // grid only after that form is done.
                pesquisaChange();
            }
        }

        private void btnBaixarTitulos_Click(object sender, EventArgs e)
        {
            // Same pattern as the previous handler but uses listaBaixaTitulos, and the grid is not
            // reloaded afterwards.
            ContaPagarReceberDAO.listaBaixaTitulos = listaReceber;

            if (ContaPagarReceberDAO.listaBaixaTitulos != null && ContaPagarReceberDAO.listaBaixaTitulos.Count > 0)
            {
                AbreFormDialog();
            }
        }

        private void AbreForm()
        {
            // FormPadrao is set before menuPrincipal so the shared value is in place when the
            // detail form is opened by its full type name.
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContasReceberDetalhe", "", "RETAGUARDA");
        }

        private void AbreFormDialog()
        {
            FrmContasReceberDetalhe frmContasReceberDetalhe = new FrmContasReceberDetalhe();
            frmContasReceberDetalhe.ShowDialog();
        }

        private void FrmContasReceber_Activated(object sender, EventArgs e)
        {
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                relatorio();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void relatorio()
        {
            // The title and the "CR" type are set before the permission check, so they stay
            // changed even when access is denied.
            UteisForms.TituloRelatorio = "Contas a Receber - Analítico";
            UteisForms.TipoContaReceberPagar = "CR";

            // The user's read permission on this screen is checked; only if it passes is the
            // analytic report form opened.
            if (!UteisForms.Permissoes("R", Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarAnalitico", "", "RETAGUARDA");
        }

        private void FrmContasReceber_Load(object sender, EventArgs e)
        {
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
        /// Only moves and resizes controls and attaches handlers; the buttons and panel1 come from
        /// the base form.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Size = new System.Drawing.Size(994, 57);
            // 
            // btnBaixarSelecionados
            // 
            this.btnBaixarSelecionados.Click += new System.EventHandler(this.btnBaixarSelecionados_Click);
            // 
            // btnAlteracaoGrupo
            // 
            this.btnAlteracaoGrupo.Location = new System.Drawing.Point(407, 6);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmContasReceber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmContasReceber";
            this.Text = "Contas a Receber";
            this.Activated += new System.EventHandler(this.FrmContasReceber_Activated);
            this.Load += new System.EventHandler(this.FrmContasReceber_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
