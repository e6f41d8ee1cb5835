/*
 * Business layer for convênio records that sits between a Windows Forms screen and ConvenioDAO.
 * Each public operation checks the logged-in user's right for the named form, opens its own SQL
 * connection, calls the DAO, writes an audit row and reports the outcome in a message box. Saving
 * runs in a fixed order: required-field validation on the form, then a duplicate-name query, then
 * the permission check for update or insert. Audit rows use action code "0" for insert, "1" for
 * update and "2" for delete. The class keeps no state between calls.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;
using Newtonsoft.Json;//para trabalhar com o formato Json
using System.Net.Http;//para trabalhar com o formato Json
using MERCAFACIL;

namespace BLL
{
    public class ConvenioBll : IBLL<Convenio>, IDisposable
    {

        #region IDisposable Members

        /// <summary>
        /// Empty because the class declares no fields; every method opens and disposes its own
        /// connection inside a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        public Boolean ExcluirRegistro(Convenio model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                // The right is checked before any connection is opened, so a user without "D" gets
                // a message and false without touching the database.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    ret = new ConvenioDAO(Conn).ExcluirRegistro(model);
                    // The audit row and success message follow the DAO call whatever it returned,
                    // so a DAO result of false still produces both; the caller sees that result
                    // only through the return value.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Convênio", "Excluir o registro : " + model.convenio_id.ToString() + " com descrição : " + model.nome_convenio, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.convenio_id.ToString() + " com descrição : " + model.nome_convenio + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Any failure reaches the caller, including one raised by the audit insert after
                // the DAO call has already run.
                throw ex;
            }

            return ret;
        }

        public Convenio LocalizarRegistro(string Id)
        {
            Convenio model = null;
            // An empty Id returns null without opening a connection, and so does any Id that
            // ValidaConvertStringTOInt rejects.
            if (Id == "")
            {
                return model;
            }

            try
            {

                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {
                    var conexao = new ConexaoSql();
                    using (SqlConnection Conn = conexao.Open())
                    {
                        // Looks up the parsed key; for example, the text "15" becomes the integer
                        // 15 passed to the DAO.
                        model = new ConvenioDAO(Conn).LocalizarRegistro(int.Parse(Id));
                        conexao.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;


        }
        public Boolean SalvarRegistro(Convenio model, String _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            // Form validation comes first, so an incomplete screen returns false before any
            // duplicate query or connection.
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            // Asks ValidarDuplicidade about nome_convenio in table convenio, passing the record's
            // own convenio_id alongside; a true answer shows an error and ends the save before a
            // connection is opened.
            if (UteisForms.ValidarDuplicidade("convenio_id", model.convenio_id.ToString(), "nome_convenio", "convenio", model.nome_convenio) == true)
            {
                MessageBox.Show("Convênio : " + model.nome_convenio + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Boolean retorno = false;
            try
            {

                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {
                    ConvenioDAO dao = new ConvenioDAO(Conn);


                    // Only the exact string "alterar" selects update; any other _acao, including
                    // null or a different letter case, takes the insert path.
                    if (_acao == "alterar")
                    {
                        // This check runs inside the using block, so returning false here still
                        // closes the connection through Dispose.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Convênio", "Alterou o registro : " + model.convenio_id.ToString() + " com descrição : " + model.nome_convenio, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.convenio_id.ToString() + " com descrição : " + model.nome_convenio + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Convênio", "Inseriu o registro : " + model.convenio_id.ToString() + " com descrição : " + model.nome_convenio, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.convenio_id.ToString() + " com descrição : " + model.nome_convenio + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }

                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is passed to MsgErroException.GeraMsgException before the
                // exception is rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : ConvenioBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return retorno;
        }


        /// <summary>
        /// Metodo de validação dos dados
        /// </summary>
        /// <param name="model"></param>
        /// <param name="NomeForm"></param>
        /// <returns></returns>
        public Boolean ValidaSalvar(Convenio model, Form NomeForm)
        {
            // A null form fails validation outright, and SalvarRegistro turns that into a plain
            // false.
            if (NomeForm == null)
            {
                return false;
            }

            // The result depends only on UteisForms.campoObrigatorio for the form; no field of the
            // model is inspected here.
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }
    }
}
