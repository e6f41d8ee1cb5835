/*
 * Business-layer wrapper for RegistroSpedVendaCartao records. It wraps each delete, lookup and
 * save in a permission check, a database connection, the DAO call, an audit entry and a
 * confirmation dialog. Each public method opens its own SqlConnection through ConexaoSql inside a
 * using block and hands it to a new RegistroSpedVendaCartaoDAO, so nothing is kept between calls.
 * SalvarRegistro first runs ValidaSalvar against the form, then picks update or insert from the
 * _acao string, and checks only the permission for that path. Exceptions from the data layer go
 * back up to the caller.
 */
using DAO;
using DB;
using POJOS;
using System;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Dispose is empty because no member holds a connection or other resource between calls.
    /// </summary>
    public class RegistroSpedVendaCartaoBLL : IBLL<RegistroSpedVendaCartao>  
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns whatever the DAO's ExcluirRegistro reports, and the audit row and success
        /// message follow that call whatever it returned. A user without the "D" permission gets a
        /// message and false before any connection is opened.
        /// </summary>
        public bool ExcluirRegistro(RegistroSpedVendaCartao model, String NomeForm)
        {
            Boolean retorno = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    System.Windows.Forms.MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }
                using (System.Data.SqlClient.SqlConnection conexao = new ConexaoSql().Open())
                {
                        RegistroSpedVendaCartaoDAO dao = new RegistroSpedVendaCartaoDAO(conexao);
                        retorno = dao.ExcluirRegistro(model);
                        // The delete path passes action code "2" to the audit, against "1" for
                        // updates and "0" for inserts in SalvarRegistro. The entry records the
                        // model's registro_1600_id and data_movimento.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Registro_1600", "Excluir o registro : " + model.registro_1600_id.ToString() + " com data : " + model.data_movimento.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.registro_1600_id.ToString() + " com descrição : " + model.data_movimento.ToString() + " excluído com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    
                }
            }
            catch (Exception ex)
            {
                // Failures from the connection, DAO or audit reach the caller; this method shows
                // no error message of its own.
                throw ex;
            }
            return retorno;

        }

        /// <summary>
        /// An empty Id, or one that ValidaConvertStringTOInt rejects, gives null without touching
        /// the database. Otherwise the text is parsed, e.g. "42" becomes 42, and the DAO's result
        /// for that id is returned, which may itself be null.
        /// </summary>
        public RegistroSpedVendaCartao LocalizarRegistro(String Id)
        {
            RegistroSpedVendaCartao retorno = null;
            if (Id == "" )
            {
                return retorno;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conSQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                    {
                        RegistroSpedVendaCartaoDAO dao = new RegistroSpedVendaCartaoDAO(conexao);
                        retorno = dao.LocalizarRegistro(int.Parse(Id));
                        // The wrapper's Close is called before the using block disposes the
                        // connection it returned.
                        conSQL.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return retorno;
        }

        /// <summary>
        /// Any _acao other than exactly "alterar" takes the insert path, including null, "Alterar"
        /// or "incluir", since the comparison is case-sensitive.
        /// </summary>
        public bool SalvarRegistro(RegistroSpedVendaCartao model, string _acao, System.Windows.Forms.Form Form ,String NomeForm)
        {
            // Validation runs before any connection is opened, so a failed ValidaSalvar returns
            // false with no message from this method.
            if (ValidaSalvar(model,Form) == false)
            {
                return false;
            }
            Boolean retorno = false;
            try
            {
                ConexaoSql conSQL = new ConexaoSql();
                using (System.Data.SqlClient.SqlConnection conexao = conSQL.Open())
                {
                    RegistroSpedVendaCartaoDAO dao = new RegistroSpedVendaCartaoDAO(conexao);

                    if (_acao == "alterar")
                    {
                        // The update permission is checked only after the connection is open;
                        // returning false here still leaves the using block, which disposes the
                        // connection.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cargo", "Alterou o registro : " + model.registro_1600_id.ToString() + " com descrição : " + model.data_movimento.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.registro_1600_id.ToString() + " com descrição : " + model.data_movimento.ToString() + " alterado com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            System.Windows.Forms.MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            return false;
                        }
                        dao.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cargo", "Inseriu o registro : " + model.registro_1600_id.ToString() + " com descrição : " + model.data_movimento.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        System.Windows.Forms.MessageBox.Show("Registro : " + model.registro_1600_id.ToString() + " com descrição : " + model.data_movimento.ToString() + " inserido com sucesso!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        retorno = true;
                    }

                    conSQL.Close();
                }
            }
            catch (Exception e)
            {
                // The failure is logged through MsgErroException with the exception message before
                // the same exception is rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro" + "\n" + " Erro :" + e.Message);
                throw e;
            }
            return retorno;
        }

        /// <summary>
        /// Only the form is checked: a null form fails, otherwise the result is whatever
        /// campoObrigatorio reports for that form. The model argument is not inspected.
        /// </summary>
        public bool ValidaSalvar(RegistroSpedVendaCartao model, System.Windows.Forms.Form NomeForm)
        {
            if ( NomeForm == null)
            {
                return false;
            }
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }
    }
}
