/*
 * Manages price families (familia_preco) and builds a TreeView of families with their products.
 * Save, delete and lookup follow the usual flow: permission check, own connection from ConexaoSql,
 * DAO call, audit row and message box. SalvarRegistro relies on the action string from the caller.
 * CarregaArvore adds one root node per family, then calls CarregaDadosFilhos for each one. The
 * current parent node is passed between the two through the rootNode field. FamiliaPrecoId is a
 * static name-to-id lookup.
 */
using System;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using System.Data.SqlClient;
using UTEIS;

namespace BLL
{
    public class FamiliaPrecoBll : IBLL<POJOS.FamiliaPreco>
    {
        /// <summary>
        /// rootNode must point at the family node being filled before CarregaDadosFilhos runs,
        /// because children are added to it. Both fields are cleared once the tree is loaded.
        /// </summary>
        private TreeNode rootNode;
        private TreeNode states1;

        /// <summary>
        /// The caller's _acao decides the branch here: "alterar" updates, and any other value
        /// inserts. Field validation and the duplicate-name check run before a connection is
        /// opened.
        /// </summary>
        public bool SalvarRegistro(POJOS.FamiliaPreco model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Duplicate check on nome_familia_preco in table familia_preco, done together with the
            // current familia_preco_id.
            if (UteisForms.ValidarDuplicidade("familia_preco_id", model.familia_preco_id.ToString(), "nome_familia_preco", "familia_preco", model.nome_familia_preco))
            {
                MessageBox.Show("Família Preço : " + model.nome_familia_preco + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bool salvo = false;
            try
            {
                var conn = new ConexaoSql();
                using (var conSQL = conn.Open())
                {
                    FamiliaPrecoDAO objDAO = new FamiliaPrecoDAO(conSQL);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                        objDAO.AtualizarRegistro(model);

                        // The audit row and message identify the record by its name, not its id.
                        // Action codes are "1" for update and "0" for insert.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Família Preço", "Alterou o registro : " + model.nome_familia_preco.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nome_familia_preco.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvo = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }

                        objDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Família Preço", "Inseriu o registro : " + model.nome_familia_preco.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.nome_familia_preco.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvo = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : FamiliaPrecoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return salvo;
        }
        public bool ExcluirRegistro(POJOS.FamiliaPreco model, string NomeForm)
        {
            bool deletado = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (var conSQL = new ConexaoSql().Open())
                {
                    // Returns the DAO's result. The "2" audit row and the success message follow
                    // the DAO call whatever that result is.
                    deletado = new FamiliaPrecoDAO(conSQL).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Família Preço", "Excluir o registro : " + model.nome_familia_preco.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.nome_familia_preco.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return deletado;
        }
        public POJOS.FamiliaPreco LocalizarRegistro(string Id)
        {
            POJOS.FamiliaPreco model = null;
            // An empty id returns null, and a non-numeric id also returns null without reaching
            // the DAO.
            if (Id == "") { return model; }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (var conSQL = conn.Open())
                    {
                        model = new FamiliaPrecoDAO(conSQL).LocalizarRegistro(Id);
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }
        public bool ValidaSalvar(POJOS.FamiliaPreco model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            // The form's required fields are checked through campoObrigatorio. A false result
            // stops the save before the duplicate check.
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }
            return true;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// The tree is cleared before loading starts, so a failure leaves it empty or partly
        /// filled. On success the same TreeView that was passed in is returned. The outer
        /// connection stays open while each family's child load opens its own: three families mean
        /// one outer connection plus three inner ones in turn.
        /// </summary>
        public TreeView CarregaArvore(TreeView _tvFamiliaPreco)
        {
            TreeView retornaTela = null;
            string where = " order by nome_familia_preco";
            _tvFamiliaPreco.Nodes.Clear();
            try
            {
                var conn = new ConexaoSql();
                using (var conSQL = conn.Open())
                {
                    foreach (POJOS.FamiliaPreco objFamilia in new FamiliaPrecoDAO(conSQL).TodosRegistros(where))
                    {
                        rootNode = _tvFamiliaPreco.Nodes.Add(objFamilia.nome_familia_preco);
                        // Image index 0 marks family nodes and index 1 marks product nodes. Only
                        // the family nodes also set SelectedImageIndex.
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;
                        CarregaDadosFilhos(objFamilia.familia_preco_id);
                    }
                    conn.Close();
                    retornaTela = _tvFamiliaPreco;
                    rootNode = null;
                    states1 = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retornaTela;
        }
        private void CarregaDadosFilhos(int IdFamiliaPreco)
        {
            // The family id goes into the filter text as an integer. Each child is labelled "id -
            // EAN - name", in product-name order.
            string where = " where p.familia_preco_id   = " + IdFamiliaPreco.ToString() + "  order by p.nome_produto";
            try
            {
                var conn = new ConexaoSql();
                using (var conSQL = conn.Open())
                {
                    foreach (FamiliaPrecoProduto prod in new ProdutoDAO(conSQL).ProdutosFamiliaPreco(where))
                    {
                        states1 = rootNode.Nodes.Add(prod.produto_id.ToString() + " - " + prod.EanPrincipal + " - " + prod.NomeProduto);
                        states1.ImageIndex = 1;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // A child-load error is shown and swallowed, so that family keeps no children and
                // the loop moves on to the next family.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Looks up an exact name match bound as a parameter, with a null name sent as an empty
        /// string. If there is no row or the value is NULL, the result is 0. If several rows match,
        /// ExecuteScalar gives the first column of the first row.
        /// </summary>
        public static int FamiliaPrecoId(string Descricao)
        {
            int Id = 0;
            try
            {
                using (var conSQL = new ConexaoSql().Open())
                {
                    string SQL = " SELECT familia_preco_id "
                               + "  FROM  familia_preco WHERE nome_familia_preco = @nome_familia_preco";
                    using (var cmd = new SqlCommand(SQL, conSQL))
                    {
                        cmd.Parameters.AddWithValue("@nome_familia_preco", Descricao ?? "");
                        object resultado = cmd.ExecuteScalar();
                        Id = (resultado == null || resultado == DBNull.Value) ? 0 : Convert.ToInt32(resultado);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Id;
        }
    }
}
