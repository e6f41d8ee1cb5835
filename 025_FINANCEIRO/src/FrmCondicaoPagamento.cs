/*
 * Lists payment conditions on the shared FrmCadPadrao list screen. The constructor builds the base
 * query with a TOP limit and the column list that FormataGradeDAO returns for this form's Name,
 * then loads the grid. It then registers the id and name as fields and names the description
 * column. Row opening goes through the detail form set in Formulario. Novo opens the detail
 * through the main menu.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using UTEIS;

namespace FINANCEIRO
{
    /// <summary>
    /// Lista das condições de pagamento, aberta pelo menu; as colunas vêm de formata_grade (nome
    /// da tela) e o duplo clique ou Novo abre FrmCondicaoPagamentoDetalhe.
    /// </summary>
    public class FrmCondicaoPagamento : FORMSPADRAO.FrmCadPadrao
    {
        public FrmCondicaoPagamento()
        {
            // Name must be set before the query and carregaGrade, because both look up the grid
            // layout by it.
            Name = "FrmCondicaoPagamento";
            Text = "Condição de Pagamento";
            // The connection is opened only to read the column list and is disposed after this
            // statement.
            using (SqlConnection conn = new ConexaoSql().Open())
                sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + new FormataGradeDAO(conn).RetornaSql(Name) + " FROM condicao_pagamento (NOLOCK) ";
            carregaGrade(Name);
            campos.Add("condicao_pagamento_id");
            campos.Add("nome_condicao_pagamento");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_condicao_pagamento";
            Formulario = new FrmCondicaoPagamentoDetalhe();
            btnNovo.Click += btnNovo_Click;
            btnRelatorio.Click += (s, e) => relatorio();
            // These shared list buttons are hidden on this screen.
            btnAlteracaoGrupo.Visible = btnBaixarSelecionados.Visible = false;
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            UteisForms.FormPadrao = "FINANCEIRO";
            MenuSistema.menuPrincipal("FINANCEIRO.FrmCondicaoPagamentoDetalhe", "", "RETAGUARDA");
        }
    }
}
