/*
 * Carries out delete, lookup and save of IBPT rate records for a register form. Each change first
 * checks the login's permission on that form, then calls IbptDAO on a connection opened just for
 * the call, and on success writes an audit entry and shows a message. A refused permission shows a
 * message and returns false; a save error is shown and then rethrown to the caller.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using POJOS;
using DAO;

namespace BLL
{
    /// <summary>
    /// Business rules for IBPT tax burden rates: permission check, DAO call, audit entry and message, as in the
    /// other register rules.
    /// </summary>
    public class IbptBll : IBLL<Ibpt>, IDisposable
    {
        /// <summary>
        /// Nothing to release: each method opens and disposes its own connection, so the class can
        /// sit in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Ibpt model, string NomeForm)
        {
            bool retorno = false;
            if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                // The audit entry and message follow only when the DAO reports true; a false
                // result is returned with no message.
                retorno = new IbptDAO(cn).ExcluirRegistro(model);
                if (retorno)
                {
                    // Operation codes written to the audit in this class: "0" insert, "1" update,
                    // "2" delete; the entry names the model's id and code as given.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "IBPT", "Excluir o registro : " + model.ibpt_id.ToString() + " com código : " + model.codigo, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.ibpt_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for an empty Id or one that is not an integer.
        /// </summary>
        public Ibpt LocalizarRegistro(string Id)
        {
            // The integer check comes first so int.Parse below cannot fail on text such as "12a",
            // and no connection is opened for it.
            if (string.IsNullOrEmpty(Id) || !UteisForms.ValidaConvertStringTOInt(Id))
                return null;
            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                return new IbptDAO(cn).LocalizarRegistro(int.Parse(Id));
            }
        }

        /// <summary>
        /// "alterar" updates; any other action inserts.
        /// </summary>
        public bool SalvarRegistro(Ibpt model, string _acao, Form Form, string NomeForm)
        {
            // Required fields are checked before permission, so an incomplete form returns false
            // without a permission message.
            if (!ValidaSalvar(model, Form))
                return false;
            // Only the exact, case-sensitive text "alterar" updates and needs "A"; "Alterar" or
            // any other text inserts and needs "I".
            bool alterar = _acao == "alterar";
            if (UteisForms.Permissoes(alterar ? "A" : "I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show(alterar ? "Usuário sem acesso a atualizar dados!" : "Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            try
            {
                using (SqlConnection cn = new DB.ConexaoSql().Open())
                {
                    IbptDAO dao = new IbptDAO(cn);
                    if (alterar)
                        dao.AtualizarRegistro(model);
                    else
                        dao.InserirRegistro(model, null);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "IBPT", (alterar ? "Alterou o registro : " : "Inseriu o registro : ") + model.ibpt_id.ToString() + " com código : " + model.codigo, NomeForm, alterar ? "1" : "0", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.ibpt_id.ToString() + (alterar ? " alterado com sucesso!" : " incluído com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // The error is shown, then rethrown, so a failed save never returns false: the
                // caller gets the exception, and no audit entry or success message is written.
                MsgErroException.GeraMsgException("Metodo : IbptBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw;
            }
            return true;
        }

        public bool ValidaSalvar(Ibpt model, Form NomeForm)
        {
            // Without a form there are no required fields to check, so saving is refused.
            if (NomeForm == null)
                return false;
            return UteisForms.campoObrigatorio(NomeForm);
        }
    }
}
