using System;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Lista das alíquotas de ICMS do ECF (tabela aliquota_ecf); as colunas vêm de formata_grade e o detalhe é FrmAliquotaEcfDetalhe.
    /// </summary>
    public class FrmAliquotaEcf : FrmCadPadrao
    {
        public FrmAliquotaEcf()
        {
            Name = "FrmAliquotaEcf";
            Text = "Alíquotas ECF";
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + new FormataGradeDAO().RetornaSql(Name) + " FROM aliquota_ecf (NOLOCK) ";
            carregaGrade(Name);
            campos.Add("aliquota_ecf_id");
            campos.Add("cod_aliquota_ecf");
            campos.Add("nome_aliquota_ecf");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_aliquota_ecf";
            Formulario = new FrmAliquotaEcfDetalhe();
            btnNovo.Click += (s, e) =>
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmAliquotaEcfDetalhe", "", "RETAGUARDA");
            };
        }
    }
}
