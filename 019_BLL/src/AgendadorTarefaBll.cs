/*
 * Connects the forms to AgendadorTarefaDAO for AgendadorTarefa records. Delete, lookup and save
 * each open and dispose their own SQL connection, so calls share no state. Every write is first
 * checked with UteisForms.Permissoes for the logged-in user. A successful write is recorded
 * through AuditoriaDAO with the task's id and nome_tarefa and confirmed by a MessageBox. A save
 * follows a fixed sequence: form validation, duplicate check on nome_tarefa, permission check for
 * the chosen action, DAO write, audit, message.
 */
using System;
using DAO;
using System.Data.SqlClient;
using System.Windows.Forms;
using POJOS;
using DB;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Has no fields; each method works only from its arguments and the global login, user and
    /// company values.
    /// </summary>
    public class AgendadorTarefaBll : IBLL<AgendadorTarefa>
    {
        #region IBLL<AgendadorTarefa> Members

        /// <summary>
        /// Empty because connections are opened and disposed inside each method.
        /// </summary>
        public void Dispose()
        {
        }
        #region Excluir
        /// <summary>
        /// Returns whatever the DAO delete reports. A user without the delete permission sees a
        /// message and gets false before any connection is opened.
        /// </summary>
        public bool ExcluirRegistro(AgendadorTarefa model, string NomeForm)
        {
            bool conf = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (SqlConnection _Con = new ConexaoSql().Open())
                {
                    AgendadorTarefaDAO _Dao = new AgendadorTarefaDAO(_Con);
                    conf = _Dao.ExcluirRegistro(model);

                    // The audit row and the success message follow the DAO call regardless of its
                    // return value; only an exception skips them. The delete audit uses operation
                    // code "2", compared with "1" for updates and "0" for inserts below.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "AgendadorTarefa", "Excluir o registro : " + model.agendador_tarefa_id + " com descrição : " + model.nome_tarefa, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.agendador_tarefa_id + " com descrição : " + model.nome_tarefa + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Errors from the DAO or the audit call are rethrown after the connection has been
                // disposed.
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Localizar
        /// <summary>
        /// An empty Id or one ValidaConvertStringTOInt rejects yields null without opening a
        /// connection. For example, "42" is parsed to 42 and sent as the single key value.
        /// </summary>
        public AgendadorTarefa LocalizarRegistro(string Id)
        {
            AgendadorTarefa model = null;

            if (Id == "")
            {
                return model;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _Conexao = new ConexaoSql();
                    using (SqlConnection _Con = _Conexao.Open())
                    {
                        AgendadorTarefaDAO _Dao = new AgendadorTarefaDAO(_Con);

                        model = _Dao.LocalizarRegistro(new object[] { int.Parse(Id) });
                        // The explicit Close is followed by disposal at the end of the using
                        // block.
                        _Conexao.Close();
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
        #region Salvar
        /// <summary>
        /// An _acao of exactly "alterar" updates the record and any other value inserts it. The
        /// result is true only when the DAO write, audit and message all complete. Validation,
        /// duplicate or permission failures return false.
        /// </summary>
        public bool SalvarRegistro(AgendadorTarefa model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
                return false;

            // The check is given agendador_tarefa_id and its current value along with the
            // nome_tarefa column and new name. A true result aborts the save before any connection
            // exists.
            if (UteisForms.ValidarDuplicidade("agendador_tarefa_id", model.agendador_tarefa_id.ToString(), "nome_tarefa", "agendador_tarefa", model.nome_tarefa) == true)
            {
                MessageBox.Show("cargo_id : " + model.agendador_tarefa_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool conf = false;
            try
            {
                ConexaoSql _Conexao = new ConexaoSql();
                using (SqlConnection _Con = _Conexao.Open())
                {
                    AgendadorTarefaDAO _Dao = new AgendadorTarefaDAO(_Con);

                    // The comparison is case-sensitive, so "Alterar" takes the insert path.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Returning from inside the using block still disposes the open
                            // connection.
                            return false;
                        }
                        _Dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "AgendadorTarefa", "Alterou o registro : " + model.agendador_tarefa_id + " com descrição : " + model.nome_tarefa, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.agendador_tarefa_id + " com descrição : " + model.nome_tarefa + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        conf = true;

                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _Dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "AgendadorTarefa", "Inseriu o registro : " + model.agendador_tarefa_id + " com descrição : " + model.nome_tarefa, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.agendador_tarefa_id + " com descrição : " + model.nome_tarefa + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        conf = true;
                    }
                    _Conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The failure is reported through MsgErroException and then rethrown, so callers
                // must still handle the exception.
                MsgErroException.GeraMsgException("Metodo : AgendadorTarefaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Validacoes

        /// <summary>
        /// The model is ignored. The result is false for a null form, otherwise whatever
        /// campoObrigatorio returns for it.
        /// </summary>
        public bool ValidaSalvar(AgendadorTarefa model, Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
            return true;
        }
        #endregion

        #endregion
    }
}
