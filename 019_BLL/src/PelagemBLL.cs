/*
 * Business rules for Pelagem records, sitting between a Windows Forms screen and PelagemDAO. Each
 * public method opens its own SqlConnection through ConexaoSql and hands the work to the DAO.
 * Deletes and saves first ask UteisForms.Permissoes whether the current login may act on the named
 * form. After a write they add an AuditoriaDAO entry and show a MessageBox. SalvarRegistro runs
 * ValidaSalvar and a duplicate-name check before it opens a connection, then picks update or
 * insert from the action string.
 */
using DAO;
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using UTEIS;
using DB;
using POJOS;

namespace BLL
{
    public class PelagemBll : IBLL<Pelagem>
    {
        /// <summary>
        /// Empty because the class keeps no fields; every connection is opened and disposed inside
        /// the method that uses it.
        /// </summary>
        public void Dispose()
        {
        }

        public bool ExcluirRegistro(Pelagem model, string NomeForm)
        {
            bool resultado = false;

            try
            {
                #region[Excluir Registro]
                // Delete permission "D" is checked before any connection opens, so a refused user
                // gets a message and false with no database work.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (SqlConnection Conexao = new ConexaoSql().Open())
                {
                    // resultado is whatever the DAO reports. The audit entry and success message
                    // follow in the same using block, and the connection is disposed when the
                    // block ends.
                    resultado = new PelagemDAO(Conexao).ExcluirRegistro(model);
                    #region[Auditoria]
                    // Operation code "2" marks deletions in the audit log; updates pass "1" and
                    // inserts "0". The acting user is read from model.usuario_alteracao_id, so the
                    // caller must fill that field before calling.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pelagem", "Excluir o registro : " + model.pelagem_id + " com descrição : " + model.nome_pelagem, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    #endregion
                    MessageBox.Show("Registro : " + model.pelagem_id + " com descrição : " + model.nome_pelagem + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }

            return resultado;
        }

        /// <summary>
        /// Returns null without touching the database for an empty Id, and also when
        /// ValidaConvertStringTOInt rejects it: "12" queries id 12, while "abc" returns null.
        /// </summary>
        public Pelagem LocalizarRegistro(string Id)
        {
            Pelagem item = null;
            if (Id == "")
                return item;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection Conexao = conn.Open())
                    {
                        item = (Pelagem)new PelagemDAO(Conexao).LocalizarRegistro(int.Parse(Id));
                        conn.Close();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return item;
        }

        /// <summary>
        /// When _acao equals "alterar" the record is updated; any other value, including null,
        /// inserts it.
        /// </summary>
        public bool SalvarRegistro(Pelagem model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            #region[Verificar se existe na base de dados]
            // The duplicate check runs before permissions and before this method opens its
            // connection. It receives the id column and value plus the name column, table and
            // name, and a true result stops the save with a message.
            if (UteisForms.ValidarDuplicidade("Pelagem_id", model.pelagem_id.ToString(), "nome_pelagem", "pelagem", model.nome_pelagem))
            {
                MessageBox.Show("Pelagem : " + model.nome_pelagem + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            #endregion
            bool ret = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection Conexao = conn.Open())
                {
                    PelagemDAO dao = new PelagemDAO(Conexao);
                    if (_acao == "alterar")
                    {
                        #region[Verifica se tem alterar]
                        // Update permission "A" is checked only on this branch. Returning here
                        // still disposes the open connection through the using block.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        #endregion

                        dao.AtualizarRegistro(model);
                        #region[Auditoria]
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pelagem", "Alterou o registro : " + model.pelagem_id + " com descrição : " + model.nome_pelagem, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        #endregion
                        MessageBox.Show("Registro : " + model.pelagem_id + " com descrição : " + model.nome_pelagem + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ret = true;
                    }
                    else
                    {
                        #region[verifica se tem incluir]
                        // Insert permission "I" is checked only when the action is not "alterar".
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        #endregion
                        dao.InserirRegistro(model);
                        #region[Auditoria]
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Pelagem", "Inseriu o registro : " + model.pelagem_id + " com descrição : " + model.nome_pelagem, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        #endregion
                        MessageBox.Show("Registro : " + model.pelagem_id + " com descrição : " + model.nome_pelagem + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        ret = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user through GeraMsgException and then thrown again,
                // so callers still receive the exception.
                MsgErroException.GeraMsgException("Metodo : PelagemBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns false for a null form and otherwise returns UteisForms.campoObrigatorio's
        /// verdict on that form; the model argument is not read here.
        /// </summary>
        public bool ValidaSalvar(Pelagem model, Form NomeForm)
        {
            #region[Verifica form null]
            if (NomeForm == null)
                return false;
            #endregion
            #region[campo obrigatorio]
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            #endregion
            return true;
        }

    }


}
