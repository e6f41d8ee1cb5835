/*
 * Business layer for cor records that connects a Windows Forms screen to CorDAO. Every public
 * operation checks the user's right for the form, opens a fresh SQL connection, calls the DAO,
 * records an audit row and shows the outcome in a message box. SalvarRegistro validates the form,
 * rejects a duplicate nome_cor, then checks the update or insert right before it writes. Audit
 * rows take the user id from the model's usuario_alteracao_id field instead of the session login.
 * The insert call passes a second argument of null.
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

namespace BLL {
    public class CorBll : IBLL<Cor> , IDisposable
    {

        #region IDisposable Members

        /// <summary>
        /// Nothing to release: the class declares no fields and each method disposes its own
        /// connection.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        public Boolean ExcluirRegistro(Cor model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                // No connection is opened when the delete right is missing; the method shows a
                // message and returns false.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    // ret holds the DAO's answer, but the audit row and success message below are
                    // written whether it is true or false.
                    ret = new CorDAO(Conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Cor", "Excluir o registro : " + model.cor_id.ToString() + " com descrição : " + model.nome_cor, NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.cor_id.ToString() + " com descrição : " + model.nome_cor + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // The exception propagates unchanged in type, so callers must handle database
                // errors themselves.
                throw ex;
            }

            return ret;
        }

        public Cor LocalizarRegistro(string Id)
        {
            Cor model = null;
            // Only the empty string is caught here; any other text, such as "abc", must pass
            // ValidaConvertStringTOInt, or null is returned.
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
                        // The connection is closed explicitly and then disposed again when the
                        // using block ends.
                        model = new CorDAO(Conn).LocalizarRegistro(int.Parse(Id));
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
        public Boolean SalvarRegistro(Cor model, String _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            // Validation depends only on the form's required fields, so it runs before any
            // database work.
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            // Example: saving cor_id 7 named "Azul" asks ValidarDuplicidade about nome_cor in
            // table cor with key "7" and value "Azul"; a true answer shows the error and returns
            // false.
            if (UteisForms.ValidarDuplicidade("cor_id", model.cor_id.ToString(), "nome_cor", "cor", model.nome_cor) == true)
            {
                MessageBox.Show("Cor : " + model.nome_cor + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Boolean retorno = false;
            try
            {

                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {
                    CorDAO dao = new CorDAO(Conn);


                    // Any _acao other than exactly "alterar" is treated as an insert.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Cor", "Alterou o registro : " + model.cor_id.ToString() + " com descrição : " + model.nome_cor, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cor_id.ToString() + " com descrição : " + model.nome_cor + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        // A missing insert right returns false from inside the using block, which
                        // still disposes the connection.
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        // Unlike the update call, the insert takes a second argument, passed here
                        // as null.
                        dao.InserirRegistro(model, null);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Cor", "Inseriu o registro : " + model.cor_id.ToString() + " com descrição : " + model.nome_cor, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cor_id.ToString() + " com descrição : " + model.nome_cor + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is passed to MsgErroException.GeraMsgException before the
                // exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : CorBll.SalvarRegistro\n Erro :" + ex.Message);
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
        public Boolean ValidaSalvar(Cor model, Form NomeForm)
        {
            // A null form makes the whole save return false with no message from this method.
            if (NomeForm == null)
            {
                return false;
            }

            // The model is not inspected; only UteisForms.campoObrigatorio on the form decides.
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }
    }
}
