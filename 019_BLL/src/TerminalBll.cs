/*
 * Business layer for terminals and their per-terminal configuration. Deletion and single-record
 * lookup follow the same per-call connection, permission, DAO, audit and message flow as the other
 * BLL classes. Saving keeps the connection, a transaction and both DAOs in instance fields. It
 * writes the terminal and then its TerminalConfiguracao inside that transaction, and commits only
 * after both writes return. InserirTerminalConfiguracao and AtualizaTerminalConfiguracao read
 * those fields, so they only work while SalvarRegistro has set them. Other methods read a
 * configuration by terminal id or serial number, or count terminals of a type for the current
 * company.
 */
using BLL;
using DAO;
using POJOS;
using System;
using System.Data.SqlClient;
using UTEIS;
using DB;

using System.Windows.Forms;

namespace BLL
{
    /// <summary>
    /// Does not implement IBLL, and its SalvarRegistro also takes a TerminalConfiguracao. The save
    /// state kept in fields makes one instance unsuited to overlapping saves.
    /// </summary>
    public class TerminalBll
    {

        /// <summary>
        /// Replaced with a fresh ConexaoSql at the start of each save.
        /// </summary>
        private ConexaoSql conexaoSQL = new ConexaoSql();
        SqlConnection conn;
        /// <summary>
        /// Set by SalvarRegistro and read by the configuration helpers. It stays null until a save
        /// opens a connection.
        /// </summary>
        SqlTransaction tran;
        TerminalConfiguracaoDAO rmTerminalConfiguracaoDAO;
        TerminalDAO rmTerminalDAO;

        public void Dispose()
        {
        }

        /// <summary>
        /// A failed "D" permission returns false with no connection opened. Otherwise the DAO
        /// result is returned, and the audit row (code "2", author ConfigRetaguarda.IdUsuario) and
        /// message follow it.
        /// </summary>
        public bool ExcluirRegistro(Terminal model, string NomeForm)
        {
            bool result = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection conn = new ConexaoSql().Open())
                {
                    result = new TerminalDAO(conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Terminal", "Excluir o registro : "
                        + model.terminal_id.ToString()
                        + " com descrição : " + model.nome_terminal, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.terminal_id.ToString()
                        + " com descrição : " + model.nome_terminal + " excluído com sucesso!"
                        , "Atenção"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty or non-numeric Id returns null. A numeric Id is parsed and passed to
        /// TerminalDAO.
        /// </summary>
        public Terminal LocalizarRegistro(string Id)
        {
            Terminal model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _conexao = new ConexaoSql();
                    using (SqlConnection conn = _conexao.Open())
                    {
                        model = (Terminal)new TerminalDAO(conn).LocalizarRegistro(int.Parse(Id));
                        _conexao.Close();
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
        /// Validation and the duplicate nome_terminal check run before the connection opens.
        /// Inside, the terminal is written first and its id copied into the configuration. An
        /// exception before Commit leaves the transaction uncommitted, and disposing the connection
        /// discards it.
        /// </summary>
        public bool SalvarRegistro(Terminal model,TerminalConfiguracao rmTerminalConfiguracao, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            if (UteisForms.ValidarDuplicidade("terminal_id", model.terminal_id.ToString(), "nome_terminal", "terminal", model.nome_terminal))
            {
                MessageBox.Show("Terminal : " + model.nome_terminal + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool result = false;

            try
            {
                conexaoSQL = new ConexaoSql();

                using (conn = conexaoSQL.Open())
                {
                    // Stored in the field so the helper methods can enlist the configuration write
                    // in the same transaction.
                    tran = conn.BeginTransaction();
                    rmTerminalConfiguracaoDAO = new TerminalConfiguracaoDAO(conn);
                    rmTerminalDAO = new TerminalDAO(conn);

                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Returns before any write. The open transaction ends when the using
                            // block disposes the connection.
                            return false;
                        }

                        rmTerminalDAO.AtualizarRegistro(model, tran);
                        // Copies the key after the terminal write, so the configuration row
                        // receives whatever id the model holds at that moment.
                        rmTerminalConfiguracao.terminal_id = model.terminal_id;
                        this.AtualizaTerminalConfiguracao(rmTerminalConfiguracao);
                        // The audit call is not given the transaction, and it uses
                        // model.usuario_alteracao_id as author.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Terminal", "Alterou o registro : "
                            + model.terminal_id.ToString()
                            + " com descrição : " + model.nome_terminal, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.terminal_id.ToString()
                            + " com descrição : " + model.nome_terminal + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        rmTerminalDAO.InserirRegistro(model, tran);
                        rmTerminalConfiguracao.terminal_id = model.terminal_id;
                        this.InserirTerminalConfiguracao(rmTerminalConfiguracao);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Terminal", "Inseriu o registro : "
                            + model.terminal_id.ToString()
                            + " com descrição : " + model.nome_terminal, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.terminal_id.ToString()
                            + " com descrição : " + model.nome_terminal + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        result = true;
                    }

                    // Reached only when both the terminal and configuration writes returned
                    // without throwing. The audit rows and messages above have already been issued
                    // by this point.
                    tran.Commit();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Ignores the model. It fails only for a null form or when UteisForms.campoObrigatorio
        /// returns false.
        /// </summary>
        public bool ValidaSalvar(Terminal model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }

        /// <summary>
        /// Loads the configuration for one terminal on its own connection, independent of the save
        /// fields, and returns what the DAO gives for that id.
        /// </summary>
        public TerminalConfiguracao CarregaTerminalConfiguracao(int IdTerminal)
        {
            TerminalConfiguracao model = null;
            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (SqlConnection conn = _conexao.Open())
                {
                    model = new TerminalConfiguracaoDAO(conn).LocalizarRegistro(IdTerminal);
                }
                _conexao.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Looks up a configuration by serial number, limited to the current company through
        /// UteisEmpresa.IdEmpresa.
        /// </summary>
        public TerminalConfiguracao LocalizaSerie(string Serie)
        {
            TerminalConfiguracao res = null;

            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (SqlConnection conn = _conexao.Open())
                {
                    res = new TerminalConfiguracaoDAO(conn).LocalizaRegistroSerie(Serie, UteisEmpresa.IdEmpresa);
                }
                _conexao.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }


        /// <summary>
        /// Returns the DAO's count of terminals of TipoTerminal in the current company. It does not
        /// compare that count against any limit itself.
        /// </summary>
        public int ValidaQuantidadeTerminais(int TipoTerminal)
        {
            int res =0;
            try
            {
                ConexaoSql _conexao = new ConexaoSql();
                using (SqlConnection conn = _conexao.Open())
                {
                    res =  new TerminalConfiguracaoDAO(conn).QuantidadeTerminalPorTipo(UteisEmpresa.IdEmpresa,TipoTerminal);
                }
                _conexao.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return res;
        }

        /// <summary>
        /// Uses rmTerminalConfiguracaoDAO and tran as set by SalvarRegistro. Called before any save
        /// has run, both fields are still null.
        /// </summary>
        public void InserirTerminalConfiguracao(TerminalConfiguracao model)
        {
            try
            {
                rmTerminalConfiguracaoDAO.InserirRegistro(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Has the same dependency on the save's DAO and transaction. The update is committed or
        /// discarded together with the terminal write.
        /// </summary>
        public void AtualizaTerminalConfiguracao(TerminalConfiguracao model)
        {
            try
            {
                rmTerminalConfiguracaoDAO.AtualizarRegistro(model, tran);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


    }

}
