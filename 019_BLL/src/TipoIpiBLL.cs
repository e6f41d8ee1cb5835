/*
 * Handles CRUD operations for IPI type records behind a Windows Forms screen through a TipoIpiDAO.
 * Each method opens a SqlConnection with ConexaoSql and disposes it when it returns. A save
 * validates, rejects a duplicate name or id, checks the permission letter for update or insert,
 * calls the DAO, writes an audit row under ConfigRetaguarda.IdUsuario and confirms with a
 * MessageBox. Lookups pass the id to the DAO as a string. Errors are logged where noted and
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
    /// Dispose does nothing; every connection is scoped to a single method call.
    /// </summary>
    public class TipoIpibLL : IBLL<TipoIpi>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false before opening a connection if the "D" permission is refused for NomeForm.
        /// Otherwise it returns what the DAO delete reported.
        /// </summary>
        public bool ExcluirRegistro(TipoIpi model, string NomeForm)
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
                    TipoIpiDAO daoTemp = new TipoIpiDAO(conn);
                    ret = daoTemp.ExcluirRegistro(model);

                    // Code "2" marks the delete. The text is built from tipo_ipi_id and
                    // nome_tipo_ipi, and the user comes from ConfigRetaguarda.IdUsuario.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Tipo IPI", "Excluir o registro : " + model.tipo_ipi_id.ToString() + " com descrição : " + model.nome_tipo_ipi, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.tipo_ipi_id.ToString() + " com descrição : " + model.nome_tipo_ipi + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// "" returns null at once. Other values must pass UteisForms.ValidaConvertStringTOInt, but
        /// the DAO receives the original string, so "5" is passed on as "5".
        /// </summary>
        public TipoIpi LocalizarRegistro(string Id)
        {
            
            TipoIpi model = null;
            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conn = con.Open())
                    {
                        TipoIpiDAO daoTemp = new TipoIpiDAO(conn);
                        model = daoTemp.LocalizarRegistro(Id);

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
        /// Updates when _acao is exactly "alterar" and inserts for any other value. ValidaSalvar
        /// and the duplicate check run before any connection is opened.
        /// </summary>
        public bool SalvarRegistro(TipoIpi model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Checks table "tipo_ipi" by id and name columns. A clash shows a Stop message
            // labelled "CST IPI" with the name and returns false.
            if (UteisForms.ValidarDuplicidade("tipo_ipi_id", model.tipo_ipi_id.ToString(), "nome_tipo_ipi", "tipo_ipi", model.nome_tipo_ipi))
            {
                MessageBox.Show("CST IPI : " + model.nome_tipo_ipi + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            bool ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conn = con.Open())
                {
                    var dao = new TipoIpiDAO(conn);

                    if (_acao == "alterar")
                    {
                        // The permission is checked after the connection opens; returning from
                        // inside the using block still disposes it.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }






                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Tipo IPI", "Alterou o registro : " + model.tipo_ipi_id.ToString() + " com descrição : " + model.nome_tipo_ipi, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_ipi_id.ToString() + " com descrição : " + model.nome_tipo_ipi + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Tipo IPI", "Inseriu o registro : " + model.tipo_ipi_id.ToString() + " com descrição : " + model.nome_tipo_ipi, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.tipo_ipi_id.ToString() + " com descrição : " + model.nome_tipo_ipi + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {                
                // Logs the error under "TipoIpibLL.SalvarRegistro" and rethrows it to the caller.
                MsgErroException.GeraMsgException("Metodo : TipoIpibLL.SalvarRegistro\n Erro :" + ex.Message);                
                throw ex;
            }
            return ret;
        }

        /// <summary>
        /// Returns false only for a null form; any other form passes.
        /// </summary>
        public bool ValidaSalvar(TipoIpi model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            return true;

        }
    }
}
