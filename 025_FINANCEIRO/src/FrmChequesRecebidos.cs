/*
 * Shows the open received cheques of the current company in the inherited list grid and opens the
 * detail, write-off and analytic report screens. The constructor builds the grid query from the
 * columns configured for this form's name. It then places a fixed selection column ahead of the
 * configured columns in the inherited column list. Selected cheques reach the write-off dialog
 * through a static list on ContaPagarReceberDAO. The detail and report screens open by type name
 * through MenuSistema after static fields on UteisForms are set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using DB;
using DAO;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    public class FrmChequesRecebidos : FORMSPADRAO.FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmChequesRecebidos()
        {

            // InitializeComponent must run first because it sets this.Name, which carregaGradeLoad
            // and carregaGrade use as the key for the grid configuration.
            InitializeComponent();
            carregaGradeLoad();



        }

        private void carregaGradeLoad()
        {
            using (SqlConnection objConn = new ConexaoSql().Open())
            {
                UteisForms uteisForm = new UteisForms(objConn);
                Parametro objParametro = UteisForms.carregaParametro();
                long TotalMaximoRegistroPesquisa = objParametro.TotalMaximoRegistroPesquisa;
                string pesquisaInstanea = objParametro.PesquisaInstanea;

                // Holds the select list of column expressions stored for this form. It is spliced
                // between TOP n and the FROM clause, so it may only refer to the aliases CP, P, E,
                // ba and PC defined below.
                string sqlGrade = new FormataGradeDAO(objConn).RetornaSql(this.Name);

                // Lists only rows of the logged company with SITUACAO 'A', receber_pagar 'R' and
                // tipo 'CHR'. The row cap comes from ConfiguracaoSistema, so a setting of 500
                // gives SELECT TOP 500.
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sqlGrade + @"
                    FROM   conta_pagar_receber CP (NOLOCK) 
                    INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id) 
                    INNER JOIN pessoa E (NOLOCK) ON (E.pessoa_id = CP.emitente_id) 
                    INNER JOIN banco ba (NOLOCK) ON (BA.banco_id = CP.banco_id)
	                INNER JOIN plano_conta PC (NOLOCK) ON (PC.plano_conta_id = CP.plano_conta_id)
                    WHERE  CP.SITUACAO = 'A' 
                    AND    CP.receber_pagar = 'R'
                    AND    CP.tipo = 'CHR'     
                    AND CP.empresa_id = " + UteisEmpresa.IdEmpresa;

            }
            // The "X" column, 30 wide, is added before carregaGrade runs, so it stays the first
            // entry of al_colunas, ahead of every configured column.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();
            // Lists the field expressions the inherited list form works with for this query, each
            // written with the aliases used in sSqlPadrao.
            campos.Add("CP.conta_pagar_receber_id");
            campos.Add("CP.numero_documento");
            campos.Add("P.nome_pessoa");
            campos.Add("E.nome_pessoa");
            campos.Add("CP.valor_documento");
            campos.Add("CP.valor");
            campos.Add("CP.data_vencimento");
            campos.Add("CP.numero_documento");
            campos.Add("CP.agencia");
            campos.Add("CP.conta_emitente");
            campos.Add("CP.data_emissao");
            campos.Add("CP.data_pagamento");
            campos.Add("CP.alinea");
            campos.Add("ba.nome_banco");
            // Pairs the column title Nome with the expression P.nome_pessoa.
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";



            // Keeps a detail form instance on the base form's Formulario property.
            Formulario = new FrmChequesRecebidosDetalhe();
        }

        private void carregaGrade()
        {
            string nomeForm = this.Name;

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection objConn = conexaoSql.Open())
                {
                    // Turns each stored FormataGrade record into one FormataColunaDataGrid,
                    // appended in the order returned, copying name, width, format, visibility,
                    // lock and alignment.
                    foreach (var formataGrade in new FormataGradeDAO(objConn).TodosRegistros(nomeForm))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }

                    conexaoSql.Close();

                }
            }

            catch (Exception ex)
            {
                // On any failure the full exception text is shown, and the grid keeps only the
                // columns added so far, such as the "X" column.
                MessageBox.Show(ex.ToString());
            }
        }




        private void btnNovo_Click(object sender, EventArgs e)
        {
            AbreForm();
        }

        private void AbreFormDialog() {
            var frm = new FrmChequesRecebidosDetalhe();
            frm.ShowDialog();
        }

        /// <summary>
        /// Copies the inherited selection into the static
        /// ContaPagarReceberDAO.listaChequesEmitidos, which is assigned even when the selection is
        /// null or empty.
        /// </summary>
        private void btnBaixarSelecionados_Click(object sender, EventArgs e){

            ContaPagarReceberDAO.listaChequesEmitidos = listaChequeEmitidos;

            // With a null or empty selection nothing opens. Otherwise the detail form opens
            // modally, and pesquisaChange runs only after that dialog is closed.
            if (ContaPagarReceberDAO.listaChequesEmitidos != null && ContaPagarReceberDAO.listaChequesEmitidos.Count > 0) {
                AbreFormDialog();
                pesquisaChange();
            }


        }

        /// <summary>
        /// Opens the detail form non-modally by its full type name through MenuSistema, after
        /// setting FormPadrao to the FINANCEIRO module.
        /// </summary>
        private void AbreForm()
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidosDetalhe", "", "RETAGUARDA");
        }

        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                relatorio();
            }
            catch (Exception ex)
            {
                // Report errors show only the exception message, not the full stack text used in
                // carregaGrade.
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void relatorio()
        {

            // The title and account type are stored on UteisForms before the permission check, so
            // they stay set even when access is refused.
            UteisForms.TituloRelatorio = "Cheques Recebidos - Analítico";
            UteisForms.TipoContaReceberPagar = "CHR";

            // Checks the logged user's rights on this form. On refusal a message is shown and the
            // analytic form is not opened.
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesRecebidosAnalitico", "", "RETAGUARDA");
        }




        private void FrmChequesRecebidos_Activated(object sender, EventArgs e)
        {

        }

        private void FrmChequesRecebidos_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 528);
            this.panel1.Size = new System.Drawing.Size(994, 57);
            // 
            // btnBaixarSelecionados
            // 
            this.btnBaixarSelecionados.Click += new System.EventHandler(this.btnBaixarSelecionados_Click);
            // 
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);

            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);

            // 
            // FrmChequesRecebidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmChequesRecebidos";
            this.Text = "Cheques Recebidos";
            this.Activated += new System.EventHandler(this.FrmChequesRecebidos_Activated);
            this.Load += new System.EventHandler(this.FrmChequesRecebidos_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }



}
