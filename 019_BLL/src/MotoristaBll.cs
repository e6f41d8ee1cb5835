/*
 * Deletes, looks up and saves driver records from a form, putting a rights check, an audit row and
 * a user message around each MotoristaDAO call. A new SqlConnection from ConexaoSql and a fresh
 * MotoristaDAO are made for each operation, so nothing is shared between calls. Saving runs form
 * validation, then two duplicate checks, first on nome_motorista and then on cpf, before it opens
 * a connection and updates or inserts according to _acao. The audit author is the model's
 * usuario_alteracao_id. A refusal or a duplicate returns false with a message, and database errors
 * are passed back to the caller.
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
    public class MotoristaBll : IBLL<Motorista>
    {

        /// <summary>
        /// There are no fields or resources to release, so Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Executa a exclusão do registro no banco de dados 
        /// </summary>
        public bool ExcluirRegistro(Motorista model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                // Permission "D" for this form and the logged-in user is required before any
                // connection is opened.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    retorno = new MotoristaDAO(con).ExcluirRegistro(model);
                    // The model's usuario_alteracao_id is recorded as the author, along with
                    // action code "2" and the driver's id and name.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id,
                    UteisForms.DataServidor(), "Motorista", "Excluir o registro : " + model.motorista_id + " com descrição : " + model.nome_motorista, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.motorista_id + " com descrição : " + model.nome_motorista + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reports whatever MotoristaDAO.ExcluirRegistro returned, with failures raised as
            // exceptions.
            return retorno;
        }

        /// <summary>
        /// Executa a consulta no banco de dados na tabela motorista. 
        /// </summary>
        public Motorista LocalizarRegistro(string Id)
        {
            Motorista modelo = null;

            // An empty Id yields null with no query, as does text that ValidaConvertStringTOInt
            // rejects, for example "7x".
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
                        // The using block disposes the connection even when the lookup throws
                        // before Close.
                        modelo = new MotoristaDAO(con).LocalizarRegistro(int.Parse(Id));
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
        public bool SalvarRegistro(Motorista model, string _acao, Form Form, string NomeForm)
        {

            // Only the form's required fields are validated, not the model's values.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The name check runs first, so when both the name and the CPF are already taken only
            // the name message is shown.
            if (UteisForms.ValidarDuplicidade("motorista_id", model.motorista_id.ToString(),
               "nome_motorista", "motorista", model.nome_motorista))
            {
                MessageBox.Show("Motorista : " + model.nome_motorista + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // The same check is made on the cpf column with the current motorista_id, and any hit
            // stops the save before a connection is opened.
            if (UteisForms.ValidarDuplicidade("motorista_id", model.motorista_id.ToString(),
              "cpf", "motorista", model.cpf))
            {
                MessageBox.Show("Cpf : " + model.cpf + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool _retorno = false;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                // Both rights checks below run with this connection already open, and using closes
                // it on an early return.
                using (SqlConnection con = conexao.Open())
                {
                    MotoristaDAO _dao = new MotoristaDAO(con);
                    // Case-sensitive: only "alterar" updates, and any other value, such as
                    // "Alterar", falls through to insert.
                    if (_acao == "alterar")
                    {
                        // Updating requires permission "A" for NomeForm and
                        // ConfigRetaguarda.IdLogin.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.AtualizarRegistro(model);

                        // The audit row with code "1" stores the id and the name and is written
                        // after the DAO update.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id,
                            UteisForms.DataServidor(), "Motorista", "Alterou o registro : " + model.motorista_id + " nome : " + model.nome_motorista, NomeForm, "1", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.motorista_id + " nome : " + model.nome_motorista + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        // Inserting requires permission "I", and a refusal returns false before
                        // MotoristaDAO is called.
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.InserirRegistro(model);
                        // Action code "0" marks the insert, and the text repeats the id and name
                        // shown in the message.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id,
                            UteisForms.DataServidor(), "Motorista", "Inseriu o registro : " + model.motorista_id + " nome : " + model.nome_motorista, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.motorista_id + " nome : " + model.nome_motorista + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // True is returned only after the DAO call, the audit row and the message
                        // have all completed.
                        _retorno = true;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The message names MotoristaBll.SalvarRegistro and the exception text before the
                // exception is rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : MotoristaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// Valida os campos para salvar.  
        /// </summary>
        public bool ValidaSalvar(Motorista model, Form NomeForm)
        {
            // A null form fails at once, and otherwise the result of campoObrigatorio on the form
            // is returned.
            if (NomeForm == null) return false;

            if (!UteisForms.campoObrigatorio(NomeForm)) return false;

            return true;
        }
    }
}
