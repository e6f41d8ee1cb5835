/*
 * Shows CSTs as root nodes with their validated CFOPs as children, and opens the CST-CFOP
 * validation detail from them. The tree is rebuilt on every activation, so changes made in the
 * detail appear on return. Abrir puts the CST into the detail's static Cst and, for a child node,
 * looks up the validation id. It then opens the detail through the system menu with that id, or
 * with an empty id for a new record.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using BLL;
using DAO;
using DB;
using FORMSPADRAO;
using UTEIS;

namespace ESTOQUE
{
    /// <summary>
    /// Árvore dos CST com os CFOP validados para cada um (CstBll monta a árvore). O duplo clique num
    /// CFOP abre a sua validação; num CST, ou Novo com um CST escolhido, abre uma validação nova já
    /// com o CST (FrmCstValidacaoCfopDetalhe.Cst).
    /// </summary>
    public class FrmCst : FrmPadraoArvore
    {
        private readonly CstBll bll = new CstBll();

        public FrmCst()
        {
            Name = "FrmCst";
            Text = "CST x CFOP";
            btnRelatorio.Visible = false;
            // If the BLL returns null, the current tree is kept.
            Activated += (s, e) => tvArvore = bll.carregaDadosTreeViewCst(tvArvore) ?? tvArvore;
            tvArvore.NodeMouseDoubleClick += (s, e) => Abrir(e.Node);
            // Novo passes the selected node only when it is a CST (level 0). For any other
            // selection the new validation starts without a CST.
            btnNovo.Click += (s, e) => Abrir(tvArvore.SelectedNode?.Level == 0 ? tvArvore.SelectedNode : null);
        }

        /// <summary>
        /// Returns the trimmed index-th piece of a node text split on " - ", or "" when there are
        /// fewer pieces. For example, "A - B - C" with index 1 gives "B".
        /// </summary>
        private static string Parte(string texto, int indice)
        {
            string[] partes = texto.Split(new[] { " - " }, StringSplitOptions.None);
            return partes.Length > indice ? partes[indice].Trim() : "";
        }

        private void Abrir(TreeNode no)
        {
            string codigo = "";
            // Cst is static, so it must be set before the detail form is created and opened below.
            FrmCstValidacaoCfopDetalhe.Cst = no == null ? "" : Parte(no.Text, 0);
            // A CFOP node's text is matched as CST, CFOP and type, in that order, against every
            // validation row. The first row whose three values match gives the id.
            if (no != null && no.Level == 1)
            {
                try
                {
                    using (SqlConnection conn = new ConexaoSql().Open())
                    {
                        var validacao = new ValidaCstCfopDAO(conn).TodosRegistros(" order by cod_cst , cfop , tipo ")
                            .FirstOrDefault(v => v.cod_cst == Parte(no.Text, 0) && v.cfop == Parte(no.Text, 1) && v.tipo == Parte(no.Text, 2));
                        if (validacao != null) codigo = validacao.validacaocstcfop_id.ToString();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // After a lookup error the detail is not opened.
                    return;
                }
            }
            Formulario = new FrmCstValidacaoCfopDetalhe();
            UteisForms.FormPadrao = "ESTOQUE";
            // The menu is keyed by the detail form's Name. An empty code opens it as a new record.
            MenuSistema.menuPrincipal("ESTOQUE." + Formulario.Name, codigo, "RETAGUARDA");
        }
    }
}
