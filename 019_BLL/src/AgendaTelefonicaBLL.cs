/*
 * Connects the forms to AgendaTelefonicaDAO for AgendaTelefonica records, handling delete, lookup
 * and save. Each operation opens its own SQL connection inside a using block, so nothing is shared
 * between calls. Writes check UteisForms.Permissoes for ConfigRetaguarda.IdLogin before touching
 * data. They then log an AuditoriaDAO entry with ConfigRetaguarda.IdUsuario,
 * UteisEmpresa.IdEmpresa and both the entry's id and name, and confirm to the user with a
 * MessageBox. A save validates the form, rejects a duplicate name, then branches on the action to
 * update or insert.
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
    /// Stateless: the class has no fields, so calls do not affect one another.
    /// </summary>
    public class AgendaTelefonicaBLL : IBLL<AgendaTelefonica>
    {

        #region Excluir

        #region IBLL<AgendaTelefonica> Members

        /// <summary>
        /// Returns the DAO's delete result. A failed permission check shows a message and returns
        /// false before any connection is opened.
        /// </summary>
        public bool ExcluirRegistro(AgendaTelefonica model, string NomeForm)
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
                    AgendaTelefonicaDAO _Dao = new AgendaTelefonicaDAO(_Con);
                    conf = _Dao.ExcluirRegistro(model);

                    // The audit and confirmation happen after the DAO call regardless of the
                    // boolean it returned; only an exception prevents them. The message text
                    // includes nome_agenda_telefonica, so the model passed in must carry the name
                    // as well as the id.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "AgendaTelefonica", "Excluir o registro : " + model.agenda_telefonica_id + " com descrição : " + model.nome_agenda_telefonica, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.agenda_telefonica_id + " com descrição : " + model.nome_agenda_telefonica + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the DAO or the audit call reach the caller once the using block
                // has disposed the connection.
                throw ex;
            }
            return conf;
        }
        #endregion
        #endregion
        #region Localizar
        /// <summary>
        /// Returns null when Id is empty or not a valid integer, with no database access. For
        /// example, "7" becomes the integer 7, passed to the DAO as its only key value.
        /// </summary>
        public AgendaTelefonica LocalizarRegistro(string Id)
        {
            AgendaTelefonica _Model = null;

            if (Id == "")
            {
                return _Model;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    // The using block alone releases this connection, including when the DAO
                    // lookup throws.
                    using (SqlConnection _Con = new ConexaoSql().Open())
                    {
                        AgendaTelefonicaDAO _Dao = new AgendaTelefonicaDAO(_Con);

                        _Model = _Dao.LocalizarRegistro(new object[] { int.Parse(Id) });


                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _Model;
        }

        #endregion

        #region Salvar

      
        
        /// <summary>
        /// An _acao of "alterar" (exact, case-sensitive) updates the record, and every other value
        /// inserts it. The result is true only after the DAO write, audit and message. Validation,
        /// duplicate or permission failures return false after telling the user.
        /// </summary>
        public bool SalvarRegistro(AgendaTelefonica model, string _acao, Form Form, string NomeForm)
        {
            bool conf = false;


            if (ValidaSalvar(model, Form) == false)
                return false;


            try
            {
                // Unlike the form validation, the duplicate check is inside the try, so an
                // exception it throws is rethrown to the caller rather than returning false. A
                // duplicate ends the save before the connection is opened.
                if (UteisForms.ValidarDuplicidade("agenda_telefonica_id", model.agenda_telefonica_id.ToString(), "nome_agenda_telefonica", "agenda_telefonica", model.nome_agenda_telefonica) == true)
                {
                    MessageBox.Show("nome_agenda_telefonica: " + model.nome_agenda_telefonica + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                using (SqlConnection _Con = new ConexaoSql().Open())
                {
                    AgendaTelefonicaDAO _Dao = new AgendaTelefonicaDAO(_Con);

                    if (_acao == "alterar")
                    {

                        // The permission check sits inside the using block, so the connection is
                        // already open when a denied user is turned away. Returning here still
                        // disposes it.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _Dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "AgendaTelefonica", "Alterou o registro : " + model.agenda_telefonica_id + " com descrição : " + model.nome_agenda_telefonica, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.agenda_telefonica_id + " com descrição : " + model.nome_agenda_telefonica + " Alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        conf = true;



                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _Dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "AgendaTelefonica", "Inseriu o registro : " + model.agenda_telefonica_id + " com descrição : " + model.nome_agenda_telefonica, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.agenda_telefonica_id + " com descrição : " + model.nome_agenda_telefonica + " Inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        conf = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown without any MsgErroException report.
                throw ex;
            }
            return conf;
        }
        #endregion
        #region Validacoes

        /// <summary>
        /// Only the form is checked: false when it is null, otherwise the result of
        /// campoObrigatorio on it.
        /// </summary>
        public bool ValidaSalvar(AgendaTelefonica model, Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
            return true;
        }
        #endregion

        /// <summary>
        /// Nothing to release, because every method disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
