using System;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Lista dos gêneros de item do SPED (tabela genero_sped); as colunas vêm de formata_grade e o detalhe é FrmGeneroSpedDetalhe.
    /// </summary>
    public class FrmGeneroSped : FrmCadPadrao
    {
        public FrmGeneroSped()
        {
            Name = "FrmGeneroSped";
            Text = "Gênero SPED";
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + new FormataGradeDAO().RetornaSql(Name) + " FROM genero_sped (NOLOCK) ";
            carregaGrade(Name);
            campos.Add("genero_sped_id");
            campos.Add("cod_genero_sped");
            campos.Add("nome_genero_sped");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_genero_sped";
            Formulario = new FrmGeneroSpedDetalhe();
            btnNovo.Click += (s, e) =>
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmGeneroSpedDetalhe", "", "RETAGUARDA");
            };
        }
    }
}
