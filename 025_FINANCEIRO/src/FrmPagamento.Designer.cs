using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FINANCEIRO
{
    public class FrmPagamento : FORMSPADRAO.FrmCadPadrao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public FrmPagamento()
        {
            InitializeComponent();

            carregaGradeLoad();

            btnNovo.Visible = false;
            btnAlteracaoGrupo.Visible = false;
            btnRelatorio.Visible = false;
        }

        private void carregaGradeLoad()
        {
            using (System.Data.SqlClient.SqlConnection objConn = new DB.ConexaoSql().Open())
            {
                UTEIS.UteisForms uteisForms = new UTEIS.UteisForms(objConn);
                POJOS.Parametro objParametros = UTEIS.UteisForms.carregaParametro();
                int totalRegistroConsulta = objParametros.TotalMaximoRegistroPesquisa;
                string pesquisa_campo_instante = objParametros.PesquisaInstanea;
                string sTemporario = new DAO.FormataGradeDAO(objConn).RetornaSql(this.Name);
                sSqlPadrao = " SELECT TOP " + POJOS.ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + sTemporario + @"           FROM pagamento (NOLOCK) " +
                " WHERE empresa_id = " + UTEIS.UteisEmpresa.IdEmpresa;
            }

            formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
            formataColunaDataGrid.NomeColuna = "X";
            formataColunaDataGrid.TamanhoColuna = "30";
            formataColunaDataGrid.FormatoColuna = "";
            formataColunaDataGrid.InvisivelColuna = "";
            formataColunaDataGrid.TravarColuna = "";
            formataColunaDataGrid.AlinharColuna = "";
            al_colunas.Add(formataColunaDataGrid);
            //Deve chamar a carregaGrade antes de preencher os dados.
            carregaGrade();

            campos.Add("pagamento_id");
            campos.Add("data_pagamento");
            campos.Add("valor_pago");
            campos.Add("hora_cadastro");
            campos.Add("Tipo");

            sColunaTab = "Data Pagamento";
            nomeDaColuna = "data_pagamento";

            Formulario = new FrmPagamentoDetalhe();
        }

        private void carregaGrade()
        {
            //Nome do Formulario, passar sempre o nome que esta sendo usado
            string formulario = this.Name;

            try
            {
                DB.ConexaoSql conectaSql = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection Objconn = conectaSql.Open())
                {
                    DAO.FormataGradeDAO formataGradeDAO = new DAO.FormataGradeDAO(Objconn);
                    List<POJOS.FormataGrade> lista; lista = new List<POJOS.FormataGrade>(formataGradeDAO.TodosRegistros(formulario));

                    foreach (POJOS.FormataGrade formataGrade in lista)
                    {
                        formataColunaDataGrid = new UTEIS.FormataColunaDataGrid();
                        formataColunaDataGrid.NomeColuna = formataGrade.NomeColuna;
                        formataColunaDataGrid.TamanhoColuna = formataGrade.TamanhoColuna;
                        formataColunaDataGrid.FormatoColuna = formataGrade.FormatoColuna;
                        formataColunaDataGrid.InvisivelColuna = formataGrade.InvisivelColuna;
                        formataColunaDataGrid.TravarColuna = formataGrade.TravarColuna;
                        formataColunaDataGrid.AlinharColuna = formataGrade.AlinharColuna;
                        al_colunas.Add(formataColunaDataGrid);
                    }
                    conectaSql.Close();
                }
            }
            catch (Exception Erro)
            {
                MessageBox.Show(Erro.ToString());
            }

        }

        private void FrmPagamento_Activated(object sender, EventArgs e)
        {
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
        }


        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFerramentas
            // 
            this.btnRelatorio.Visible = false;
            // 
            // btnNovo
            // 
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // FrmPagamento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 601);
            this.Name = "FrmPagamento";
            this.Text = "Pagamentos/Recebimentos";
            this.Activated += new System.EventHandler(this.FrmPagamento_Activated);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
