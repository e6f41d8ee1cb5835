/*
 * Lists the issued cheques that are still open, using the FrmCadPadrao grid. On construction it
 * builds sSqlPadrao with a TOP limit, a column list stored per form, the joins, and filters for
 * open payables of type "CHE" in the current company. It also fills the grid's column formats, the
 * searchable fields and the detail form. "Baixar selecionados" passes the selected cheques through
 * a static DAO field, opens FrmChequesEmitidosDetalhe modally and refreshes the search afterwards.
 * The report button sets static report settings, checks the "R" permission and opens the
 * analytical report form.
 */
using System;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;
using DAO;
using POJOS;
using FORMSPADRAO;
using UTEIS;
using BLL;

namespace FINANCEIRO
{
    public class FrmChequesEmitidos : FrmCadPadrao
    {
        private System.ComponentModel.IContainer components;

        public FrmChequesEmitidos()
        {
            InitializeComponent();
            carregaGradeLoad();

        }

        private void carregaGradeLoad()
        {
            using (SqlConnection conn = new ConexaoSql().Open())
            {
                UteisForms utForms = new UteisForms(conn);
                Parametro parametro = UteisForms.carregaParametro();

                int totMaximo =  parametro.TotalMaximoRegistroPesquisa;
                string Instantaneo = parametro.PesquisaInstanea;

                FormataGradeDAO dao = new FormataGradeDAO(conn);
                // RetornaSql returns the column text for this form's Name, which is placed between
                // "TOP n" and FROM in the query below.
                string Colunas = dao.RetornaSql(this.Name);

                // The TOP count comes from ConfiguracaoSistema, and the company id is concatenated
                // into the text. With a limit of 500 and company 3, the query starts "SELECT TOP
                // 500 <columns> FROM conta_pagar_receber CP" and ends "AND CP.empresa_id = 3".
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + Colunas + "   FROM conta_pagar_receber CP (NOLOCK) INNER JOIN pessoa P (NOLOCK) ON (P.pessoa_id = CP.pessoa_id)  INNER JOIN tipo_documento TD (NOLOCK) ON (TD.tipo_documento_id = CP.tipo_documento_id)   INNER JOIN departamento D (NOLOCK) ON (D.departamento_id = CP.departamento_id)  INNER JOIN conta_bancaria b (nolock) on (B.conta_bancaria_id = CP.conta_bancaria_id)  INNER JOIN banco ba (NOLOCK) ON (BA.banco_id = CP.banco_id)  INNER JOIN plano_conta PC (NOLOCK) ON (PC.plano_conta_id = CP.plano_conta_id)  WHERE CP.SITUACAO = 'A' AND CP.receber_pagar = 'P' AND CP.TIPO = 'CHE'  AND CP.empresa_id = " + UteisEmpresa.IdEmpresa.ToString();
            }
            // The "X" column, 30 wide with no format, is added before carregaGrade. It therefore
            // comes ahead of the columns read from the database.
            formataColunaDataGrid = new FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            carregaGrade();
            // The order of these entries is the order in which the searchable fields are
            // registered with the base form.
            campos.Add("CP.conta_pagar_receber_id");
            campos.Add("CP.numero_documento");
            campos.Add("P.nome_pessoa");
            campos.Add("CP.valor_documento");
            campos.Add("CP.valor");
            campos.Add("CP.data_vencimento");
            campos.Add("CP.data_emissao");
            campos.Add("CP.numero_documento");
            campos.Add("B.numero_conta");
            campos.Add("BA.nome_banco");
            campos.Add("B.agencia");
            campos.Add("CP.data_pagamento");
            campos.Add("CP.observacao");
            campos.Add("CP.nome_tipo_documento");
            campos.Add("CP.valor_pago");
            

            // The default search tab "Nome" is mapped to the pessoa name column.
            sColunaTab = "Nome";
            nomeDaColuna = "P.nome_pessoa";
            Formulario = new FrmChequesEmitidosDetalhe();
        }
        private void carregaGrade()
        {
            string NomeFormulario = this.Name;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection objConn = conexaoSql.Open())
                {
                    FormataGradeDAO formataGradeDAO = new FormataGradeDAO(objConn);
                    // Each FormataGrade row stored for this form's name becomes one column format,
                    // appended in the order the DAO returns the rows.
                    foreach (FormataGrade Dados in formataGradeDAO.TodosRegistros(NomeFormulario))
                    {
                        formataColunaDataGrid = new FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = Dados.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = Dados.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = Dados.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = Dados.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = Dados.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = Dados.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conexaoSql.Close();

                }
            }
            catch (Exception ex)
            {
                // ToString shows the full exception, including its stack trace, rather than only
                // the message.
                MessageBox.Show(ex.ToString());
            }
        }



       

        private void btnNovo_Click(object sender, EventArgs e)
        {
            AbreForm();
        }

        private void btnBaixarSelecionados_Click(object sender, EventArgs e)
        {
            // The selection is copied into a static DAO field, so it remains available to other
            // code after this call. The dialog opens only when at least one cheque is selected.
            ContaPagarReceberDAO.listaChequesEmitidos = listaChequeEmitidos;
            if (ContaPagarReceberDAO.listaChequesEmitidos != null && ContaPagarReceberDAO.listaChequesEmitidos.Count > 0)
            {
                // ShowDialog blocks until the detail window closes, so pesquisaChange reloads the
                // grid only after the batch has been handled.
                AbreFormDialog();
                pesquisaChange();
            }      
        }

        private void AbreFormDialog()
        {
            FrmChequesEmitidosDetalhe tela = new FrmChequesEmitidosDetalhe();
            tela.ShowDialog();
        }

        /// <summary>
        /// Unlike AbreFormDialog, this opens the detail form through the system menu without
        /// waiting for it to close.
        /// </summary>
        private void AbreForm()
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO" + "." + "FrmChequesEmitidosDetalhe", "" ,"RETAGUARDA");
        }
        private void btnRelatorio_Click(object sender, EventArgs e)
        {
            try
            {
                relatorio();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void relatorio()
        {
            // These static values are set before the permission check, so they stay set even when
            // access is denied.
            UteisForms.TituloRelatorio = "Cheques Emitidos - Analítico";
            UteisForms.TipoContaReceberPagar = "CHE";
            if (!UteisForms.Permissoes("R", this.Name, ConfigRetaguarda.IdLogin, "R"))
            {
                MessageBox.Show("Usuário sem acesso ao Formulário!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmChequesEmitidosAnalitico", "","RETAGUARDA");
        }

        private void FrmChequesEmitidos_Activated(object sender, EventArgs e)
        {

        }

        private void FrmChequesEmitidos_Load(object sender, EventArgs e)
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
            // btnRelatorio
            // 
            this.btnRelatorio.Click += new System.EventHandler(this.btnRelatorio_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmChequesEmitidos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(994, 585);
            this.Name = "FrmChequesEmitidos";
            this.Text = "Cheques Emitidos";
            this.Activated += new System.EventHandler(this.FrmChequesEmitidos_Activated);
            this.Load += new System.EventHandler(this.FrmChequesEmitidos_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
