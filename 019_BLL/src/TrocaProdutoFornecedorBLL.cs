/*
 * Business-layer operations for supplier product exchange records used by Windows Forms screens.
 * Every operation creates a ConexaoSql, opens a SqlConnection, builds a TrocaProdutoFornecedorDAO
 * on it and disposes the connection at the end of the call. Delete and save gate on
 * UteisForms.Permissoes with the login id from POJOS.ConfigRetaguarda. They then record an audit
 * row under the model's usuario_alteracao_id and confirm with a MessageBox. SalvarRegistro checks
 * the form through ValidaSalvar before touching the database, then picks update or insert from its
 * _acao text.
 */
using DAO;
using DB;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TrocaProdutoFornecedorBll : IBLL<POJOS.TrocaProdutoFornecedor>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false when the user lacks delete permission, and otherwise the DAO's result.
        /// Exceptions from the DAO or the audit call reach the caller.
        /// </summary>
        public bool ExcluirRegistro(POJOS.TrocaProdutoFornecedor model, string NomeForm)
        {
            bool _retorno = false;

            try
            {
                // validar permissão acesso   
                if (UteisForms.Permissoes("D", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    _retorno = new TrocaProdutoFornecedorDAO(connection).ExcluirRegistro(model);

                    // The audit user is model.usuario_alteracao_id rather than the session's
                    // IdUsuario, so whatever the caller left in that field is what gets recorded.
                    // The entry names the record id and produto_id.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Troca Produto Fornecedor", "Excluir o registro : " + model.troca_produto_fornecedor_id.ToString() + " produto : " + model.produto_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.troca_produto_fornecedor_id.ToString() + " produto : " + model.produto_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }

        public POJOS.TrocaProdutoFornecedor LocalizarRegistro(string Id)
        {
            POJOS.TrocaProdutoFornecedor _model = null;

            // Empty text returns null without a query. Text that fails ValidaConvertStringTOInt
            // also returns null, so only a convertible id reaches int.Parse and the DAO.
            if (Id == "")
            {
                return _model;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection connection = conexaoSql.Open())
                    {
                        _model = new TrocaProdutoFornecedorDAO(connection).LocalizarRegistro(int.Parse(Id));
                        // Close runs before the using block disposes the connection. On an
                        // exception only the dispose takes place.
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _model;
        }

        public bool SalvarRegistro(POJOS.TrocaProdutoFornecedor model, string _acao, Form Form, string NomeForm)
        {
            // Validation comes first, so a null form or a missing required field returns false
            // before a connection is opened.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool _retorno = false;

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection connection = conexaoSql.Open())
                {
                    TrocaProdutoFornecedorDAO ondemDAO = new TrocaProdutoFornecedorDAO(connection);

                    // An exact match on "alterar" selects update, checked with permission code
                    // "A". Anything else inserts, checked with code "I".
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The early return leaves the using block, which disposes the
                            // connection even though conexaoSql.Close() below is not reached.
                            return false;
                        }

                        ondemDAO.AtualizarRegistro(model);

                        // Audit type "1" marks this update. The insert branch uses "0" and
                        // ExcluirRegistro uses "2", with the same record id and product text.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Troca Produto Fornecedor", "Alterou o registro : " + model.troca_produto_fornecedor_id.ToString() + " produto : " + model.produto_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.troca_produto_fornecedor_id.ToString() + " produto : " + model.produto_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        ondemDAO.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Troca Produto Fornecedor", "Inseriu o registro : " + model.troca_produto_fornecedor_id.ToString() + " produto : " + model.produto_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.troca_produto_fornecedor_id.ToString() + " produto : " + model.produto_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }

                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The method name and message are logged through MsgErroException and then
                // rethrown, so a failed insert or update surfaces as an exception and never as
                // false.
                MsgErroException.GeraMsgException("Metodo : TrocaProdutoFornecedorBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return _retorno;
        }

        public bool ValidaSalvar(POJOS.TrocaProdutoFornecedor model, Form NomeForm)
        {
            // A null form means false. Otherwise campoObrigatorio on that form gives the answer.
            if (NomeForm == null)
            {
                return false;
            }

            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }

    }
}
