/*
 * Business layer for backup settings, covering one ConfigBackup record and a list of local backup
 * locations (ConfigBackupLocal). Each method opens its own connection through ConexaoSql, works
 * through ConfigBackupDAO or ConfigBackupLocalDAO, and disposes the connection at the end of its
 * using block. Saving the main record or a location runs no input validation and no permission
 * check, while deleting a location does check the "D" permission. Audit rows here take the user
 * from ConfigRetaguarda.IdUsuario instead of from the model, and exceptions are rethrown to the
 * caller.
 */
using System;
using POJOS;
using DAO;
using System.Data;
using DB;
using UTEIS;
using System.Windows.Forms;

namespace BLL
{
    /// <summary>
    /// Holds no fields and implements no interface, so callers create it and call its methods in
    /// any order.
    /// </summary>
    public class ConfigBackupBll
    {
        /// <summary>
        /// Takes no id and returns whatever single ConfigBackup ConfigBackupDAO.ListaTodosRegistros
        /// gives back.
        /// </summary>
        public ConfigBackup LocalizarRegistro()
        {
            ConfigBackup _dados;
            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    ConfigBackupDAO _dao = new ConfigBackupDAO(_conn);
                    _dados = _dao.ListaTodosRegistros();
                    _conexao.Close();
                }
                return _dados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
       
        /// <summary>
        /// Returns the local backup rows for the given backup settings id as a DataTable from
        /// ConfigBackupLocalDAO, with no permission check and no message.
        /// </summary>
        public DataTable CarregaBackupLocal(int IdBackup)
        {
            DataTable _dt = null;
            try
            {
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    ConfigBackupLocalDAO _dao = new ConfigBackupLocalDAO(_conn);
                    _dt = _dao.getDataTable(IdBackup);
                }

                return _dt;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// A Tipo of "A" updates the record and any other value inserts. This flag differs from the
        /// "alterar" text that SalvaRegistroBackupLocal expects, so callers must pass the right
        /// one. Both branches return true after the DAO call, an audit row and a success message.
        /// </summary>
        public bool SalvarRegistro(ConfigBackup model, string NomeForm, string Tipo)
        {
            bool _retorno = false;
            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    ConfigBackupDAO _dao = new ConfigBackupDAO(_conn);
                    if (Tipo == "A")
                    {
                        _dao.AtualizarRegistro(model);
                        // Both branches pass action code "1" to the audit, and the description
                        // carries only config_backup_id.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Configuração Backup", "Alterou o registro : " + model.config_backup_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.config_backup_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                    else
                    {
                        _dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Configuração Backup", "Inseriu o registro : " + model.config_backup_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.config_backup_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    _conexao.Close();
                }

            }
            catch (Exception _e)
            {
                throw _e;
            }
            return _retorno;

        }

       /*
        * REGISTRO PARA BACKUP LOCAL
        */
        public bool SalvaRegistroBackupLocal(ConfigBackupLocal model, string _acao, string NomeForm)
        {
            // An _acao equal to "alterar" updates and any other value inserts. No permission or
            // field check runs before the DAO call, and the audit codes passed are "1" for updates
            // and "0" for inserts.
            bool _retorno = false;
            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    ConfigBackupLocalDAO _dao = new ConfigBackupLocalDAO(_conn);
                    if (_acao == "alterar")
                    {
                        _dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Configuração Backup - Local", "Alterou o registro : " + model.config_backup_local_id.ToString() + " com descrição : " + model.local, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.config_backup_local_id.ToString() + " com descrição : " + model.local + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                    else
                    {
                        _dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Configuração Backup - Local", "Inseriu o registro : " + model.config_backup_local_id.ToString() + " com descrição "+ model.local, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.config_backup_local_id.ToString() + " com descrição " + model.local + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    _conexao.Close();
                }
                
            }
            catch (Exception _e)
            {
                throw _e;
            }
            return _retorno;

        }

        /// <summary>
        /// Returns null for "" and, without opening a connection, for non-numeric text. Numeric
        /// text such as "3" is parsed and looked up through ConfigBackupLocalDAO, and the DAO
        /// result is returned.
        /// </summary>
        public ConfigBackupLocal LocalizarRegistroBackupLocal(string Id)
        {
            ConfigBackupLocal _dados=null;
            if (Id == "")
            {
                return _dados;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                    {
                        ConfigBackupLocalDAO _dao = new ConfigBackupLocalDAO(_conn);
                        _dados = _dao.LocalizarRegistro(int.Parse(Id));
                        _conexao.Close();
                    }
                }
                return _dados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Deletes a location after checking the "D" permission on NomeForm; a refusal shows a
        /// message and returns false before any connection is opened. The audit row (code "2") and
        /// the success message follow the DAO call, and the DAO result is returned.
        /// </summary>
        public bool ExcluirRegistroBackupLocal(ConfigBackupLocal model, string NomeForm)
        {
            try
            {
                bool _retorno = false;
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                DB.ConexaoSql _conexao = new DB.ConexaoSql();
                using (System.Data.SqlClient.SqlConnection _conn = _conexao.Open())
                {
                    DAO.ConfigBackupLocalDAO _dao = new DAO.ConfigBackupLocalDAO(_conn);
                    _retorno = _dao.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Configuração Backup - Local", "Excluir o registro : " + model.config_backup_local_id.ToString() + " local : " + model.local, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.config_backup_local_id.ToString() + "  local : " + model.local + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return _retorno;
            }
            catch (Exception _e)
            {
                throw _e;
            }
        }
    }
}
