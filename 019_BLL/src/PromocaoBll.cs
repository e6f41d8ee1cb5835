/*
 * Connects the promotion screens to the DAO layer for promotions and for the product rows priced
 * inside them, wrapping each DAO call in a permission check, an audit entry and a message box for
 * the user. Every public method opens its own SqlConnection through DB.ConexaoSql and disposes it
 * before returning, so no connection or other state is kept between calls. The company comes from
 * the static UteisEmpresa.IdEmpresa and the login from ConfigRetaguarda.IdLogin. Saves run in this
 * order: validate, check for duplicates, check permission, call the DAO, write the audit row, then
 * show the success message.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using POJOS;
using UTEIS;
using DAO;

namespace BLL
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; promotion headers and their
    /// ProdutoPromocao rows are handled by separate groups of methods.
    /// </summary>
    public class PromocaoBll
    {
        #region IDisposable Members

        /// <summary>
        /// The body is empty, so disposing releases nothing; each method's using block already
        /// disposes the connection it opened.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Promoção

        /// <summary>
        /// Deletion needs the "D" permission for NomeForm and the logged-in user. On refusal a
        /// message is shown, no connection is opened and false is returned. Otherwise the result is
        /// whatever PromocaoDAO.ExcluirRegistro returned, and the audit row is written with action
        /// code "2" under model.usuario_alteracao_id.
        /// </summary>
        public bool ExcluirRegistro(Promocao model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else
                {
                    using (SqlConnection pg = new DB.ConexaoSql().Open())
                    {
                        retorno = new PromocaoDAO(pg).ExcluirRegistro(model);
                        // AuditoriaDAO.InsereRegistro is a static call that is not given pg; its
                        // text uses the id and name held in the model.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Excluir o registro : " + model.promocao_id.ToString() + " com descrição : " + model.nome_promocao, NomeForm, "2", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.promocao_id.ToString() + " com descrição : " + model.nome_promocao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Returns null without opening a connection when Id is empty or when
        /// UteisForms.ValidaConvertStringTOInt rejects it; for "12" it returns
        /// PromocaoDAO.LocalizarRegistro(12).
        /// </summary>
        public Promocao LocalizarRegistro(string Id)
        {
            Promocao model = null;
            if (Id == "")
                return model;
            try
            {
                // A string this check rejects is never passed to int.Parse.
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection pg = con.Open())
                    {
                        model = new PromocaoDAO(pg).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Returns 0 for every refusal (form validation, duplicate name, missing permission) and
        /// otherwise model.promocao_id, read after the DAO call. _acao equal to "alterar" updates;
        /// any other value, including null or "Alterar", inserts.
        /// </summary>
        public int SalvarRegistro(Promocao model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return 0;
            // The duplicate test runs before the permission check and before a connection is
            // opened. It passes the key column with the model's own id, plus the name column and
            // the table; a true result stops the save.
            if (UteisForms.ValidarDuplicidade("promocao_id", model.promocao_id.ToString(), "nome_promocao", "promocao", model.nome_promocao))
            {
                MessageBox.Show("Promoção : " + model.nome_promocao + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            int retorno = 0;
            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection pg = con.Open())
                {
                    PromocaoDAO DAO = new PromocaoDAO(pg);
                    if (_acao == "alterar")
                    {
                        // Updating needs the "A" permission and inserting needs "I"; returning
                        // from inside the using block still disposes the connection.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 0;
                        }
                        else
                        {
                            DAO.AtualizarRegistro(model);
                            // Audit code "1" marks an update here and "0" marks the insert below.
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Alterou o registro : " + model.promocao_id.ToString() + " com descrição : " + model.nome_promocao, NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.promocao_id.ToString() + " com descrição : " + model.nome_promocao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            retorno = model.promocao_id;
                        }
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return 0;
                        }
                        else
                        {
                            DAO.InserirRegistro(model);
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Inseriu o registro : " + model.promocao_id.ToString() + " com descrição : " + model.nome_promocao, NomeForm, "0", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.promocao_id.ToString() + " com descrição : " + model.nome_promocao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // promocao_id is read after InserirRegistro, so any value the DAO
                            // writes back into the model is what the caller receives.
                            retorno = model.promocao_id;
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException with the method name as a prefix
                // and is then rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : PromocaoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return retorno;
        }


        /// <summary>
        /// Returns false when no form is given or when UteisForms.campoObrigatorio rejects it, so
        /// the form's controls are checked, not the fields of model.
        /// </summary>
        public bool ValidaSalvar(Promocao model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;
        }

        /// <summary>
        /// Gets one promotion's product rows for the current company; there is no try/catch, so
        /// errors from opening the connection or from the DAO reach the caller unchanged.
        /// </summary>
        public DataTable carregaDadosProdutoPromocao(int IdPromocao)
        {
            DataTable dt = null;
            using (SqlConnection pg = new DB.ConexaoSql().Open())
            {
                dt = new ProdutoPromocaoDAO(pg).getDataTable(IdPromocao, UteisEmpresa.IdEmpresa);
            }
            return dt;
        }

        /// <summary>
        /// Unlike carregaDadosProdutoPromocao, this passes only the product id and no company id.
        /// </summary>
        public DataTable carregaDadosProdutoConsulta(int IdProduto)
        {
            DataTable dt = null;
            using (SqlConnection pg = new DB.ConexaoSql().Open())
            {
                dt = new ProdutoPromocaoDAO(pg).getDataTable2(IdProduto);
            }
            return dt;
        }

        /// <summary>
        /// The checks run in order and the first failure shows its own error box and returns false;
        /// -1 marks a missing row id or product id. For example, IdProduto = 5 with Preco = 0
        /// passes the first two checks and fails the price check.
        /// </summary>
        public bool validaSalvarProdutoPromocao(ProdutoPromocao rm)
        {
            if (rm.IdProdutoPromocao == -1)
            {
                MessageBox.Show("Necessário existir uma promoção!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (rm.IdProduto == -1)
            {
                MessageBox.Show("Necessário existir um produto!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (rm.Preco <= 0)
            {
                MessageBox.Show("Valor tem que ser maior que 0 (zero)!", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public bool SalvarRegistroProdutoPromocao(ProdutoPromocao model, string _acao, string NomeForm)
        {
            if (!validaSalvarProdutoPromocao(model)) { return false; }

            // The conflict checks run only for positive product ids; an IdProduto of 0, or a
            // negative one other than -1, passes validation and skips both.
            if (model.IdProduto > 0)
            {
                // The "produto" table is checked first and then "produto_promocao_combo"; any
                // count above 0 blocks the save with its own message.
                if (UteisForms.ValidarDuplicidadePromocao(model.IdProduto, "produto", 0) > 0)
                {
                    MessageBox.Show("Este Produto não pode participar da Promoção Semanal \n proque ele já está incluso na Promoção por quantidade !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (UteisForms.ValidarDuplicidadePromocao(model.IdProduto, "produto_promocao_combo", 0) > 0)
                {
                    MessageBox.Show("Este Produto não pode participar da Promoção Semanal \n proque ele já está incluso na Promoção Combo !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            bool retorno = false;
            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection pg = con.Open())
                {
                    ProdutoPromocaoDAO DAO = new ProdutoPromocaoDAO(pg);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        else
                        {
                            DAO.AtualizarRegistro(model);
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Alterou o registro : " + model.IdProdutoPromocao.ToString() + " do produto : " + model.IdProduto.ToString() + " Valor: " + model.Preco.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.IdProdutoPromocao.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            retorno = true;
                        }
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        else
                        {
                            DAO.InserirRegistro(model);
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Inseriu o registro : " + model.IdProdutoPromocao.ToString() + " do produto : " + model.IdProduto.ToString() + " Valor: " + model.Preco.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.IdProduto.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            retorno = true;
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Same permission, delete, audit and message sequence as ExcluirRegistro, but through
        /// ProdutoPromocaoDAO; the audit text and the message name the row by model.IdPromocao.
        /// </summary>
        public bool ExcluirRegistroProdutoPromocao(ProdutoPromocao model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else
                {
                    using (SqlConnection pg = new DB.ConexaoSql().Open())
                    {
                        retorno = new ProdutoPromocaoDAO(pg).ExcluirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Promoção", "Excluir o registro : " + model.IdPromocao.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.IdPromocao.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Looks the product up by the produto_id column within the current company, after the same
        /// empty and integer gates as the other lookups; the id is passed on as the original
        /// string.
        /// </summary>
        public Produto LocalizarRegistroProduto(string IdProduto)
        {
            Produto model = null;
            if (IdProduto == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(IdProduto))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection pg = con.Open())
                    {
                        model = new ProdutoDAO(pg).LocalizarRegistro(IdProduto, "produto_id",null, UteisEmpresa.IdEmpresa, false);
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Identical to LocalizarRegistroProduto except that true, not false, is passed as the last
        /// argument of ProdutoDAO.LocalizarRegistro.
        /// </summary>
        public Produto LocalizarRegistroProdutoAtivos(string IdProduto)
        {
            Produto model = null;
            if (IdProduto == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(IdProduto))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection pg = con.Open())
                    {
                        model = new ProdutoDAO(pg).LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, true);
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }

        /// <summary>
        /// Finds one product-promotion row by its integer id; empty or rejected input returns null
        /// without opening a connection.
        /// </summary>
        public ProdutoPromocao LocalizarProdutoPromocao(string IdProdutoPromocao)
        {
            ProdutoPromocao model = null;
            if (IdProdutoPromocao == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(IdProdutoPromocao))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection pg = con.Open())
                    {
                        model = new ProdutoPromocaoDAO(pg).LocalizarRegistro(int.Parse(IdProdutoPromocao));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }


        #endregion
    }
}
