/*
 * Manages stock locations. The IBLL<LocalEstoque> members delete, find and save a location using a
 * permission check, an audit entry and a confirmation message. A second group makes sure every
 * product has a ProdutoEstoque row for a given location: gerarLocalEstoqueProdutos walks the
 * product list and calls atualizarProdutos once per product. Each of those calls opens its own
 * connection while the outer one stays open. Errors in this second group are shown in message
 * boxes instead of being rethrown.
 */
using System;
using POJOS;
using DAO;
using DB;
using System.Data.SqlClient;
using System.Windows.Forms;
using POS.UTIL;
using UTEIS;

namespace BLL
{
    public class LocalEstoqueBll :IBLL<POJOS.LocalEstoque>
    {
         public void Dispose() { }
        #region IBLL<LocalEstoque> Members

        /// <summary>
        /// The "D" permission is checked before a connection opens. The audit entry records
        /// model.usuario_alteracao_id as the acting user, not the logged-in user, so the model has
        /// to carry that id.
        /// </summary>
        public bool ExcluirRegistro(LocalEstoque model, string NomeForm)
        {
            bool Ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (SqlConnection con = new ConexaoSql().Open())
                {
                    Ret = new LocalEstoqueDAO(con).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Local de Estoque",
                        "Excluir o registro : " + model.local_estoque_id.ToString() + " com descrição : " + model.nome, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.local_estoque_id.ToString() + " com descrição : " + model.nome + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }

            }
            catch (System.Exception x)
            {
                throw x;

            }
            return Ret;
        }

        /// <summary>
        /// Returns null for an empty id or one that fails the integer check; only valid ids reach
        /// int.Parse and the DAO.
        /// </summary>
        public LocalEstoque LocalizarRegistro(string Id)
        {
            LocalEstoque Ret = null;

            if (Id == "")
                return Ret;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql c = new ConexaoSql();
                    using (SqlConnection con = c.Open())
                    {
                        Ret = new LocalEstoqueDAO(con).LocalizarRegistro(int.Parse(Id));
                        c.Close();
                    }
                }

            }
            catch (Exception x)
            { throw x; }
            return Ret;
        }

        /// <summary>
        /// Checks run in order: required fields, then a duplicate nome in local_estoque (the
        /// current id is passed along), then the "A" or "I" permission depending on whether _acao
        /// is exactly "alterar". A reported duplicate stops the save with an error naming the
        /// location.
        /// </summary>
        public bool SalvarRegistro(LocalEstoque model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            if (UteisForms.ValidarDuplicidade("local_estoque_id", model.local_estoque_id.ToString(), "nome", "local_estoque", model.nome))
            {
                MessageBox.Show("Local de Estoque : " + model.nome + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool Ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    LocalEstoqueDAO bDao = new LocalEstoqueDAO(openCon);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        bDao.AtualizarRegistro(model);
                        // As with delete, the audit user comes from model.usuario_alteracao_id;
                        // the codes are "1" for update and "0" for insert.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Local de Estoque", "Alterou o registro : " + model.local_estoque_id.ToString() + " com descrição : " + model.nome, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.local_estoque_id.ToString() + " com descrição : " + model.nome + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        bDao.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Local de Estoque", "Inseriu o registro : " + model.local_estoque_id.ToString() + " com descrição : " + model.nome, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.local_estoque_id.ToString() + " com descrição : " + model.nome + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception x)
            {
                // The failure is logged before the rethrow, so the caller still receives the
                // exception.
                MsgErroException.GeraMsgException("Metodo : LocalEstoqueBll.SalvarRegistro\n Erro :" + x.Message);
                throw x;
            }
            return Ret;
        }

        public bool ValidaSalvar(LocalEstoque model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;

        }

        #endregion

        #region LocalEstoqueProduto

        /// <summary>
        /// Because atualizarProdutos catches its own failures, one bad product does not stop the
        /// loop. This catch only sees failures from opening the connection or loading the product
        /// list, and shows the full exception text.
        /// </summary>
        public void gerarLocalEstoqueProdutos(int IdLocalEstoque)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    ProdutoDAO pDao = new ProdutoDAO(openCon);
                    int lacos = 0;
                    foreach (Produto item in pDao.buscaIdProdutos(""))
                    {
                        lacos++;
                        atualizarProdutos(item.produto_id,IdLocalEstoque);
                        // Overwritten after each product. For example, the third product visited,
                        // with id 42, leaves "Processando Produto Id: 42     Processados: 3", so
                        // code reading this static field sees the latest id and running count.
                        UteisForms._MensagemProcessamento = "Processando Produto Id: " + item.produto_id.ToString() + "     Processados: " + lacos.ToString();
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Diamante Sistema", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inserts a ProdutoEstoque row for the product and location only when LocalizarEstoque
        /// returns null, and leaves existing rows untouched. A new row is given just the two ids;
        /// every other field keeps its ProdutoEstoque default.
        /// </summary>
        public void atualizarProdutos(int IdProduto, int IdLocalEstoque)
        {
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    ProdutoEstoqueDAO peDao = new ProdutoEstoqueDAO(openCon);
                    ProdutoEstoque peModel = new ProdutoEstoque();
                    try
                    {
                        peModel = peDao.LocalizarEstoque(IdProduto, IdLocalEstoque);
                        if(peModel==null)
                        {
                            peModel = new ProdutoEstoque();
                            peModel.IdLocalEstoque = IdLocalEstoque;
                            peModel.IdProduto = IdProduto;
                            peDao.InserirRegistro(peModel, null);
                        }                
                    }
                    catch (Exception)
                    {
                        // The rethrow passes any lookup or insert failure to the outer catch. That
                        // catch shows the product id and then the error message in two boxes, so
                        // no exception leaves this method.
                        throw;
                    }
                   
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(IdProduto.ToString());
                MessageBox.Show(" Erro :: " + ex.Message);
            }
}
        #endregion

 }

}
