/*
 * Wraps RamoAtividadeDAO with the same save sequence as the other business classes: validate the
 * form, reject a duplicate name, check permission, call the DAO, audit, then show a message. Every
 * method opens and disposes its own connection, and the audit code is "0" for insert, "1" for
 * update and "2" for delete.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using UTEIS;
using DAO;

namespace BLL
{
    /// <summary>
    /// Implements IBLL&lt;RamoAtividade&gt; with no fields; Dispose is empty because no resource
    /// outlives a single method call.
    /// </summary>
    public class RamoAtividadeBll : IBLL<RamoAtividade>, IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region RamoAtividade

        /// <summary>
        /// A refused "D" permission returns false before any connection is opened; otherwise the
        /// result comes from RamoAtividadeDAO.ExcluirRegistro.
        /// </summary>
        public bool ExcluirRegistro(RamoAtividade model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                else
                {
                    using (SqlConnection pg = new DB.ConexaoSql().Open())
                    {
                        retorno = new RamoAtividadeDAO(pg).ExcluirRegistro(model);
                        // The deletion audit records ConfigRetaguarda.IdUsuario, while the saves
                        // below record model.usuario_alteracao_id.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Ramo de Atividade", "Excluir o registro : " + model.ramo_atividade_id.ToString() + " com descrição : " + model.nome_ramo_atividade, NomeForm, "2", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.ramo_atividade_id.ToString() + " com descrição : " + model.nome_ramo_atividade + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Returns null for an empty or rejected Id without touching the database; an accepted one
        /// is parsed and passed to the DAO.
        /// </summary>
        public RamoAtividade LocalizarRegistro(string Id)
        {
            RamoAtividade model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection pg = con.Open())
                    {
                        model = new RamoAtividadeDAO(pg).LocalizarRegistro(int.Parse(Id));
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
        /// Returns false on any refusal and true after the DAO call. _acao "alterar" updates under
        /// the "A" permission, and any other value inserts under "I".
        /// </summary>
        public bool SalvarRegistro(RamoAtividade model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;
            // Passes the record's own ramo_atividade_id with its name to the duplicate test, which
            // runs before any permission check or connection.
            if (UteisForms.ValidarDuplicidade("ramo_atividade_id", model.ramo_atividade_id.ToString(), "nome_ramo_atividade", "ramo_atividade", model.nome_ramo_atividade))
            {
                MessageBox.Show("Ramo de Atividade: " + model.nome_ramo_atividade + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool retorno = false;
            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection pg = con.Open())
                {
                    RamoAtividadeDAO DAO = new RamoAtividadeDAO(pg);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        else
                        {
                            DAO.AtualizarRegistro(model);
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Ramo de Atividade", "Alterou o registro : " + model.ramo_atividade_id.ToString() + " com descrição : " + model.nome_ramo_atividade, NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.ramo_atividade_id.ToString() + " com descrição : " + model.nome_ramo_atividade + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            retorno = true;
                        }
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        else
                        {
                            DAO.InserirRegistro(model);
                            // The audit text takes the id and name from the model as they stand
                            // after InserirRegistro.
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Ramo de Atividade", "Inseriu o registro : " + model.ramo_atividade_id.ToString() + " com descrição : " + model.nome_ramo_atividade, NomeForm, "0", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.ramo_atividade_id.ToString() + " com descrição : " + model.nome_ramo_atividade + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            retorno = true;
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Rethrows without calling MsgErroException, unlike RacaBll.SalvarRegistro.
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// Only the form is examined: false when it is null or when UteisForms.campoObrigatorio
        /// rejects it.
        /// </summary>
        public bool ValidaSalvar(RamoAtividade model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;
            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;
            return true;
        }

        #endregion
    }
}
