/*
 * Shows the product group tree and opens the detail form for the node that is double-clicked. The
 * tree is reloaded every time the form is activated, so changes saved in a detail form appear on
 * return. A node's depth chooses the form and the id lookup, both taken from the node's text.
 */
using System;
using System.Windows.Forms;
using BLL;
using FORMSPADRAO;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Árvore de grupos, subgrupos e categorias de produto (GrupoBll monta a árvore); o duplo clique
    /// abre o cadastro do nível escolhido e Novo abre um grupo novo.
    /// </summary>
    public class FrmGrupoSubgrupoCategoria : FrmPadraoArvore
    {
        private readonly GrupoBll bll = new GrupoBll();

        public FrmGrupoSubgrupoCategoria()
        {
            Name = "FrmGrupoSubgrupoCategoria";
            Text = "Grupos, subgrupos e categorias";
            btnRelatorio.Visible = false;
            // A null result from the reload keeps the current tree.
            Activated += (s, e) => tvArvore = bll.carregaDadosTreeViewGrupo(tvArvore) ?? tvArvore;
            tvArvore.NodeMouseDoubleClick += (s, e) => Abrir(e.Node);
            btnNovo.Click += (s, e) => AbreDetalhe(new FrmGrupoDetalhe(), "");
        }

        private void Abrir(TreeNode no)
        {
            if (no == null) return;
            // Level 0 is a group and level 1 a subgroup. Every deeper level is treated as a
            // category.
            switch (no.Level)
            {
                case 0: AbreDetalhe(new FrmGrupoDetalhe(), GrupoBll.GrupoId(no.Text).ToString()); break;
                case 1: AbreDetalhe(new FrmSubGrupoDetalhe(), SubGrupoBll.SubGrupoId(no.Text).ToString()); break;
                default: AbreDetalhe(new FrmCategoriaDetalhe(), CategoriaBll.CategoriaId(no.Text).ToString()); break;
            }
        }

        private void AbreDetalhe(Form detalhe, string codigo)
        {
            // Formulario is set before menuPrincipal opens the form named "ESTOQUE." plus the
            // detail's Name. An empty code opens a new record.
            Formulario = detalhe;
            UteisForms.FormPadrao = "ESTOQUE";
            MenuSistema.menuPrincipal("ESTOQUE." + detalhe.Name, codigo, "RETAGUARDA");
        }
    }
}
