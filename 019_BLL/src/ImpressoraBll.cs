/*
 * Saves, looks up and deletes printer records for a register form, each call opening its own
 * connection through ImpressoraDAO. Changes are gated by the login's permission on the form ("I",
 * "A" or "D"). A successful change is recorded in the audit with the printer's id and name before
 * a confirmation message is shown.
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
    /// Business rules for printers: permission check, DAO call, audit entry and message, as in the
    /// other register rules.
    /// </summary>
    public class ImpressoraBll : IBLL<Impressora>, IDisposable
    {
        /// <summary>
        /// Empty: the class keeps no state, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Impressora model, string NomeForm)
        {
            bool retorno = false;
            if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
            {
                MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                // The DAO's result decides the rest: only true leads to the audit entry (operation
                // "2") and the success message; false is returned silently.
                retorno = new ImpressoraDAO(cn).ExcluirRegistro(model);
                if (retorno)
                {
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Impressora", "Excluir o registro : " + model.impressora_id.ToString() + " com nome : " + model.nome_impressora, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.impressora_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for an empty Id or one that is not an integer.
        /// </summary>
        public Impressora LocalizarRegistro(string Id)
        {
            // Empty or non-integer ids return null without opening a connection, which also keeps
            // int.Parse from throwing.
            if (string.IsNullOrEmpty(Id) || !UteisForms.ValidaConvertStringTOInt(Id))
                return null;
            using (SqlConnection cn = new DB.ConexaoSql().Open())
            {
                return new ImpressoraDAO(cn).LocalizarRegistro(int.Parse(Id));
            }
        }

        /// <summary>
        /// "alterar" updates; any other action inserts.
        /// </summary>
        public bool SalvarRegistro(Impressora model, string _acao, Form Form, string NomeForm)
        {
            // Validation runs before the permission check. Any action other than exactly "alterar"
            // (case-sensitive, so "Alterar" too) needs "I" and inserts.
            if (!ValidaSalvar(model, Form))
                return false;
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
                    ImpressoraDAO dao = new ImpressoraDAO(cn);
                    if (alterar)
                        dao.AtualizarRegistro(model);
                    else
                        dao.InserirRegistro(model);

                    // Audit operation is "1" for an update and "0" for an insert; the id in the
                    // entry and the message is read from the model after the DAO call.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Impressora", (alterar ? "Alterou o registro : " : "Inseriu o registro : ") + model.impressora_id.ToString() + " com nome : " + model.nome_impressora, NomeForm, alterar ? "1" : "0", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.impressora_id.ToString() + (alterar ? " alterado com sucesso!" : " incluído com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Shown to the user and rethrown, so the audit entry and success message are
                // skipped for the failed call and the caller sees the exception.
                MsgErroException.GeraMsgException("Metodo : ImpressoraBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw;
            }
            return true;
        }

        public bool ValidaSalvar(Impressora model, Form NomeForm)
        {
            // Without a form there are no required fields to check, so saving is refused.
            if (NomeForm == null)
                return false;
            return UteisForms.campoObrigatorio(NomeForm);
        }
    }
}
