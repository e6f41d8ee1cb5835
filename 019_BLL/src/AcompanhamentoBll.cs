/*
 * Connects the Windows Forms screens to AcompanhamentoDAO for Acompanhamento records. Each delete,
 * lookup or save opens and disposes its own SQL connection, so no state is shared between calls.
 * Writes are guarded by UteisForms.Permissoes for ConfigRetaguarda.IdLogin, and every successful
 * write adds an AuditoriaDAO row and shows a MessageBox. Saving runs in a fixed order: form
 * validation, then the duplicate-name check, then the permission check for the chosen action, the
 * DAO write, the audit row and the success message.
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
    /// Holds no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    public class AcompanhamentoBll : IBLL<Acompanhamento>
    {
        #region IBLL<Acompanhamento> Members

        /// <summary>
        /// Left empty because the class owns nothing to release: every connection lives inside the
        /// using block of the method that opened it.
        /// </summary>
        public void Dispose()
        {
        }
        #region Excluir

        /// <summary>
        /// Returns the DAO's delete result. The permission check comes before the connection is
        /// opened, so a denied user gets a message and false with no database work.
        /// </summary>
        public bool ExcluirRegistro(Acompanhamento model, string NomeForm)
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
                    AcompanhamentoDAO _Dao = new AcompanhamentoDAO(_Con);
                    conf = _Dao.ExcluirRegistro(model);

                    // The audit row and success message follow the DAO call whatever value it
                    // returned; only an exception skips them. Deletes are audited with operation
                    // code "2", updates with "1" and inserts with "0".
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Acompanhamento", "Excluir o registro : " + model.acompanhamento_id, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.acompanhamento_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Any DAO or audit failure reaches the caller after the using block has already
                // disposed the connection.
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Localizar

        /// <summary>
        /// Returns null for an empty Id or for one ValidaConvertStringTOInt rejects, without
        /// touching the database. For example, "abc" gives null, while "15" is parsed to 15 and
        /// passed to the DAO as the only key value.
        /// </summary>
        public Acompanhamento LocalizarRegistro(string Id)
        {
            Acompanhamento model = null;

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
                        AcompanhamentoDAO _Dao = new AcompanhamentoDAO(_Con);

                        model = _Dao.LocalizarRegistro(new object[] { int.Parse(Id) });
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
        /// An _acao of exactly "alterar" updates the record. Any other value, including "Alterar"
        /// or null, inserts it. Returns true only after the DAO write, audit and message. A failed
        /// validation, duplicate check or permission check returns false.
        /// </summary>
        public bool SalvarRegistro(Acompanhamento model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
                return false;

            // Receives the key column with the current id and the name column with the new name. A
            // true result stops the save before any connection is opened.
            if (UteisForms.ValidarDuplicidade("acompanhamento_id", model.acompanhamento_id.ToString(), "nome_acompanhamento", "acompanhamento", model.nome_acompanhamento) == true)
            {
                MessageBox.Show("Acompanhamento : " + model.nome_acompanhamento + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool conf = false;
            try
            {
                ConexaoSql _Conexao = new ConexaoSql();
                using (SqlConnection _Con = _Conexao.Open())
                {
                    AcompanhamentoDAO _Dao = new AcompanhamentoDAO(_Con);

                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Returning from inside the using block still disposes the connection.
                            return false;
                        }
                        _Dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Acompanhamento", "Alterou o registro : " + model.acompanhamento_id, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.acompanhamento_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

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
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Acompanhamento", "Inseriu o registro : " + model.acompanhamento_id, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.acompanhamento_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        conf = true;
                    }
                    _Conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException first and then rethrown, so the
                // caller still sees the exception.
                MsgErroException.GeraMsgException("Metodo : AcompanhamentoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Validacoes

        /// <summary>
        /// The model is not inspected. The result is false for a null form and otherwise whatever
        /// campoObrigatorio reports for that form.
        /// </summary>
        public bool ValidaSalvar(Acompanhamento model, Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
            return true;
        }
        #endregion

        #endregion
    }
}
