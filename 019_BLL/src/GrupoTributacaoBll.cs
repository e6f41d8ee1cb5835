/*
 * Business layer for grupo_tributacao records, following the same flow: permission check, fresh
 * SqlConnection per call, work done by GrupoTributacaoDAO, then an AuditoriaDAO entry and a
 * MessageBox. The audit user is taken from model.usuario_alteracao_id, so callers must set that
 * field before saving or deleting. Saving also requires the form's required fields and a unique
 * nome_grupo within this table.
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
    public class GrupoTributacaoBll : IBLL<GrupoTributacao>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Refuses with a message and false when the "D" permission is missing, before any
        /// connection opens. Otherwise it deletes, writes an audit row with operation code "2" and
        /// shows the message; retorno is what the DAO returned.
        /// </summary>
        public bool ExcluirRegistro(GrupoTributacao model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection vConn = (new ConexaoSql()).Open())
                {
                    GrupoTributacaoDAO grupoTributacaoDAO = new GrupoTributacaoDAO(vConn);

                    retorno = grupoTributacaoDAO.ExcluirRegistro(model);
                    //gravar log de exclusão
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Grupo Tributação", "Excluir o registro : " + model.grupo_tributacao_id.ToString() + " com descrição : " + model.nome_grupo, NomeForm, "2",UteisEmpresa.IdEmpresa,null);
                    MessageBox.Show("Registro : " + model.grupo_tributacao_id.ToString()+" com descrição : "+ model.nome_grupo+ " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// An empty Id, or one ValidaConvertStringTOInt rejects such as "x1", returns null without
        /// a query. A valid one, such as "12", is parsed and fetched.
        /// </summary>
        public GrupoTributacao LocalizarRegistro(string Id)
        {
            GrupoTributacao bean = null;
            if (Id == "")
                return bean;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (SqlConnection vConn = conn.Open())
                    {
                        GrupoTributacaoDAO grupoTributacaoDAO = new GrupoTributacaoDAO(vConn);
                        bean = grupoTributacaoDAO.LocalizarRegistro(int.Parse(Id));
                        // Closes via the wrapper; disposal of vConn by the using block follows.
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bean;
        }

        /// <summary>
        /// Order matters: form validation and the duplicate check happen before connecting, and
        /// permission is checked per branch inside the connection. Any refused step returns false;
        /// true means the DAO call and audit row both completed.
        /// </summary>
        public bool SalvarRegistro(GrupoTributacao model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // Uniqueness is checked on nome_grupo in table grupo_tributacao; the id column and
            // this record's id are passed too.
            if (UteisForms.ValidarDuplicidade("grupo_tributacao_id", model.grupo_tributacao_id.ToString(), "nome_grupo", "grupo_tributacao", model.nome_grupo))
            {
                MessageBox.Show("Grupo Tributação : " + model.nome_grupo + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            bool retorno = false;
            try
            {
                ConexaoSql conn = new ConexaoSql();
                using (SqlConnection vConn = conn.Open())
                {
                    GrupoTributacaoDAO grupoTributacaoDAO = new GrupoTributacaoDAO(vConn);
                    // Only "alterar" selects the update path; every other _acao value inserts and
                    // needs the "I" permission.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Leaving here still disposes the connection through the using block,
                            // although conn.Close is skipped.
                            return false;
                        }
                        grupoTributacaoDAO.AtualizarRegistro(model);
                        // Operation code "1" marks an update in the audit; the insert branch uses
                        // "0".
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Grupo Tributação", "Alterou o registro : " + model.grupo_tributacao_id.ToString() + " com descrição : " + model.nome_grupo, NomeForm, "1", UteisEmpresa.IdEmpresa,null);
                        //alertar na tela                        
                        MessageBox.Show("Registro : " + model.grupo_tributacao_id.ToString()+" com descrição : "+ model.nome_grupo + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        grupoTributacaoDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Grupo Tributação", "Inseriu o registro : " + model.grupo_tributacao_id.ToString() + " com descrição : " + model.nome_grupo, NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        //alertar na tela                        
                        MessageBox.Show("Registro : " + model.grupo_tributacao_id.ToString() + " com descrição : " + model.nome_grupo + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Logs the method name and error text via MsgErroException, then rethrows to the
                // caller.
                MsgErroException.GeraMsgException("Metodo : GrupoTributacaoBll.SalvarRegistro" + "\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// Ignores model; returns false for a null form or when UteisForms.campoObrigatorio fails
        /// on it.
        /// </summary>
        public bool ValidaSalvar(GrupoTributacao model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
