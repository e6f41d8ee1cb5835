/*
 * Business layer for Gado records: delete, lookup by numeric id, and validated insert or update.
 * Each operation opens a fresh connection through DB.ConexaoSql for a DAO.GadoDAO. The delete and
 * save paths gate their writes with UteisForms.Permissoes, write a DAO.AuditoriaDAO entry and show
 * the result in a MessageBox. SalvarRegistro calls ValidaSalvar before anything else, and
 * exceptions are rethrown to the caller.
 */
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class GadoBLL : IBLL<POJOS.Gado>, IDisposable
    {       
        /// <summary>
        /// Deletes after a "D" permission check, audits with action code "2" using gado_id and
        /// nome_gado, and returns the DAO's boolean. The audit entry and message follow the DAO
        /// call whatever boolean it returns.
        /// </summary>
        public bool ExcluirRegistro(Gado model, string NomeForm)
        {
            bool blDado = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (var db = new DB.ConexaoSql().Open())
                {
                    var GadoDAO = new DAO.GadoDAO(db);

                    blDado = GadoDAO.ExcluirRegistro(model);
                    DAO.AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Gado", "Excluir o registro : " + model.gado_id + " com descrição : " + model.nome_gado, NomeForm, "2",UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.gado_id + " com descrição : " + model.nome_gado + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }

        /// <summary>
        /// Returns null for an empty Id, or for one that UteisForms.ValidaConvertStringTOInt
        /// rejects, without opening a connection; otherwise returns the DAO lookup by
        /// int.Parse(Id).
        /// </summary>
        public Gado LocalizarRegistro(string Id)
        {
            Gado Gado_ = null;
            if (Id == "")
            {
                return Gado_;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (var db = new DB.ConexaoSql().Open())
                    {
                        var GadoDAO = new DAO.GadoDAO(db);

                        Gado_ = GadoDAO.LocalizarRegistro(int.Parse(Id));
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Gado_;
        }

        /// <summary>
        /// Steps run in order: required-field check, duplicate-name check on table Gado, then the
        /// permission check for the chosen branch. "alterar" updates with audit code "1", and any
        /// other _acao inserts with code "0". Each early exit shows its message and returns false
        /// before any write.
        /// </summary>
        public bool SalvarRegistro(Gado model, string _acao, Form Form, string NomeForm)
        {
            bool blDado = false;
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            try
            {
                // The duplicate check sits inside the try, so a failure in it is rethrown like a
                // DAO error. A true result means nome_gado already exists, and the save stops.
                if (UteisForms.ValidarDuplicidade("gado_id", model.gado_id.ToString(), "nome_gado", "Gado", model.nome_gado))
                {
                    MessageBox.Show("nome_gado: " + model.nome_gado + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                using (var db = new DB.ConexaoSql().Open())
                {
                    var GadoDAO = new DAO.GadoDAO(db);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        GadoDAO.AtualizarRegistro(model);
                        DAO.AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Gado", "Alterou o registro : " + model.gado_id + " com descrição : " + model.nome_gado, NomeForm, "1",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.gado_id + " com descrição : " + model.nome_gado + " Alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        GadoDAO.InserirRegistro(model);
                        DAO.AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Gado", "Inseriu o registro : " + model.gado_id + " com descrição : " + model.nome_gado, NomeForm, "0",UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.gado_id + " com descrição : " + model.nome_gado + " Inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        blDado = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return blDado;
        }

        /// <summary>
        /// Returns false when NomeForm is null or when UteisForms.campoObrigatorio rejects the
        /// form; no message is shown for a null form.
        /// </summary>
        public bool ValidaSalvar(Gado model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Nothing to release; each method disposes the connection it opened.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
