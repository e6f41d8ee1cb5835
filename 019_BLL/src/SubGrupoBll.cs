/*
 * Business layer for sub-group records, between a Windows Forms screen and SubGrupoDAO. Each
 * operation opens its own SQL Server connection through ConexaoSql and checks the user's
 * permission for the action with UteisForms.Permissoes. It then calls the DAO, writes an audit row
 * through AuditoriaDAO and reports the outcome in a MessageBox. Saving first runs form validation
 * and a duplicate-name check, and a positive default margin triggers a second update of product
 * margins after the main write. SubGrupoId resolves a description to its key with a direct query.
 */
using BLL;
using DAO;
using System;
using POJOS;
using UTEIS;
using System.Windows.Forms;
using DB;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class SubGrupoBll  : IBLL<SubGrupo>
    {
        /// <summary>
        /// There is nothing to release, because every method opens and disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false without touching the database when the "D" permission check fails for this
        /// form and login. Otherwise it returns whatever SubGrupoDAO.ExcluirRegistro gives, and the
        /// audit row and success message follow that call without depending on its value.
        /// </summary>
        public bool ExcluirRegistro(SubGrupo model, string NomeForm)
        {
            bool result = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
         
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    result = new SubGrupoDAO(conn).ExcluirRegistro(model);
                    // The audit author is the session user ConfigRetaguarda.IdUsuario, not a field
                    // of the model. Insert, update and delete pass "0", "1" and "2".
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Sub-Grupo", "Excluir o registro : "
                        + model.subgrupo_id.ToString()
                        + " com descrição : " + model.nome_subgrupo, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.subgrupo_id.ToString()
                        + " com descrição : " + model.nome_subgrupo + " excluído com sucesso!"
                        , "Atenção"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null for an empty Id or one that UteisForms.ValidaConvertStringTOInt rejects, so
        /// callers must check for null. For "12" it parses 12 and casts the DAO's object to
        /// SubGrupo.
        /// </summary>
        public SubGrupo LocalizarRegistro(string Id)
        {
            SubGrupo model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (SqlConnection conn = _conexao.Open())
                    {
                        model = (SubGrupo)new SubGrupoDAO(conn).LocalizarRegistro(int.Parse(Id));
                        // Closes through the ConexaoSql wrapper before the using block disposes
                        // the same connection.
                        _conexao.Close();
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
        /// Form validation and the duplicate check return false before any connection is opened.
        /// The permission for the chosen path is checked next, then the write, audit and message
        /// follow. Any _acao other than the exact, case-sensitive "alterar" takes the insert path.
        /// </summary>
        public bool SalvarRegistro(SubGrupo model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // Receives the key column and current id plus the name column, table and entered name.
            // A true result blocks the save with an error message.
            if (UteisForms.ValidarDuplicidade("subgrupo_id", model.subgrupo_id.ToString(), "nome_subgrupo", "subgrupo", model.nome_subgrupo))
            {
                MessageBox.Show("Sub-Grupo : " + model.nome_subgrupo + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool result = false;

            try
            {


                using (SqlConnection conn = new ConexaoSql().Open())
                {

                    SubGrupoDAO rmDAO = new SubGrupoDAO(conn);
                if (_acao == "alterar")
                {
                    if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Returning here disposes the connection through the using block, and
                        // nothing has been written yet.
                        return false;
                    }

                    rmDAO.AtualizarRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Sub-Grupo", "Alterou o registro : "
                        + model.subgrupo_id.ToString()
                        + " com descrição : " + model.nome_subgrupo, NomeForm, "1", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.subgrupo_id.ToString()
                        + " com descrição : " + model.nome_subgrupo + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = true;
                }
                else
                {
                    if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    rmDAO.InserirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Sub-Grupo", "Inseriu o registro : "
                        + model.subgrupo_id.ToString()
                        + " com descrição : " + model.nome_subgrupo, NomeForm, "0", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.subgrupo_id.ToString()
                        + " com descrição : " + model.nome_subgrupo + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = true;
                }

                // Runs after both insert and update, but only for a margin above zero. A margin of
                // 0 leaves product margins untouched. It opens a second connection while the first
                // is still open.
                if (model.margem_padrao > 0)
                {
                    using (SqlConnection conn2 = new ConexaoSql().Open())
                    {
                        rmDAO = new SubGrupoDAO(conn2);
                        rmDAO.AtualizarMargensProdutos(model);
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // Logs the method name and message through MsgErroException, then rethrows so the
                // caller still sees the exception.
                MsgErroException.GeraMsgException("Metodo : SubGrupoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// The model is not read. The result depends only on the form being non-null and passing
        /// UteisForms.campoObrigatorio.
        /// </summary>
        public bool ValidaSalvar(SubGrupo model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }

        /// <summary>
        /// Looks up a sub-group key by exact name. r starts at 0 and is replaced by what GetCodigo
        /// returns for the query.
        /// </summary>
        public static int SubGrupoId(string Descricao)
        {
            int r = 0;
            try
            {
                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    UteisForms uteisforms = new UteisForms(conn);
                    string SQL = " SELECT subgrupo_id " +
                                 " FROM subgrupo WHERE nome_subgrupo = '" + (Descricao ?? "").Replace("'", "''") + "'";
                    r = uteisforms.GetCodigo(SQL);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return r;
        }
    }
}
