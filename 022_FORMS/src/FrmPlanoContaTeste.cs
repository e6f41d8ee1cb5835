/*
 * Shows the chart of accounts as a tree and lets the user open, add under, or delete the selected
 * account. Each node's text is expected to start with the account code followed by a '-', and
 * every action takes the code from that prefix. Adding and deleting first pass through
 * ValidaTreeView and then ValidaInclusao, which reads the account row and applies the level,
 * account-type or child checks. The detail form is opened through UTEIS.MenuSistema.menuPrincipal
 * by its qualified type name. Whenever the form is activated, the tree is rebuilt from the
 * business layer.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace FORMS
{
    public partial class FrmPlanoContaTeste : FORMSPADRAO.FrmPadraoArvore
    {
        public FrmPlanoContaTeste()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the tree through the business layer and assigns the returned tree back to
        /// tvArvore; any failure is shown in a message box instead of being raised.
        /// </summary>
        private void CarregaArvore()
        {
            try
            {
                tvArvore = bll.CarregaArvore(tvArvore);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// The image list is attached before loading so node images resolve. Reloading on every
        /// activation makes the tree show records changed in the detail form once the user comes
        /// back.
        /// </summary>
        private void FrmPlanoContaTeste_Activated(object sender, EventArgs e)
        {
            tvArvore.ImageList = imageList1;
            CarregaArvore();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // The value is set before the detail form is opened; the empty second argument passes
            // no record id, so the form opens blank.
            UTEIS.UteisForms.FormPadrao = "FORMSPADRAO";
            UTEIS.MenuSistema.menuPrincipal("FORMS." + "FrmPlanoContaDetalhe", "", "RETAGUARDA");
        }
        /// <summary>
        /// Shared business object that CarregaArvore uses to fill the tree.
        /// </summary>
        BLL.PlanoContaBll bll = new BLL.PlanoContaBll();
        private void SelecionarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only when a node is both present and marked selected; otherwise the click does
            // nothing.
            if (tvArvore.SelectedNode != null && tvArvore.SelectedNode.IsSelected)
            {
                int Id = 0;
                try
                {
                    // The code is the node text before the first '-'. For "1.01 - Caixa" this
                    // gives "1.01 ". If there is no '-', IndexOf returns -1 and Substring throws,
                    // which the catch below reports.
                    Id = BLL.PlanoContaBll.PlanoContaId(tvArvore.SelectedNode.Text.ToString().Substring(0, tvArvore.SelectedNode.Text.ToString().IndexOf("-")));
                    UTEIS.MenuSistema.menuPrincipal("FORMS." + "FrmPlanoContaDetalhe", Id.ToString(), "RETAGUARDA");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Adds a child account under the selected node once ValidaTreeView("I") passes the level
        /// and type checks.
        /// </summary>
        private void incluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int Id = 0;

            if (ValidaTreeView("I"))
            {
                try
                {
                    // The parent code and the action are stored in static members of
                    // FrmPlanoContaDetalhe, so they must be set before the detail form is created
                    // and opened.
                    FrmPlanoContaDetalhe.CodPai = tvArvore.SelectedNode.Text.ToString().Substring(0, tvArvore.SelectedNode.Text.ToString().IndexOf("-"));
                    Id = BLL.PlanoContaBll.PlanoContaId(FrmPlanoContaDetalhe.CodPai);
                    FrmPlanoContaDetalhe.Acao = "I";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // This runs outside the try, so the form still opens after a caught error, with Id
                // left at 0.
                Formulario = new FrmPlanoContaDetalhe();
                UTEIS.MenuSistema.menuPrincipal("FORMS." + Formulario.Name, Id.ToString(), "RETAGUARDA");
            }

        }

        /// <summary>
        /// Common gate for include ("I") and delete ("D"): a node must be selected, and then
        /// ValidaInclusao decides. The same "select an account" message is shown for both kinds.
        /// </summary>
        private bool ValidaTreeView(string Tipo)
        {
            if (tvArvore.SelectedNode == null || tvArvore.SelectedNode.IsSelected == false)
            {
                MessageBox.Show("Tem que selecionar uma conta para inserir um nó.");
                return false;
            }

            if (!(ValidaInclusao(Tipo)))
            {
                return false;
            }

            return true;
        }
        private bool ValidaInclusao(string Tipo)
        {

            string texto = tvArvore.SelectedNode.Text.ToString();
            // The account code is the text before the first '-'; the node text must contain one.
            string codigo = texto.Substring(0, texto.IndexOf("-"));
            // Single quotes in the code are doubled so the value stays inside the SQL string
            // literal. For example, a code of 1.01 gives WHERE cod_conta = '1.01'.
            string filtro = " WHERE cod_conta = '" + codigo.Trim().Replace("'", "''") + "'";

            // Stays true when no row matches the filter, so an unknown code passes the check.
            bool OK = true;
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    foreach (POJOS.PlanoConta rm in new DAO.PlanoContaDAO(cn).TodosRegistros(filtro))
                    {
                        if (Tipo == "I")
                        {
                            // A code of 22 characters or more refuses any further child level.
                            if (rm.cod_conta.Length >= 22)
                            {
                                MessageBox.Show("Não é Permitido mais níveis.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                OK = false;
                                break;
                            }

                            // Accounts whose tipo_conta is "A" cannot take children.
                            if (rm.tipo_conta == "A")
                            {
                                MessageBox.Show("Não é possível criar uma conta sobre uma conta analítica.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                OK = false;
                                break;
                            }
                        }

                        if (Tipo == "D")
                        {
                            // ExcluirNo decides whether the node may go. A false result is
                            // reported as the account having child accounts.
                            if (ExluirNoTreeView(rm.cod_conta))
                            {
                                // Returns true straight away when ExcluirRegistro succeeds;
                                // otherwise the loop stops and OK, still true, is returned.
                                if (ExcluirRegistro(rm))
                                {
                                    return true;
                                }
                                break;
                            }
                            else
                            {
                                MessageBox.Show("Esta conta não pode ser excluída !Motivo: Possuí contas filhas.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return OK;
        }

        /// <summary>
        /// Opens its own connection and returns the DAO's ExcluirNo result for the code.
        /// </summary>
        private bool ExluirNoTreeView(string sCodConta)
        {
            bool sRetorno = false;
            DB.ConexaoSql bd = new DB.ConexaoSql();
            using (SqlConnection cn = bd.Open())
            {

                DAO.PlanoContaDAO dao = new DAO.PlanoContaDAO(cn);
                sRetorno = dao.ExcluirNo(sCodConta);
                bd.Close();
            }

            return sRetorno;
        }

        /// <summary>
        /// Asks for confirmation before deleting. It returns false only for a null record or a
        /// failed delete, so a declined confirmation still returns true.
        /// </summary>
        private bool ExcluirRegistro(POJOS.PlanoConta rm)
        {
            if (rm is null)
            {
                MessageBox.Show("Selecione a conta a ser excluída.");
                return false;
            }

            if (MessageBox.Show("Confirma a exclusão do Registro " + rm.cod_conta + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    DB.ConexaoSql bd = new DB.ConexaoSql();
                    using (SqlConnection cn = bd.Open())
                    {
                        DAO.PlanoContaDAO pr = new DAO.PlanoContaDAO(cn);
                        pr.ExcluirRegistro(rm);
                        MessageBox.Show("Plano de Conta: " + rm.plano_conta_id.ToString() + " - " + rm.descricao_conta + " excluído com sucesso!");
                    }
                    bd.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Erro :: " + ex.Message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The tree is reloaded only when the delete path in ValidaInclusao returns true.
        /// </summary>
        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ValidaTreeView("D"))
            {
                CarregaArvore();
            }
        }


    }

}
