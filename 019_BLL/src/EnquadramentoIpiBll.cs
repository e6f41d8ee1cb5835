/*
 * Handles enquadramento IPI records between a WinForms screen and EnquadramentoIpiDAO. Each write
 * or delete operation checks the user's permission with UteisForms.Permissoes and opens its own
 * connection through ConexaoSql. It then hands the database work to the DAO, writes an audit row
 * through AuditoriaDAO and reports the outcome in a MessageBox. SalvarRegistro works out for
 * itself whether to insert or update. Exceptions are passed back up to the caller, after logging
 * in the save path.
 */
using System;
using System.Windows.Forms;
using DAO;
using DB;
using POJOS;
using System.Data.SqlClient;
using UTEIS;

namespace BLL
{
    public class EnquadramentoIpiBll : IBLL<POJOS.EnquadramentoIpi>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// The "D" permission is checked before any connection is opened, so a denied user costs no
        /// database call. Once the DAO call returns, the audit row and the success message are
        /// written whatever boolean the DAO gave. That boolean is what the method returns.
        /// </summary>
        public bool ExcluirRegistro(POJOS.EnquadramentoIpi model, string NomeForm)
        {
            bool deletado = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (var conSQL = new ConexaoSql().Open())
                {
                    deletado = new EnquadramentoIpiDAO(conSQL).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "EQUADRAMENTO IPI", "Excluir o registro : " + model.cod_enquadramento_ipi.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.cod_enquadramento_ipi.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return deletado;
        }
        public POJOS.EnquadramentoIpi LocalizarRegistro(string Id)
        {
            POJOS.EnquadramentoIpi model = null;
            // An empty id returns null at once. A non-numeric id also ends in null, because the
            // DAO is reached only when ValidaConvertStringTOInt accepts the string.
            if (Id == "") { return model; }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conn = new ConexaoSql();
                    using (var conSQL = conn.Open())
                    {
                        model = new EnquadramentoIpiDAO(conSQL).LocalizarRegistro(Id);
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
        }
        public bool SalvarRegistro(POJOS.EnquadramentoIpi model, string _acao, Form Form, string NomeForm)
        {
            // The caller's _acao is overwritten here. InsertUpdate looks up the current code in
            // table enquadramento_ipi and picks "alterar" or "incluir" from the result, so the
            // passed-in action has no effect on which branch runs.
            if (UteisForms.InsertUpdate("cod_enquadramento_ipi", "enquadramento_ipi", model.cod_enquadramento_ipi.ToString()))
            {
                _acao = "alterar";
            }
            else
            {
                _acao = "incluir";
            }
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // The name is checked in enquadramento_ipi together with the current code. A duplicate
            // ends the save with a message before any connection is opened.
            if (UteisForms.ValidarDuplicidade("cod_enquadramento_ipi", model.cod_enquadramento_ipi.ToString(), "nome_enquadramento_ipi", "enquadramento_ipi", model.nome_enquadramento_ipi))
            {
                MessageBox.Show("EQUADRAMENTO IPI : " + model.nome_enquadramento_ipi + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bool salvo = false;
            try
            {
                var conn = new ConexaoSql();
                using (SqlConnection conSQL = conn.Open())
                {
                    EnquadramentoIpiDAO objDAO = new EnquadramentoIpiDAO(conSQL);
                    if (_acao == "alterar")
                    {
                        // The update ("A") and insert ("I") permissions are checked inside the
                        // using block. A denied user therefore returns false after the connection
                        // is open, and the using still disposes it.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                        objDAO.AtualizarRegistro(model);

                        // The audit action codes in this file are "1" for update, "0" for insert
                        // and "2" for delete, each recorded with the record's code and the form
                        // name.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "ENQUADRAMENTO IPI", "Alterou o registro : " + model.cod_enquadramento_ipi.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cod_enquadramento_ipi.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvo = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }

                        objDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST IPI", "Inseriu o registro : " + model.cod_enquadramento_ipi.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cod_enquadramento_ipi.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        salvo = true;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The method name and message are logged before rethrowing, so the caller still
                // receives the exception.
                MsgErroException.GeraMsgException("Metodo : EnquadramentoIpiBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return salvo;
        }
        /// <summary>
        /// Only checks that a form was supplied. The model is not examined, so any non-null form
        /// passes.
        /// </summary>
        public bool ValidaSalvar(POJOS.EnquadramentoIpi model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            return true;
        }
    }
}
