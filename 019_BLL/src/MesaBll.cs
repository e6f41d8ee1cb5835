/*
 * Deletes, looks up and saves table records (Mesa) from a form, with each MesaDAO call surrounded
 * by a rights check, an audit row and a message box. Every call opens its own SqlConnection from
 * ConexaoSql and builds a new MesaDAO on it, so calls share no state. Unlike the other entities,
 * saving has no duplicate check: it goes straight from form validation to the update-or-insert
 * choice. Audit texts and messages identify a record only by mesa_id, and the author is
 * ConfigRetaguarda.IdUsuario.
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
    public class MesaBll : IBLL<Mesa>
    {

        /// <summary>
        /// No resources are owned by this class, so Dispose is empty.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Executa a exclusão do registro no banco de dados 
        /// </summary>
        public bool ExcluirRegistro(Mesa model, string NomeForm)
        {
            bool retorno = false;
            try
            {
                // Permission "D" is checked before the connection opens, and a refusal returns
                // false without a database call.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    retorno = new MesaDAO(con).ExcluirRegistro(model);
                    // The audit text carries only mesa_id, with action code "2" and
                    // ConfigRetaguarda.IdUsuario as the author.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                        UteisForms.DataServidor(), "Mesa", "Excluir o registro : " + model.mesa_id, NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.mesa_id + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns the value from MesaDAO.ExcluirRegistro, and exceptions go up to the caller.
            return retorno;
        }

        /// <summary>
        /// Executa a consulta no banco de dados na tabela mesa. 
        /// </summary>
        public Mesa LocalizarRegistro(string Id)
        {
            Mesa modelo = null;

            // Returns null for an empty Id, and also for text that ValidaConvertStringTOInt does
            // not accept, for example "1.5".
            if (Id == "")
            {
                return modelo;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (SqlConnection con = conexao.Open())
                    {
                        // Parsing is safe to attempt here because the text has already passed
                        // ValidaConvertStringTOInt, and using disposes the connection if the DAO
                        // throws.
                        modelo = new MesaDAO(con).LocalizarRegistro(int.Parse(Id));
                        conexao.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return modelo;

        }

        /// <summary>
        /// Executa a atualizacao do registro no banco de dados 
        /// </summary>
        public bool SalvarRegistro(Mesa model, string _acao, Form Form, string NomeForm)
        {

            // This is the only check before saving, since no duplicate lookup runs for Mesa.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            bool _retorno = false;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                // The connection opens before the rights checks, and an early return inside is
                // still closed by the using block.
                using (SqlConnection con = conexao.Open())
                {
                    MesaDAO _dao = new MesaDAO(con);
                    // Only the exact string "alterar" selects update; every other value, "ALTERAR"
                    // included, inserts.
                    if (_acao == "alterar")
                    {
                        // Updates require permission "A" for NomeForm and
                        // ConfigRetaguarda.IdLogin.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.AtualizarRegistro(model);

                        // Action code "1" is written for an update.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                            UteisForms.DataServidor(), "Mesa", "Alterou o registro : " + model.mesa_id, NomeForm, "1", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.mesa_id + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        // Inserts require permission "I", and a refusal returns false before
                        // MesaDAO is called.
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // The insert is given null as its second argument.
                        _dao.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario,
                            UteisForms.DataServidor(), "Mesa", "Inseriu o registro : " + model.mesa_id, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.mesa_id + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // True means the DAO call, the audit row with code "0" and the message
                        // have all run without an exception.
                        _retorno = true;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors while saving are first shown with the method name through
                // MsgErroException, then rethrown.
                MsgErroException.GeraMsgException("Metodo : MesaBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// Valida os campos para salvar.  
        /// </summary>
        public bool ValidaSalvar(Mesa model, Form NomeForm)
        {
            // A null form fails, and otherwise campoObrigatorio decides.
            if (NomeForm == null) return false;

            if (!UteisForms.campoObrigatorio(NomeForm)) return false;

            return true;
        }
    }
}
