/*
 * Business-layer operations for bank account records: each opens its own SQL connection, hands the
 * work to ContaBancariaDAO and reports outcomes to the user in message boxes. Delete, update and
 * insert first check the permission code "D", "A" or "I" for the given form and the logged-in
 * user. After the DAO call they write an audit entry with action code "2", "1" or "0", then show a
 * success message. Saving validates the form and checks numero_conta for duplicates before any
 * connection is opened. Lookup turns an id string into a record, or null.
 */
using System;
using System.Data.SqlClient;
using POJOS;
using UTEIS;
using DAO;
using DB;
using System.Windows.Forms;

namespace BLL
{
    public class ContaBancariaBll : IBLL<ContaBancaria>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the DAO's delete result. A permission denial returns false before a connection
        /// is opened. The audit entry and success message follow the DAO call whatever value it
        /// returned.
        /// </summary>
        public bool ExcluirRegistro(ContaBancaria model, string NomeForm)
        {
            bool result = false;

            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (var con = (new ConexaoSql()).Open())
                {
                    result = (new ContaBancariaDAO(con)).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Conta Bancária", "Excluir o registro : " + model.conta_bancaria_id + " nº : " + model.numero_conta, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show(("Registro : " + model.conta_bancaria_id + " nº : " + model.numero_conta + " excluído com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// An empty id, or one rejected by ValidaConvertStringTOInt, returns null without touching
        /// the database. int.Parse runs only after that check passes.
        /// </summary>
        public ContaBancaria LocalizarRegistro(string Id)
        {
            ContaBancaria ret = null;
            if (Id == "")
                return ret;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (var conn = con.Open())
                    {
                        ret = (new ContaBancariaDAO(conn)).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ret;
        }

        /// <summary>
        /// Steps run in a fixed order: form validation, then the duplicate check, then the
        /// connection, then the permission check for the chosen action. A failure at any step
        /// returns false.
        /// </summary>
        public bool SalvarRegistro(ContaBancaria model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form)) return false;

            // ValidarDuplicidade receives the id column and its value alongside numero_conta. A
            // true result blocks the save with an error message.
            if (UteisForms.ValidarDuplicidade("conta_bancaria_id", model.conta_bancaria_id.ToString(), "numero_conta", "conta_bancaria", model.numero_conta))
            {
                MessageBox.Show(("Conta Bancária : " + model.numero_conta + " já existe!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            bool result = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    ContaBancariaDAO oDAO = new ContaBancariaDAO(conn);
                    // Only the exact, case-sensitive string "alterar" updates. Any other value,
                    // including null, takes the insert branch.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returning here still disposes the connection, because the return is
                            // inside the using block.
                            return false;
                        }
                        oDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Conta Bancária", "Alterou o registro : " + model.conta_bancaria_id + " nº : " + model.numero_conta, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(("Registro : " + model.conta_bancaria_id + " com descrição : " + model.numero_conta + " alterado com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        oDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Conta Bancária", "Inseriu o registro : " + model.conta_bancaria_id + " nº : " + model.numero_conta, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show(("Registro : " + model.conta_bancaria_id + " nº : " + model.numero_conta + " inserido com sucesso!"), "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is shown through GeraMsgException and then rethrown, so callers still
                // receive the exception.
                MsgErroException.GeraMsgException("Metodo : ContaBancariaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// The model argument is not read. Only a null form, or a failing required-field check
        /// through campoObrigatorio, makes the result false.
        /// </summary>
        public bool ValidaSalvar(ContaBancaria model, Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (!UteisForms.campoObrigatorio(NomeForm)) return false;

            return true;
        }
    }
}
