/*
 * Manages fiscal document-type records for a Windows Forms screen through a
 * TipoDocumentoFiscalDAO. Each method opens its own SqlConnection via ConexaoSql and disposes it
 * on exit. Saves go through validation, a duplicate check, a per-branch permission check, the DAO
 * call, an audit row and a confirmation. Deletes skip validation but keep the permission, audit
 * and message steps. Audit rows take the user from model.usuario_alteracao_id, and exceptions are
 * rethrown.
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
    /// Dispose is empty because the class keeps no connection or other resource between calls.
    /// </summary>
    public class TipoDocumentoFiscalBll : IBLL<TipoDocumentoFiscal>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Refuses with false when the "D" permission is missing for NomeForm, before opening any
        /// connection. Otherwise it returns the DAO delete result.
        /// </summary>
        public bool ExcluirRegistro(TipoDocumentoFiscal model, string NomeForm)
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
                    TipoDocumentoFiscalDAO daoTemp = new TipoDocumentoFiscalDAO(conn);
                    ret = daoTemp.ExcluirRegistro(model);

                    // Records model.usuario_alteracao_id as the user, so the caller must fill it.
                    // Action code "2" marks the delete, and the text uses tipo_documento_fiscal_id
                    // and nome_tipo_documento_fiscal.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tipo de Documento Fiscal", "Excluir o registro : " + model.tipo_documento_fiscal_id.ToString() + " com descrição : " + model.nome_tipo_documento_fiscal, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.tipo_documento_fiscal_id.ToString() + " com descrição : " + model.nome_tipo_documento_fiscal + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// An empty Id, or one that UteisForms.ValidaConvertStringTOInt rejects, returns null with
        /// no query. For example, "12" becomes 12 for the DAO.
        /// </summary>
        public TipoDocumentoFiscal LocalizarRegistro(string Id)
        {
            
            TipoDocumentoFiscal model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        TipoDocumentoFiscalDAO daoTemp = new TipoDocumentoFiscalDAO(conn);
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
        /// _acao equal to "alterar" (case-sensitive) selects update; anything else selects insert.
        /// Validation and the duplicate check both run before a connection is opened.
        /// </summary>
        public bool SalvarRegistro(TipoDocumentoFiscal model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Checks table "tipo_documento_fiscal" by its id and name columns. On a clash the
            // message names nome_tipo_documento_fiscal, not the id, and the method returns false.
            if (UteisForms.ValidarDuplicidade("tipo_documento_fiscal_id", model.tipo_documento_fiscal_id.ToString(), "nome_tipo_documento_fiscal", "tipo_documento_fiscal", model.nome_tipo_documento_fiscal))
            {
                MessageBox.Show("Tipo de Documento Fiscal : " + model.nome_tipo_documento_fiscal + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            bool ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var dao = new TipoDocumentoFiscalDAO(conn);

                    if (_acao == "alterar")
                    {
                        // The update branch needs the "A" permission and the insert branch needs
                        // "I". A refusal returns false from inside the using block, which still
                        // disposes the connection.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }






                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tipo de Documento Fiscal", "Alterou o registro : " + model.tipo_documento_fiscal_id.ToString() + " com descrição : " + model.nome_tipo_documento_fiscal, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_documento_fiscal_id.ToString() + " com descrição : " + model.nome_tipo_documento_fiscal + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                        // Insert audit code "0"; the update branch above writes "1".
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tipo de Documento Fiscal", "Inseriu o registro : " + model.tipo_documento_fiscal_id.ToString() + " com descrição : " + model.nome_tipo_documento_fiscal, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_documento_fiscal_id.ToString() + " com descrição : " + model.nome_tipo_documento_fiscal + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {                
                // Rethrows without logging first, so reporting the error is left to the caller.
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns false for a null form. Otherwise returns the result of
        /// UteisForms.campoObrigatorio for that form.
        /// </summary>
        public bool ValidaSalvar(TipoDocumentoFiscal model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;

        }
    }
}
