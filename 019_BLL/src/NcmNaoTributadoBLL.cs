/*
 * Handles NcmNaoTributado records from a Windows Forms screen through NcmNaoTributadoDAO. Each
 * action is gated by the user's permission for the screen and is followed by an AuditoriaDAO entry
 * under the "NCM" name and a confirmation MessageBox. Insert versus update is decided from whether
 * CodNcm already exists in the ncm table, before the required-field and duplicate checks run.
 * Refusals come back as false after a message, and exceptions are rethrown to the caller.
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
    public class NcmNaoTributadoBLL : IBLL<NcmNaoTributado>
    {
        /// <summary>
        /// Empty on purpose: no connection or other resource outlives a single method call.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A denied "D" permission returns false before a connection is opened. The value returned
        /// is the DAO's result. The audit row (code "2") and the "excluído" message run right after
        /// the DAO call, whatever that result was.
        /// </summary>
        public bool ExcluirRegistro(NcmNaoTributado model, string NomeForm)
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
                    retorno = new NcmNaoTributadoDAO(conn).ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(model.IdUsuarioAlteracao, UteisForms.DataServidor(), "NCM", "Excluir o registro : " + model.CodNcm.ToString() + " com descrição : " + model.NomeNcmNaoTributado, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.CodNcm.ToString() + " com descrição : " + model.NomeNcmNaoTributado + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                

            }
            catch (Exception ex)
            {
                // Propagates the exception to the caller without showing anything here.
                throw ex;
            }
            return retorno;
        }

        public NcmNaoTributado LocalizarRegistro(string Id)
        {
            NcmNaoTributado retorno = null;
            // Both an empty id and one that ValidaConvertStringTOInt rejects return null without
            // touching the database.
            if (Id == "")
                return retorno;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (var _conn = conn.Open())
                    {
                        retorno = new NcmNaoTributadoDAO(_conn).LocalizarRegistro(Id);
                        // Explicit close before the using block disposes the same connection.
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


        public bool SalvarRegistro(NcmNaoTributado model, string _acao, Form Form, string NomeForm)
        {
            // Whatever the caller passed as _acao is discarded. An existing CodNcm row in ncm
            // makes this an update ("alterar"), and a missing one makes it an insert ("incluir").
            if (UteisForms.InsertUpdate("cod_ncm", "ncm", model.CodNcm))
                _acao = "alterar";
            else
                _acao = "incluir";

            if (ValidaSalvar(model, Form) == false)
                return false;

            //método para verificar duplicidade
            if (UteisForms.ValidarDuplicidade("cod_ncm", model.CodNcm.ToString(), "cod_ncm", "ncm", model.CodNcm))
            {
                MessageBox.Show("NCM : " + model.CodNcm + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (var _conn = conn.Open())
                {
                    NcmNaoTributadoDAO dao = new NcmNaoTributadoDAO(_conn);
                    // Permission checks sit inside each branch: "A" guards updates and "I" guards
                    // inserts. A refusal returns false from inside the using block, which still
                    // disposes the connection.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.AtualizarRegistro(model);
                        // Audit code "1" marks an update, and the insert branch writes "0".
                        AuditoriaDAO.InsereRegistro(model.IdUsuarioAlteracao, UteisForms.DataServidor(), "NCM", "Alterou o registro : " + model.CodNcm.ToString() + " com descrição : " + model.NomeNcmNaoTributado, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.CodNcm.ToString() + " com descrição : " + model.NomeNcmNaoTributado + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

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
                        AuditoriaDAO.InsereRegistro(model.IdUsuarioAlteracao, UteisForms.DataServidor(), "NCM", "Inseriu o registro : " + model.CodNcm.ToString() + " com descrição : " + model.NomeNcmNaoTributado, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.CodNcm.ToString() + " com descrição : " + model.NomeNcmNaoTributado + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        retorno = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Shows the message text to the user first, then rethrows, so the form still
                // receives the exception.
                MsgErroException.GeraMsgException("Metodo : NcmBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }


        /// <summary>
        /// Only the form matters here; the model is unused. A null form gives false, and otherwise
        /// campoObrigatorio decides.
        /// </summary>
        public bool ValidaSalvar(NcmNaoTributado model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;

            return true;
        }
    }
}
