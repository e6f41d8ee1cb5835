/*
 * Carries out the business steps for NCM records between a Windows Forms screen and NcmDAO. Each
 * operation checks the logged-in user's permission for the screen, opens a ConexaoSql connection,
 * passes the model to the DAO, writes an audit row through AuditoriaDAO and reports the outcome in
 * a MessageBox. Saving picks insert or update by itself, then checks required fields and
 * duplicates before writing. Lookups return null without querying when the id is empty or not an
 * integer.
 */
using DAO;
using System;
using System.Windows.Forms;
using UTEIS;
using POJOS;
using DB;
using DAO.OAUTH;

namespace BLL
{
    public class NcmBll : IBLL<Ncm>
    {
        /// <summary>
        /// Nothing to release, because each method opens and disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false after a warning, before any connection opens, when Permissoes denies the
        /// "D" right for this screen. Otherwise the DAO's result becomes the return value. The
        /// audit entry (action "2") and the success message follow the DAO call without looking at
        /// that result.
        /// </summary>
        public bool ExcluirRegistro(Ncm model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                using (var conn = new ConexaoSql().Open())
                {
                    retorno = new NcmDAO(conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "NCM", "Excluir o registro : " + model.cod_ncm.ToString() + " com descrição : " + model.nome_ncm, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.cod_ncm.ToString() + " com descrição : " + model.nome_ncm + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        public Ncm LocalizarRegistro(string Id)
        {
            Ncm retorno = null;
            // An empty id short-circuits to null. A non-numeric id such as "12a" also yields null,
            // because the lookup only runs when ValidaConvertStringTOInt accepts the id, so no
            // connection opens.
            if (Id == "")
                return retorno;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (var _conn = conn.Open())
                    {
                        retorno = new NcmDAO(_conn).LocalizarRegistro(Id);
                        // Closed explicitly here, then disposed again when the using block ends.
                        conn.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        public bool SalvarRegistro(Ncm model, string _acao, Form Form, string NomeForm)
        {
            // The caller's _acao is always overwritten. If cod_ncm already exists in ncm, this
            // save becomes "alterar" (update); otherwise it becomes "incluir" (insert).
            if (UteisForms.InsertUpdate("cod_ncm", "ncm", model.cod_ncm))
                _acao = "alterar";
            else
                _acao = "incluir";

            // Validation and the duplicate check both run before this method opens its own
            // connection.
            if (ValidaSalvar(model, Form) == false)
                return false;

            //método para verificar duplicidade
            if (UteisForms.ValidarDuplicidade("cod_ncm", model.cod_ncm.ToString(), "cod_ncm", "ncm", model.cod_ncm))
            {
                MessageBox.Show("NCM : " + model.cod_ncm + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (var _conn = conn.Open())
                {
                    NcmDAO dao = new NcmDAO(_conn);
                    // Each branch checks its own permission letter inside the using block, "A" for
                    // update and "I" for insert, so an early return still disposes the connection.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.AtualizarRegistro(model);
                        // The audit action code follows the operation: "1" for update, "0" for
                        // insert and "2" for delete.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "NCM", "Alterou o registro : " + model.cod_ncm.ToString() + " com descrição : " + model.nome_ncm, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cod_ncm.ToString() + " com descrição : " + model.nome_ncm + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "NCM", "Inseriu o registro : " + model.cod_ncm.ToString() + " com descrição : " + model.nome_ncm, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cod_ncm.ToString() + " com descrição : " + model.nome_ncm + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        retorno = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Shows the error with the method name prefixed, then rethrows it so the caller
                // also receives it.
                MsgErroException.GeraMsgException("Metodo : NcmBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// The model is not consulted. A null form fails; otherwise the result is whatever
        /// campoObrigatorio reports for the form.
        /// </summary>
        public bool ValidaSalvar(Ncm model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;

            return true;
        }
    }
}
