/*
 * Business rules for the table linking products to a price family, between WinForms screens and
 * the DAO layer. Each public operation opens its own SqlConnection through DB.ConexaoSql and
 * passes it to a DAO. Write operations check the user's permission through UteisForms.Permissoes,
 * write an audit row through AuditoriaDAO and show the outcome in a MessageBox. Saving runs form
 * validation first, then a duplicate-product check, and only then opens a connection. The static
 * helpers look up a product or a family-price id for lookup screens.
 */
using System;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>
    /// Implements the shared IBLL contract; it holds no fields, so every call builds its own
    /// connection and DAO.
    /// </summary>
    public class FamiliaPrecoProdutoBll : IBLL<FamiliaPrecoProduto>
    {
        #region IBLL<FamiliaPrecoProduto> Members
        /// <summary>
        /// Nothing to release, since connections are scoped to each method.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the DAO's delete result; a missing "D" permission returns false before any
        /// connection is opened.
        /// </summary>
        public bool ExcluirRegistro(FamiliaPrecoProduto model, string NomeForm)
        {
            bool Excluir = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection oConexao = conexaoSQL.Open())
                {
                    FamiliaPrecoProdutoDAO Aux = new FamiliaPrecoProdutoDAO(oConexao);
                    Excluir = Aux.ExcluirRegistro(model);
                    // Audit action code "2" marks a deletion; "1" and "0" in SalvarRegistro mark
                    // update and insert. The audit row and the success message follow the DAO call
                    // whatever Excluir holds.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Família Preço Produto", "Excluir o produto : " + model.produto_id, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Produto : " + model.produto_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Excluir;
        }

        /// <summary>
        /// Returns null for an empty Id, or when ValidaConvertStringTOInt rejects it, without
        /// touching the database; the DAO receives the Id still as a string.
        /// </summary>
        public FamiliaPrecoProduto LocalizarRegistro(string Id)
        {
            FamiliaPrecoProduto Registro = null;
            if (Id == "")
                return Registro;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                    using (SqlConnection oConexao = conexaoSQL.Open())
                    {
                        Registro = new FamiliaPrecoProdutoDAO(oConexao).LocalizarRegistro(Id);
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception E)
            {
                throw E;
            }
            return Registro;
        }

        /// <summary>
        /// Returns true only after an update or insert ran; validation, duplicate and permission
        /// failures show a message and return false.
        /// </summary>
        public bool SalvarRegistro(FamiliaPrecoProduto model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // A true result means another familia_preco_produto row already uses this produto_id
            // (the record's own id is passed too), so the save stops here.
            if (UteisForms.ValidarDuplicidade("familia_preco_produto_id", model.familia_preco_produto_id.ToString(), "produto_id", "familia_preco_produto", model.produto_id.ToString()))
            {
                MessageBox.Show("Produto : " + model.produto_id + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool Salvar = false;
            try
            {
                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection oConexao = conexaoSQL.Open())
                {
                    FamiliaPrecoProdutoDAO Aux = new FamiliaPrecoProdutoDAO(oConexao);
                    // Any _acao other than "alterar" is treated as an insert.
                    if (_acao == "alterar")
                    {
                        // The permission check runs after the connection is opened; returning here
                        // disposes it through the using block.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        Aux.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Família Preço Produto", "Alterou o produto : " + model.produto_id, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Produto : " + model.produto_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Salvar = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        Aux.InserirRegistro(model);                       
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Família Preço Produto", "Inseriu o produto : " + model.produto_id, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Produto : " + model.produto_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Salvar = true;
                    }

                    // Close is called on the wrapper before the using block disposes oConexao.
                    conexaoSQL.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is reported before the exception is rethrown, so callers still
                // see the failure.
                MsgErroException.GeraMsgException("Metodo : FamiliaPrecoProdutoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return Salvar;
        }

        /// <summary>
        /// False when no form is given or when campoObrigatorio reports an unfilled required field
        /// on it; model is not inspected.
        /// </summary>
        public bool ValidaSalvar(FamiliaPrecoProduto model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
        #endregion

        /// <summary>
        /// Tipo "C" searches by produto_id and "E" by ean_principal, both limited to the current
        /// company; any other Tipo leaves model null.
        /// </summary>
        public static Produto LocalizarProduto(string Tipo, string IdProduto)
        {
            Produto model = null;

            try
            {
                    DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                    using (SqlConnection oConexao = conexaoSQL.Open())
                    {
                        ProdutoDAO produtoDAO = new ProdutoDAO(oConexao);
                        if (Tipo == "C")
                            model = produtoDAO.LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa);
                        if (Tipo == "E")
                            model = produtoDAO.LocalizarRegistro(IdProduto, "ean_principal", null, UteisEmpresa.IdEmpresa);
                        conexaoSQL.Close();
                    }
            }
            catch (Exception E)
            {
                throw E;
            }
            return model;
        }

        /// <summary>
        /// Returns 0 when Descricao is not a whole number, before any connection is opened;
        /// otherwise returns whatever GetCodigo yields for the query.
        /// </summary>
        public static int FamiliaPrecoProdutoId(string Descricao)
        {
            int Retorno = 0;
            long produtoId;
            if (!long.TryParse(Descricao, out produtoId))
                return Retorno;
            try
            {
                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection oConexao = conexaoSQL.Open())
                {
                    UteisForms OUteisForms = new UteisForms(oConexao);
                    // The SQL is built from the parsed long, not from Descricao, so "123" becomes
                    // "... WHERE produto_id = 123".
                    string strSqlMunicipioId = " SELECT familia_preco_produto_id  FROM  familia_preco_produto WHERE produto_id = " + produtoId;
                    Retorno = OUteisForms.GetCodigo(strSqlMunicipioId);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return Retorno;

        }
    }
}
