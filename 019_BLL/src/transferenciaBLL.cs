/*
 * Business-layer operations for transfer records used by Windows Forms screens. Each method opens
 * a separate SqlConnection through ConexaoSql, works through a new TransferenciaDAO and disposes
 * the connection when the block ends. Delete and save first check UteisForms.Permissoes for the
 * login in POJOS.ConfigRetaguarda. They then write an audit row under ConfigRetaguarda.IdUsuario
 * and show a MessageBox. Records appear in audit text and messages by transferencia_id and
 * data_transferencia, and saving checks the form through ValidaSalvar before anything else.
 */
using DAO;
using DB;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TransferenciaBLL : IBLL<POJOS.Transferencia>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false when delete permission is refused, and otherwise the DAO's result.
        /// Exceptions propagate to the caller.
        /// </summary>
        public bool ExcluirRegistro(POJOS.Transferencia model, string NomeForm)
        {
            bool _retorno = false;

            try
            {
                // validar permissão acesso   
                if (UteisForms.Permissoes("D", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    _retorno = new TransferenciaDAO(connection).ExcluirRegistro(model);

                    // The description part of the audit text is data_transferencia.ToString(), so
                    // the entry shows the transfer date rather than a name. Type "2" marks
                    // deletes.
                    AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transferencia", "Excluir o registro : " + model.transferencia_id.ToString() + " com descrição : " + model.data_transferencia.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);                    

                    MessageBox.Show("Registro : " + model.transferencia_id.ToString() + " com descrição : " + model.data_transferencia.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }

        public POJOS.Transferencia LocalizarRegistro(string Id)
        {
            POJOS.Transferencia _model = null;

            // An empty Id returns null immediately. A non-numeric Id also returns null, since no
            // connection is opened when the conversion check fails.
            if (Id == "")
            {
                return _model;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection connection = conexaoSql.Open())
                    {
                        _model = new TransferenciaDAO(connection).LocalizarRegistro(int.Parse(Id));
                        // Close runs before the using block disposes the connection. On an
                        // exception only the dispose runs.
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _model;
        }

        public bool SalvarRegistro(POJOS.Transferencia model, string _acao, Form Form, string NomeForm)
        {
            // Validation happens before the connection and the permission checks, so an incomplete
            // form returns false without touching the database.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            bool _retorno = false;

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection connection = conexaoSql.Open())
                {
                    TransferenciaDAO ondemDAO = new TransferenciaDAO(connection);

                    // Only the exact, case-sensitive "alterar" updates, under permission code "A".
                    // Every other value inserts, under code "I".
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The return exits the using block, which still disposes the
                            // connection, though conexaoSql.Close() is not reached.
                            return false;
                        }

                        ondemDAO.AtualizarRegistro(model);

                        // Audit type "1" marks updates. Inserts use "0", and both record the
                        // session's IdUsuario.
                        AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transferencia", "Alterou o registro : " + model.transferencia_id.ToString() + " com descrição : " + model.data_transferencia.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.transferencia_id.ToString() + " com descrição : " + model.data_transferencia.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        ondemDAO.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(POJOS.ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Transferencia", "Inseriu o registro : " + model.transferencia_id.ToString() + " com descrição : " + model.data_transferencia.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);                        

                        MessageBox.Show("Registro : " + model.transferencia_id.ToString() + " com descrição : " + model.data_transferencia.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }

                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The message is logged through MsgErroException and then rethrown, so a failure
                // surfaces as an exception rather than a false result.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return _retorno;
        }

        public bool ValidaSalvar(POJOS.Transferencia model, Form NomeForm)
        {
            // A null form fails validation. Otherwise the result of campoObrigatorio on that form
            // is returned.
            if (NomeForm == null)
            {
                return false;
            }

            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }
    }
}
