/*
 * Business rules for operation records in a Windows Forms back office. Each public method checks
 * the logged-in user's permission for the calling form and opens its own SQL connection. It then
 * hands persistence to OperacaoDAO, writes an audit entry and tells the user the outcome in a
 * message box. Saving first validates the form's required fields and rejects duplicate names. Only
 * then does the action string decide between update and insert. Permission checks read the static
 * ConfigRetaguarda.IdLogin, and audit entries use UteisEmpresa.IdEmpresa.
 */
using System;
using System.Windows.Forms;
using POJOS;
using DAO;
using DB;
using UTEIS;

namespace BLL
{
    public class OperacaoBll : IBLL<Operacao>, IDisposable
    {
        /// <summary>
        /// Nothing is held between calls, since every method scopes its connection in a using
        /// block, so there is nothing to release here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A denied delete permission shows a notice and returns false before any connection opens.
        /// Otherwise the DAO result becomes the return value, after the audit entry and the
        /// confirmation message.
        /// </summary>
        public bool ExcluirRegistro(Operacao model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (var cn = new ConexaoSql().Open())
                {
                    retorno = new OperacaoDAO(cn).ExcluirRegistro(model);
                    // The audit description embeds the model's id and name, so both must be set on
                    // the model passed in, not only the id.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Operação",
                        "Excluir o registro : " + model.operacao_id + " com descrição : " + model.nome_operacao, NomeForm,
                        "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.operacao_id + " com descrição : " + model.nome_operacao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// An empty Id returns null without opening a connection. A non-numeric Id also yields null
        /// because the lookup branch is skipped. For example "12" searches for 12, while "abc"
        /// returns null.
        /// </summary>
        public Operacao LocalizarRegistro(string Id)
        {
            Operacao model = null;
            if (Id == "")
            {
                return model;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _cs = new ConexaoSql();
                    using (var cn = _cs.Open())
                    {
                        model = new OperacaoDAO(cn).LocalizarRegistro(int.Parse(Id));
                        // The connection is closed explicitly and then disposed again when the
                        // using block ends.
                        _cs.Close();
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
        /// Checks run in this order: form validation, duplicate name, connection, then the
        /// permission for the chosen branch. A user without permission therefore still passes
        /// through the first two checks, and the early return inside the using block still disposes
        /// the connection.
        /// </summary>
        public bool SalvarRegistro(Operacao model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // A true result blocks the save with an error message before any connection is opened.
            if (UteisForms.ValidarDuplicidade("operacao_id", model.operacao_id.ToString(), "nome_operacao", "operacao",
                model.nome_operacao))
            {
                MessageBox.Show("Operação : " + model.nome_operacao + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            var retorno = false;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (var cn = conexaoSql.Open())
                {
                    var dao = new OperacaoDAO(cn);

                    // Any other value, including null, takes the insert branch.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Operação",
                            "Alterou o registro : " + model.operacao_id + " com descrição : " + model.nome_operacao, NomeForm, "1",
                            UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show(
                            "Registro : " + model.operacao_id + " com descrição : " + model.nome_operacao +
                            " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Operação",
                            "Inseriu o registro : " + model.operacao_id + " com descrição : " + model.nome_operacao, NomeForm, "0",
                            UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show(
                            "Registro : " + model.operacao_id + " com descrição : " + model.nome_operacao +
                            " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException and then rethrown, so callers
                // still receive the exception.
                MsgErroException.GeraMsgException("Metodo : OperacaoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// A null form fails validation. Otherwise the result depends only on the form's
        /// required-field check, not on the model's values.
        /// </summary>
        public bool ValidaSalvar(Operacao model, Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (!UteisForms.campoObrigatorio(NomeForm)) return false;
            return true;
        }
    }
}
