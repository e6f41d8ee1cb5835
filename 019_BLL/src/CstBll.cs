/*
 * Business layer for CST codes that connects a Windows Forms screen to CstDAO and also fills a
 * TreeView of CST codes with their CFOP pairings. Record operations follow the same pattern as the
 * other layers: permission check, own SQL connection, DAO call, audit row and message box. Here
 * the insert-or-update choice comes from the database rather than the caller. The tree loader
 * walks every CST and, for each one, queries ValidaCstCfopDAO on a second connection. The two
 * loaders share the node under construction through the rootNode field.
 */
using DAO;
using DB;
using POJOS;

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL {
    public class CstBll : IBLL<Cst> , IDisposable
    {
        #region IDisposable Members

        /// <summary>
        /// Nothing to release; the TreeNode fields are cleared by carregaDadosTreeViewCst itself.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        public Boolean ExcluirRegistro(Cst model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                // A refused delete right returns false before any connection is opened.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    ret = new CstDAO(Conn).ExcluirRegistro(model);
                    // The audit text identifies the record by cod_cst and uses the session user
                    // ConfigRetaguarda.IdUsuario.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST", "Excluir o registro : " + model.cod_cst.ToString() , NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.cod_cst.ToString()  + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Errors from the delete or the audit insert are passed on to the caller.
                throw ex;
            }

            return ret;
        }

        public Cst LocalizarRegistro(string Id)
        {
            Cst model = null;
            if (Id == "")
            {
                return model;
            }

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {
                    var conexao = new ConexaoSql();
                    using (SqlConnection Conn = conexao.Open())
                    {
                        // The DAO takes the key as a string, but the Id must first pass
                        // ValidaConvertStringTOInt; otherwise null is returned.
                        model = new CstDAO(Conn).LocalizarRegistro(Id);
                        conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;


        }
        public Boolean SalvarRegistro(Cst model, String _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            // The _acao passed by the caller is overwritten: when InsertUpdate on column cod_cst
            // of table cst returns true, the save updates, otherwise it inserts.
            if (UteisForms.InsertUpdate("cod_cst", "cst", model.cod_cst))
                _acao = "alterar";
            else
                _acao = "incluir";

            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            // The key column and the name column are both cod_cst, and the value compared is
            // cod_cst itself.
            if (UteisForms.ValidarDuplicidade("cod_cst", model.cod_cst.ToString(), "cod_cst", "cst", model.cod_cst) == true)
            {
                MessageBox.Show("CST : " + model.cod_cst + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Boolean retorno = false;
            try
            {

                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {
                    CstDAO dao = new CstDAO(Conn);


                    // _acao can only be "alterar" or "incluir" at this point because of the
                    // override at the top of the method.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST", "Alterou o registro : " + model.cod_cst.ToString() , NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cod_cst.ToString()  + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin,"R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        
                        // The audit row after the insert is keyed by the same cod_cst the user
                        // typed.
                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST", "Inseriu o registro : " + model.cod_cst.ToString() , NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        MessageBox.Show("Registro : " + model.cod_cst.ToString()  + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is passed to MsgErroException.GeraMsgException before the
                // exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : CstBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return retorno;
        }


        /// <summary>
        /// Metodo de validação dos dados
        /// </summary>
        /// <param name="model"></param>
        /// <param name="NomeForm"></param>
        /// <returns></returns>
        public Boolean ValidaSalvar(Cst model, Form NomeForm)
        {
            // A null form fails validation, and SalvarRegistro returns false.
            if (NomeForm == null)
            {
                return false;
            }

            // Only the form's required fields are checked; the model is not inspected.
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Holds the CST node being filled; carregaDadosTreeViewCfop adds children to it, so it
        /// must be set before that call.
        /// </summary>
        TreeNode rootNode;
        /// <summary>
        /// Last CFOP child added; cleared together with rootNode once the tree is built.
        /// </summary>
        TreeNode states1;
        public TreeView carregaDadosTreeViewCst(TreeView _tvCst)
        {
            TreeView retornoTreeView = null;
            string Order = " order by cod_cst";
            // Clearing happens before the try, so the old nodes are gone even if loading then
            // fails.
            _tvCst.Nodes.Clear();
            try
            {
                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {
                    foreach (var CST in new CstDAO(Conn).TodosRegistros(Order))
                    {


                        // Each CST becomes a top-level node labelled "code - name"; for example,
                        // cod_cst "10" with nome_cst "X" gives "10 - X".
                        rootNode = _tvCst.Nodes.Add(CST.cod_cst  + " - " + CST.nome_cst);
                        rootNode.ImageIndex = 0;
                        rootNode.SelectedImageIndex = 0;
                        // Each call opens another connection while this one is still open and runs
                        // one query per CST.
                        carregaDadosTreeViewCfop(CST.cod_cst );





                    }




                    conexao.Close();
                    retornoTreeView = _tvCst;
                    rootNode = null;
                    states1 = null;
                }
            }
            catch (Exception ex)
            {
                // On failure the exception text is shown and null is returned, and any nodes
                // already added stay in the tree.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
            return retornoTreeView;



        }
        private void carregaDadosTreeViewCfop(string CST)
        {
            // Quotes inside the CST are doubled before it is placed in the where clause; for
            // example, 0'1 becomes cod_cst = '0''1', and a null CST matches cod_cst = ''.
            string Order = " where cod_cst   = '" + (CST ?? "").Replace("'", "''") + "'";
                    Order = Order + "  order by cod_cst , cfop , tipo  ";
            try
            {
                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {

                    foreach (var CfopCST in new ValidaCstCfopDAO(Conn).TodosRegistros(Order))
                    {




                        // The child label joins cod_cst, cfop and tipo with " - ", and image index
                        // 1 sets the child apart from the root's 0.
                        states1 = rootNode.Nodes.Add(CfopCST.cod_cst + " - " + CfopCST.cfop + " - " + CfopCST.tipo);
                        states1.ImageIndex = 1;




                    }




                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown and swallowed, so the outer loop moves on to the next CST.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

        }
    }
}
