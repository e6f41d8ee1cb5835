/*
 * Lists inventories from the inventario table in the standard search grid. The columns and the
 * select list come from the formata_grade settings for this form's Name, and rows are capped at
 * TotalMaximoRegistroPesquisa. Name is set first because RetornaSql and carregaGrade both take it.
 * Novo opens an empty FrmInventarioDetalhe through the menu.
 */
using System;
using DAO;
using FORMSPADRAO;
using POJOS;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Lista dos inventários de estoque (tabela inventario); as colunas vêm de formata_grade e o detalhe é FrmInventarioDetalhe.
    /// </summary>
    public class FrmInventario : FrmCadPadrao
    {
        public FrmInventario()
        {
            Name = "FrmInventario";
            Text = "Inventário";
            sSqlPadrao = " SELECT TOP " + ConfiguracaoSistema.TotalMaximoRegistroPesquisa + " " + new FormataGradeDAO().RetornaSql(Name) + " FROM inventario (NOLOCK) ";
            carregaGrade(Name);
            campos.Add("inventario_id");
            campos.Add("data_inventario");
            campos.Add("nome_inventario");
            sColunaTab = "Descrição";
            nomeDaColuna = "nome_inventario";
            Formulario = new FrmInventarioDetalhe();
            btnNovo.Click += (s, e) =>
            {
                UteisForms.FormPadrao = "ESTOQUE";
                MenuSistema.menuPrincipal("ESTOQUE.FrmInventarioDetalhe", "", "RETAGUARDA");
            };
        }
    }
}
