/*
 * Manages document-type records for a Windows Forms screen by wrapping a TipoDocumentoDAO. Each
 * method opens and disposes its own SqlConnection. The flow matches the other record handlers:
 * validate, reject duplicates, check the per-operation permission, call the DAO, audit, then
 * confirm with a MessageBox. The audit rows here take the user id from the model's
 * usuario_alteracao_id, not from the global login. Exceptions are rethrown to the caller.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DAO;
using POJOS;
using DB;
using UTEIS;


namespace BLL
{
    /// <summary>
    /// Holds no state of its own. Dispose is empty and exists so callers can wrap the object in a
    /// using block.
    /// </summary>
    public class TipoDocumentoBll : IBLL<TipoDocumento>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Needs the "D" permission for NomeForm and returns false without opening a connection
        /// when it is refused. Otherwise it returns the DAO's delete result.
        /// </summary>
        public bool ExcluirRegistro(TipoDocumento model, string NomeForm)
        {
            bool ret = false;
            try
            {




                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    TipoDocumentoDAO daoTemp = new TipoDocumentoDAO(conn);
                    ret = daoTemp.ExcluirRegistro(model);

                    // The audited user is model.usuario_alteracao_id, so the caller must set it
                    // before deleting. Code "2" marks a delete, and the text uses
                    // tipo_documento_id and nome_tipo_documento.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tipo de Documento", "Excluir o registro : " + model.tipo_documento_id.ToString() + " com descrição : " + model.nome_tipo_documento, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.tipo_documento_id.ToString() + " com descrição : " + model.nome_tipo_documento + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// "" or an Id that UteisForms.ValidaConvertStringTOInt rejects gives null with no database
        /// access. For example, "3" is parsed to 3 for the DAO lookup.
        /// </summary>
        public TipoDocumento LocalizarRegistro(string Id)
        {
            
            TipoDocumento model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        TipoDocumentoDAO daoTemp = new TipoDocumentoDAO(conn);
                        model = daoTemp.LocalizarRegistro(int.Parse(Id));

                        con.Close();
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
        /// Updates only when _acao is exactly "alterar"; any other string inserts. Validation and
        /// the duplicate check run before a connection is opened, and either one can return false.
        /// </summary>
        public bool SalvarRegistro(TipoDocumento model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Checks table "tipo_documento" by id and name columns. When ValidarDuplicidade
            // returns true, the save is refused with a message naming the id.
            if (UteisForms.ValidarDuplicidade("tipo_documento_id", model.tipo_documento_id.ToString(), "nome_tipo_documento", "tipo_documento", model.nome_tipo_documento))
            {
                MessageBox.Show("Tipo de Documento : " + model.tipo_documento_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            bool ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var dao = new TipoDocumentoDAO(conn);

                    if (_acao == "alterar")
                    {
                        // The permission check runs after the connection is open; returning false
                        // from inside the using block still disposes it.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }






                        dao.AtualizarRegistro(model);
                        // Update audit uses code "1" and, like every audit row in this class,
                        // records model.usuario_alteracao_id as the user.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id , UteisForms.DataServidor(), "Tipo de Documento", "Alterou o registro : " + model.tipo_documento_id.ToString() + " com descrição : " + model.nome_tipo_documento, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_documento_id.ToString() + " com descrição : " + model.nome_tipo_documento + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        




                        dao.InserirRegistro(model);
                        // Insert audit uses code "0". The text reads tipo_documento_id from the
                        // model after InserirRegistro.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tipo de Documento", "Inseriu o registro : " + model.tipo_documento_id.ToString() + " com descrição : " + model.nome_tipo_documento, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_documento_id.ToString() + " com descrição : " + model.nome_tipo_documento + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {                
                // Logs the error under "TipoDocumentoBll.SalvarRegistro" before rethrowing, so the
                // caller gets the exception and not false.
                MsgErroException.GeraMsgException("Metodo : TipoDocumentoBll.SalvarRegistro\n Erro :" + ex.Message);                
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// A null form gives false. Otherwise the result comes from UteisForms.campoObrigatorio for
        /// that form.
        /// </summary>
        public bool ValidaSalvar(TipoDocumento model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;

        }
    }
}
