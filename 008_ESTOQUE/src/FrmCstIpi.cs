using System;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Lista dos CST de IPI (tabela cst_ipi); as colunas vêm de formata_grade e o detalhe é FrmCstIpiDetalhe.
    /// </summary>
    public class FrmCstIpi : FrmCadPadrao
    {
        public FrmCstIpi()
        {
            Name = "FrmCstIpi";
            Text = "CST IPI";
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + new FormataGradeDAO().RetornaSql(Name) + " FROM cst_ipi (NOLOCK) ";
            carregaGrade(Name);
            campos.Add("cod_cst_ipi");
            campos.Add("nome_ipi");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_ipi";
            Formulario = new FrmCstIpiDetalhe();
            btnNovo.Click += (s, e) =>
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmCstIpiDetalhe", "", "RETAGUARDA");
            };
        }
    }
}
