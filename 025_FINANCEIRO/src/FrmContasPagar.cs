/*
 * Lists open payable titles for the current company and opens the detail, settlement and report
 * screens from them. The constructor builds the controls, then carregaGradeLoad builds the base
 * search SELECT from a column list stored under this form's name. It also puts a fixed "X"
 * selection column ahead of the columns carregaGrade loads, and registers the searchable fields
 * and the default search column. Both settlement buttons pass the base form's current selection
 * through static lists on ContaPagarReceberDAO, open the detail form modally, then rerun the
 * search.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using POJOS;
using DB;
using DAO;


namespace FINANCEIRO
{
    public class FrmContasPagar : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmContasPagar()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the column lookups use this.Name, which
            // InitializeComponent sets to "FrmContasPagar".
            carregaGradeLoad();
        }

        /// <summary>
        /// Configura o que vai ser passado no select da pesquisa
        /// </summary>
        private void carregaGradeLoad()
        {
            //Gerar o Select Início
            ConexaoSql cn = new ConexaoSql();
            using (SqlConnection conn = cn.Open())
            {
                FormataGradeDAO formataGradeDao = new FormataGradeDAO(conn);
                // The returned column text goes between "TOP n" and FROM, so it has to use the
                // aliases CP, P, TD, D and PC declared below.
                String sSqlColunas = formataGradeDao.RetornaSql(this.Name);

                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sSqlColunas + "";
                sSqlPadrao += "   FROM conta_pagar_receber CP (NOLOCK) ";
                sSqlPadrao += "  INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) ";
                sSqlPadrao += "  INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id) ";
                sSqlPadrao += "  INNER JOIN departamento D (NOLOCK) ON (D.departamento_id = CP.departamento_id) ";
                sSqlPadrao += "  INNER JOIN plano_conta PC (NOLOCK) ON (PC.plano_conta_id = CP.plano_conta_id) ";
                // Rows must be situation 'A', payable 'P', type 'CP' and belong to the current
                // company. The inner joins also drop titles with no matching person, document
                // type, department or chart-of-accounts row.
                sSqlPadrao += "  WHERE CP.SITUACAO = 'A' AND CP.receber_pagar = 'P' ";
                sSqlPadrao += " AND CP.tipo = 'CP' ";
                sSqlPadrao += " AND CP.empresa_id = " + UteisEmpresa.IdEmpresa;

                //Gerar o Select Fim
            }

            //Monta A Coluna Seleciona
            formataColunaDataGrid = new FormataColunaDataGrid();
            // Added before carregaGrade runs, so the selection column comes first, 30 wide, with
            // empty format, visibility, lock and alignment settings.
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);

            //Monta As Demais Colunas
            carregaGrade();

            // These search field names use the same join aliases as sSqlPadrao, so they can be
            // applied to that query.
            campos.Add("CP.conta_pagar_receber_id");
            campos.Add("P.nome_pessoa");
            campos.Add("CP.numero_documento");
            campos.Add("CP.valor_documento");
            campos.Add("CP.valor");
            campos.Add("CP.data_vencimento");
            campos.Add("CP.data_pagamento");
            campos.Add("CP.valor_juros");
            campos.Add("CP.valor_desconto");
            campos.Add("CP.data_emissao");
            campos.Add("TD.nome_tipo_documento");
            campos.Add("CP.observacao");
            campos.Add("D.departamento_id");
            campos.Add("D.nome_departamento");

            // The search tab labelled "Nome" maps to the person name column.
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";

            Formulario = new FrmContasPagarDetalhe();
        }

        /// <summary>
        /// Pesquisa as colunas que ficarão disponíveis na pesquisa
        /// </summary>
        private void carregaGrade()
        {
            string nomeForm = this.Name;

            try
            {
                ConexaoSql cn = new ConexaoSql();
                using (SqlConnection conn = cn.Open())
                {
                    // Each stored FormataGrade row becomes one grid column, copied field by field
                    // and appended after the "X" column.
                    foreach (FormataGrade f in new FormataGradeDAO(conn).TodosRegistros(nomeForm))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = f.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = f.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = f.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = f.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = f.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = f.AlinharColuna;

                        al_colunas.Add(formataColunaDataGrid);
                    }
                    cn.Close();
                }
            }
            catch (Exception erro)
            {
                // On failure the full exception text is shown and the grid keeps only the columns
                // added before the error, at least the "X" column.
                MessageBox.Show(erro.ToString());
            }
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            AbreForm();
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            // The static list is overwritten on every click. A null or empty selection opens
            // nothing and skips the new search.
            ContaPagarReceberDAO.listaContasPagarReceberPagamento = listaBaixaSelecionados;
            if (ContaPagarReceberDAO.listaContasPagarReceberPagamento != null)
            {
                if (ContaPagarReceberDAO.listaContasPagarReceberPagamento.Count > 0)
                {
                    AbreFormDialog();
                    // Runs only after the modal dialog closes, so the grid is searched again with
                    // the dialog's outcome in place.
                    pesquisaChange();
                }
            }
        }

        private void btnBaixarTitulos_Click(object sender, EventArgs e)
        {
            // Same flow as btnBaixarSelecionados_Click; the only difference is that the selection
            // goes to listaBaixaTitulos.
            ContaPagarReceberDAO.listaBaixaTitulos = listaBaixaSelecionados;
            if (ContaPagarReceberDAO.listaBaixaTitulos != null)
            {
                if (ContaPagarReceberDAO.listaBaixaTitulos.Count > 0)
                {
                    AbreFormDialog();
                    pesquisaChange();
                }
            }
        }

        private void AbreForm()
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            // Opens the detail form through the menu by its qualified name under "RETAGUARDA", not
            // as a modal dialog.
            MenuSistema.menuPrincipal("FINANCEIRO.FrmContasPagarDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                relatorio();
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {
            // These shared settings are written before the permission check, so they stay changed
            // even when access is refused.
            UteisForms.TituloRelatorio = "Contas a Pagar - Analítico";
            UteisForms.TipoContaReceberPagar = "CP";

            // Checks "R" access for this form and the logged-in user. Refusal shows a notice and
            // returns before the report opens.
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            UteisForms.FormPadrao = "FINANCEIRO";

            MenuSistema.menuPrincipal("FINANCEIRO.FrmContaPagarAnalitico", "", "RETAGUARDA");
        }

        private void FrmContasPagar_Activated(object sender, EventArgs e)
        {
        }

        private void btnAlteracaoGrupo_Click(object sender, EventArgs e)
        {
        }

        private void AbreFormDialog()
        {
            FrmContasPagarDetalhe frmContasPagarDetalhe = new FrmContasPagarDetalhe();
            // ShowDialog blocks until the user closes the detail form, which lets the callers
            // refresh the search right afterwards.
            frmContasPagarDetalhe.ShowDialog();
        }

        private void FrmContasPagar_Load(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base disposal always runs, whether or not components exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out inherited base-form controls and attaches this form's click, Activated and Load
        /// handlers to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Location = new Point(0, 528);
            this.panel1.Size = new Size(994, 57);
            // 
            // btnBaixarSelecionados
            // 
            this.btnBaixarSelecionados.Click += new EventHandler(this.btnBaixarSelecionados_Click);
            // 
            // btnAlteracaoGrupo
            // 
            this.btnAlteracaoGrupo.Location = new Point(407, 6);
            this.btnAlteracaoGrupo.Click += new EventHandler(this.btnAlteracaoGrupo_Click);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new EventHandler(this.btnNovo_Click);
            // 
            // FrmContasPagar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(994, 585);
            this.Name = "FrmContasPagar";
            this.Text = "Contas a Pagar";
            this.Activated += new EventHandler(this.FrmContasPagar_Activated);
            this.Load += new EventHandler(this.FrmContasPagar_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
