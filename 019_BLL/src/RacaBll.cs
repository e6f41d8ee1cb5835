/*
 * Applies permission checks, duplicate-name checks, auditing and user messages around RacaDAO for
 * creating, updating, deleting and finding Raca records. Each call opens and disposes its own
 * SqlConnection, so nothing is shared between calls except the static login and company values.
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
    /// Implements IBLL&lt;Raca&gt;; it has no fields, and Dispose has an empty body.
    /// </summary>
    public class RacaBll  : IBLL<Raca>, IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Raca

        /// <summary>
        /// Needs the "D" permission; if it is refused, false is returned before any connection is
        /// opened. Otherwise it returns RacaDAO.ExcluirRegistro's result and audits with code "2"
        /// under model.usuario_alteracao_id.
        /// </summary>
        public bool ExcluirRegistro(Raca model, string NomeForm)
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
                        retorno = new RacaDAO(pg).ExcluirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Raça", "Excluir o registro : " + model.raca_id.ToString() + " com descrição : " + model.nome_raca, NomeForm, "2", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.raca_id.ToString() + " com descrição : " + model.nome_raca + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Returns null for an empty Id or one that UteisForms.ValidaConvertStringTOInt rejects;
        /// int.Parse runs only after that check passes.
        /// </summary>
        public Raca LocalizarRegistro(string Id)
        {
            Raca model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql con = new DB.ConexaoSql();
                    using (SqlConnection pg = con.Open())
                    {
                        model = new RacaDAO(pg).LocalizarRegistro(int.Parse(Id));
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
        /// Returns false for every refusal and true after the DAO call, audit and message finish.
        /// "alterar" selects update with the "A" permission; any other _acao selects insert with
        /// the "I" permission.
        /// </summary>
        public bool SalvarRegistro(Raca model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;
            // Checked before permissions and before any connection, by passing the record's own
            // raca_id together with nome_raca; a hit stops the save.
            if (UteisForms.ValidarDuplicidade("raca_id", model.raca_id.ToString(), "nome_raca", "raca", model.nome_raca))
            {
                MessageBox.Show("Raça : " + model.nome_raca + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool retorno = false;
            try
            {
                DB.ConexaoSql con = new DB.ConexaoSql();
                using (SqlConnection pg = con.Open())
                {
                    RacaDAO DAO = new RacaDAO(pg);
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
                            // Audit code "1" marks an update and "0" marks the insert below.
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Raça", "Alterou o registro : " + model.raca_id.ToString() + " com descrição : " + model.nome_raca, NomeForm, "1", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.raca_id.ToString() + " com descrição : " + model.nome_raca + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                            AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Raça", "Inseriu o registro : " + model.raca_id.ToString() + " com descrição : " + model.nome_raca, NomeForm, "0", UteisEmpresa.IdEmpresa);
                            MessageBox.Show("Registro : " + model.raca_id.ToString() + " com descrição : " + model.nome_raca + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            retorno = true;
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the method name as a prefix and then rethrown.
                MsgErroException.GeraMsgException("Metodo : RacaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return retorno;
        }

        /// <summary>
        /// The result depends only on the form: false when it is null or when campoObrigatorio
        /// rejects it.
        /// </summary>
        public bool ValidaSalvar(Raca model, Form NomeForm)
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
