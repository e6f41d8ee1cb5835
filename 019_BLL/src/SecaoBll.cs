/*
 * Business layer for Secao records, with the same flow as the other IBLL implementations. Each
 * operation checks a permission letter ("D", "A" or "I"), opens its own ConexaoSql connection,
 * calls SecaoDAO, writes an audit entry under "Seção" and shows a confirmation. SalvarRegistro
 * validates the form and rejects a duplicate nome_secao before connecting, then branches on _acao.
 * Audit entries take the user from model.usuario_alteracao_id. Save failures are logged through
 * MsgErroException and rethrown, while delete and lookup failures are rethrown without logging.
 */
using System;
using DAO;
using POJOS;
using UTEIS;
using DB;

namespace BLL
{
    public class SecaoBll : IBLL<Secao>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false with a message when the "D" permission is missing. Otherwise it returns
        /// the DAO's result, after recording audit code "2" and showing the success message.
        /// </summary>
        public bool ExcluirRegistro(Secao model, String NomeForm)
        {
            Boolean retorno = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    System.Windows.Forms.MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    SecaoDAO dao = new SecaoDAO(conexao);
                    retorno = dao.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Seção", "Excluir o registro : " + model.secao_id.ToString() + " com descrição : " + model.nome_secao, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    System.Windows.Forms.MessageBox.Show("Registro : " + model.secao_id.ToString() + " com descrição : " + model.nome_secao + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;

        }

        /// <summary>
        /// An empty Id, or one ValidaConvertStringTOInt rejects, returns null without a query.
        /// Otherwise the parsed integer, e.g. "15" as 15, is looked up through the DAO, which may
        /// also return null.
        /// </summary>
        public Secao LocalizarRegistro(String Id)
        {
            Secao retorno = null;
            if (Id == "")
            {
                return retorno;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conSQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                    {
                        SecaoDAO dao = new SecaoDAO(conexao);

                        retorno = dao.LocalizarRegistro(int.Parse(Id));

                        conSQL.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;
        }

        /// <summary>
        /// Returns false early when validation fails or the name already exists. The update and
        /// insert permission checks come later, inside the open connection.
        /// </summary>
        public bool SalvarRegistro(Secao model, string _acao, System.Windows.Forms.Form Form, String NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            // The duplicate check receives secao_id alongside nome_secao and the table name. A
            // match shows an error-icon message and blocks the save.
            if (UteisForms.ValidarDuplicidade("secao_id", model.secao_id.ToString(), "nome_secao", "secao", model.nome_secao))
            {
                System.Windows.Forms.MessageBox.Show("Seção : " + model.nome_secao + " já existe!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            Boolean retorno = false;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    SecaoDAO dao = new SecaoDAO(conexao);
                    // Only exactly "alterar" takes the update path; any other string, or null,
                    // inserts.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.AtualizarRegistro(model);
                        // Update audit entries use action code "1"; the insert branch below uses
                        // "0".
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Seção", "Alterou o registro : " + model.secao_id.ToString() + " com descrição : " + model.nome_secao, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.secao_id.ToString() + " com descrição : " + model.nome_secao + " alterado com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        retorno = true;

                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Seção", "Inseriu o registro : " + model.secao_id.ToString() + " com descrição : " + model.nome_secao, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.secao_id.ToString() + " com descrição : " + model.nome_secao + " inserido com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    conSQL.Close();
                }
            }
            catch (Exception e)
            {
                // The message names SecaoBll.SalvarRegistro and the exception text, and it is
                // logged before the exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : SecaoBll.SalvarRegistro" + "\n" + " Erro :" + e.Message);
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// A null form fails, otherwise the result is whatever campoObrigatorio reports for that
        /// form. The Secao model is not examined.
        /// </summary>
        public bool ValidaSalvar(Secao model, System.Windows.Forms.Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }
    }
}
