/*
 * Deletes, looks up and saves doctor records from a form, putting a rights check, an audit row and
 * a user message around each MedicoDAO call. Each operation opens a new SqlConnection from
 * ConexaoSql and passes it to a fresh MedicoDAO, and no state is shared between calls. Saving
 * first validates the form's required fields and checks that nome_medico is not taken, then
 * updates or inserts depending on _acao. Every audit row here names ConfigRetaguarda.IdUsuario as
 * the author rather than a field of the model. Refusals return false with a message, and database
 * errors are passed back to the caller.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class MedicoBll : IBLL<Medico>
    {

        /// <summary>
        /// No fields or connections are held by the class, so disposing it does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Executa a exclusão do registro no banco de dados 
        /// </summary>
        public bool ExcluirRegistro(Medico model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                // Permission "D" is checked for the form and the logged-in user before a
                // connection is opened, so a refusal never reaches MedicoDAO.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    retorno = new MedicoDAO(con).ExcluirRegistro(model);
                    // The audit author comes from ConfigRetaguarda.IdUsuario, with "2" as the
                    // action code for deletion.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                        UteisForms.DataServidor(), "Medico", "Excluir o registro : " + model.medico_id + " com descrição : " + model.nome_medico, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.medico_id + " com descrição : " + model.nome_medico + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Carries back MedicoDAO's own result, and failures reach the caller as exceptions.
            return retorno;
        }

        /// <summary>
        /// Executa a consulta no banco de dados na tabela medico. 
        /// </summary>
        public Medico LocalizarRegistro(string Id)
        {
            Medico modelo = null;

            // An empty Id gives null without a database call, and text that
            // ValidaConvertStringTOInt rejects, such as "abc", also ends in null.
            if (Id == "")
            {
                return modelo;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (SqlConnection con = conexao.Open())
                    {
                        // The connection is disposed by the using block even when
                        // LocalizarRegistro throws before the explicit Close.
                        modelo = new MedicoDAO(con).LocalizarRegistro(int.Parse(Id));
                        conexao.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return modelo;

        }

        /// <summary>
        /// Executa a atualizacao do registro no banco de dados 
        /// </summary>
        public bool SalvarRegistro(Medico model, string _acao, Form Form, string NomeForm)
        {

            // Validation depends only on the form that is passed in, and a null form makes the
            // save return false at once.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The duplicate test is made on nome_medico in table medico and is given the current
            // medico_id; the message that follows shows the id rather than the name.
            if (UteisForms.ValidarDuplicidade("medico_id", model.medico_id.ToString(),
                "nome_medico", "medico", model.nome_medico))
            {
                MessageBox.Show("medico_id : " + model.medico_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }                     

            bool _retorno = false;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                // The rights checks below run after this connection is open, and a return false
                // inside the block still disposes it.
                using (SqlConnection con = conexao.Open())
                {
                    MedicoDAO _dao = new MedicoDAO(con);
                    // A case-sensitive comparison means only "alterar" updates; any other text,
                    // empty included, inserts a new row.
                    if (_acao == "alterar")
                    {
                        // Updating needs permission "A" for NomeForm and ConfigRetaguarda.IdLogin.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.AtualizarRegistro(model);

                        // Action code "1" marks an update in the audit table, next to "0" for
                        // insert and "2" for delete.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                            UteisForms.DataServidor(), "Medico", "Alterou o registro : " + model.medico_id + " com descrição : " + model.nome_medico, NomeForm, "1", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.medico_id + " com descrição : " + model.nome_medico + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        // Inserting needs permission "I", and a refusal leaves the model unsaved
                        // with false returned.
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                            UteisForms.DataServidor(), "Medico", "Inseriu o registro : " + model.medico_id + " com descrição : " + model.nome_medico, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.medico_id + " com descrição : " + model.nome_medico + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // The result is true only when the DAO call, the audit row and the message
                        // all finish without throwing.
                        _retorno = true;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text names MedicoBll.SalvarRegistro and is shown to the user before
                // the exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : MedicoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// Valida os campos para salvar.  
        /// </summary>
        public bool ValidaSalvar(Medico model, Form NomeForm)
        {
            // Returns false for a null form, otherwise the result of campoObrigatorio on that
            // form.
            if (NomeForm == null) return false;

            if (!UteisForms.campoObrigatorio(NomeForm)) return false;

            return true;
        }
    }
}
