/*
 * Business layer for product groups. It adds a loader that fills a TreeView with three levels:
 * groups, their subgroups and those subgroups' categories, each level read by its own DAO over its
 * own connection. Besides the usual permission-checked delete, lookup and save with auditing,
 * saving can push the group's sales commission and default margin to its products. GrupoId
 * resolves a group name to its id. Records are audited under ConfigRetaguarda.IdUsuario.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class GrupoBll : IBLL<Grupo>, IDisposable
    {
        /// <summary>
        /// Current group node; carregaDadosTreeViewSubGrupo attaches subgroups under it, so it must
        /// be set before that call.
        /// </summary>
        private TreeNode rootNode;
        /// <summary>
        /// Current subgroup node; carregaDadosTreeViewCategoria adds categories beneath it.
        /// </summary>
        private TreeNode states1;
        private TreeNode child;
        /// <summary>
        /// The tree is cleared before the try, so a failed load leaves it empty. On success it
        /// returns the same TreeView, and on any exception it shows the text and returns null. The
        /// group query stays open while each group's subgroup and category queries open their own
        /// nested connections.
        /// </summary>
        public TreeView carregaDadosTreeViewGrupo(TreeView _tvArvore)
        {           

            TreeView retorno = null;
            string sSql =" order by nome_grupo";
            _tvArvore.Nodes.Clear();
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    GrupoDAO GrupoDAO = new GrupoDAO(vConn);
                    IList<Grupo> lista = GrupoDAO.TodosRegistros(sSql).ToList();
                    
                    foreach (Grupo grupo in lista)
                    {
                        // Group nodes use image 0 for both normal and selected state. Subgroups
                        // use 1 and categories 2, with no selected image set.
                        rootNode = _tvArvore.Nodes.Add(grupo.nome_grupo);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;
                        carregaDadosTreeViewSubGrupo(grupo.grupo_id);
                    }                    
                    conn.Close();

                    retorno = _tvArvore;
                    // The node fields are cleared so the next build starts without stale
                    // references.
                    rootNode = null;
                    states1 = null;
                    child = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            return retorno;
        }
        private void carregaDadosTreeViewSubGrupo(int IdGrupo)
        {

            // The fragment filters by alias s, which must match the alias in SubGrupoDAO's query.
            // The id is an int, so only digits are concatenated; for example, group 4 yields "
            // where s.grupo_id  = 4  order by s.nome_subgrupo".
            string sSql = " where s.grupo_id  = " + IdGrupo.ToString()+ "  order by s.nome_subgrupo";
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    SubGrupoDAO subGrupoDAO = new SubGrupoDAO(vConn);
                    IList<SubGrupo> lista = subGrupoDAO.TodosRegistros(sSql).ToList();

                    foreach (SubGrupo subGrupo in lista)
                    {
                        states1 = rootNode.Nodes.Add(subGrupo.nome_subgrupo);
                        states1.ImageIndex = 1;
                        carregaDadosTreeViewCategoria(subGrupo.subgrupo_id);
                    }
                    conn.Close();
                }                
            }
            catch (Exception ex)
            {
                // Errors here are shown and swallowed, so the caller keeps loading the remaining
                // groups.
                MessageBox.Show(ex.ToString());
            }

        }
        private void carregaDadosTreeViewCategoria(int IdSubGrupo)
        {

            // Same pattern as the subgroup query, with alias c for the category query.
            string sSql = " where c.subgrupo_id  = " + IdSubGrupo.ToString() + "  order by  c.nome_categoria";
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    CategoriaDAO categoriaDAO = new CategoriaDAO(vConn);
                    IList<Categoria> lista = categoriaDAO.TodosRegistros(sSql).ToList();

                    foreach (Categoria categoria in lista)
                    {
                        child = states1.Nodes.Add(categoria.NomeCategoria);
                        child.ImageIndex = 2;
                    }
                    conn.Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        
        public void Dispose()
        {
        }

        /// <summary>
        /// Checks the "D" permission before connecting, then deletes, audits with code "2" and
        /// shows the result; retorno is the DAO's return value.
        /// </summary>
        public bool ExcluirRegistro(Grupo model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection vConn = (new ConexaoSql()).Open())
                {
                    GrupoDAO grupoDAO = new GrupoDAO(vConn);

                    retorno = grupoDAO.ExcluirRegistro(model);
                    //gravar log de exclusão
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo", "Excluir o registro : " + model.grupo_id.ToString() + " com descrição : " + model.nome_grupo, NomeForm, "2", UteisEmpresa.IdEmpresa,null);
                    MessageBox.Show("Registro : " + model.grupo_id.ToString()+" com descrição : "+ model.nome_grupo+" excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Empty or non-numeric Id values give null without a query; a valid one such as "3" is
        /// parsed and looked up.
        /// </summary>
        public Grupo LocalizarRegistro(string Id)
        {
            Grupo bean = null;
            if (Id == "")
                return bean;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection vConn = conn.Open())
                    {
                        GrupoDAO grupoDAO = new GrupoDAO(vConn);
                        bean = grupoDAO.LocalizarRegistro(int.Parse(Id));
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bean;
        }

        /// <summary>
        /// Unlike the other entity saves, no success message is shown here. After the main save,
        /// product commissions and margins may be rewritten, each on a new connection. If one of
        /// those steps throws, the group row is already saved, yet the exception is still logged
        /// and rethrown.
        /// </summary>
        public bool SalvarRegistro(Grupo model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            if (UteisForms.ValidarDuplicidade("grupo_id", model.grupo_id.ToString(), "nome_grupo", "grupo", model.nome_grupo))
            {
                MessageBox.Show("Grupo : " + model.nome_grupo + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    GrupoDAO grupoDAO = new GrupoDAO(vConn);
                    // Only "alterar" updates; any other _acao inserts.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        grupoDAO.AtualizarRegistro(model);                       
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo", "Alterou o registro : " + model.grupo_id.ToString() + " com descrição : " + model.nome_grupo, NomeForm, "1", UteisEmpresa.IdEmpresa,null);

                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        grupoDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Grupo", "Inseriu o registro : " + model.grupo_id.ToString() + " com descrição : " + model.nome_grupo, NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        retorno = true;
                    }
                    conn.Close();
                    //atualizar tbm a comissao dos produtos daquele grupo com o valor as comissão de venda, caso o mesmo seja maior que 0
                    if (model.comissao_venda > 0)
                    {
                        // vConn was closed just above, so a separate connection is opened for this
                        // update.
                        using (SqlConnection vConn1 = (new ConexaoSql()).Open())
                        {
                            GrupoDAO grupoDAO1 = new GrupoDAO(vConn1);
                            grupoDAO1.AtualizarComissaoVendaProdutos(model);

                        }
                    }
                    //atualizar a margem padrao caso a mesma seja maior que 0 
                    if (model.margem_padrao > 0)
                    {
                        using (SqlConnection vConn1 = (new ConexaoSql()).Open())
                        {
                            GrupoDAO grupoDAO1 = new GrupoDAO(vConn1);
                            grupoDAO1.AtualizarMargensProdutos(model);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : GrupoBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        public bool ValidaSalvar(Grupo model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
        #region " PESQUISA CODIGO INTERNO USANDO DESCRICAO E GRUPO "

        /// <summary>
        /// Returns the id returned by GetCodigo for an exact name match. A null description is
        /// searched as an empty name.
        /// </summary>
        public static int GrupoId(string Descricao)
        {
            int retorno =0;
            try
            {
                using (SqlConnection vConn = (new ConexaoSql()).Open())
                {
                    UteisForms fomr = new UteisForms(vConn);

                    // Doubling single quotes keeps the name inside the SQL literal; for example,
                    // it's becomes 'it''s'.
                    string sSql = " SELECT grupo_id  FROM  grupo WHERE nome_grupo = '" + (Descricao ?? "").Replace("'", "''") + "'";
                    retorno = fomr.GetCodigo(sSql);                   
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }
        #endregion

    }
}
