/*
 * Business layer for credito_pressumido_estoque records, wiring a Windows Forms screen to
 * CreditoPressumidoEstoqueDAO. Each operation checks the user's right for the form, opens its own
 * SQL connection, calls the DAO, adds an audit row and shows a message box. Unlike the other
 * record layers, SalvarRegistro has no duplicate check: it validates required fields and then goes
 * straight to update or insert. Audit rows use the session user ConfigRetaguarda.IdUsuario and
 * describe the record by its id alone.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL {
    public class CreditoPressumidoEstoqueBll : IBLL<CreditoPressumidoEstoque> , IDisposable
    {

        #region IDisposable Members

        /// <summary>
        /// Empty because the class has no fields; connections live only inside each method's using
        /// block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        public Boolean ExcluirRegistro(CreditoPressumidoEstoque model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                // The right is checked before opening a connection, so a refused delete never
                // reaches the database.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    // The DAO's boolean becomes the method's result, yet the audit row and success
                    // message follow regardless of its value.
                    ret = new CreditoPressumidoEstoqueDAO(Conn).ExcluirRegistro(model);
                    // The audit row takes the session user ConfigRetaguarda.IdUsuario rather than
                    // a field of the model, and its text carries only the record id.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Crédito Pressumido Estoque", "Excluir o registro : " + model.credito_pressumido_estoque_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.credito_pressumido_estoque_id.ToString()  + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Failures in the delete or the audit insert are both passed on to the caller.
                throw ex;
            }

            return ret;
        }

        public CreditoPressumidoEstoque LocalizarRegistro(string Id)
        {
            CreditoPressumidoEstoque model = null;
            // An empty Id returns null at once; a non-empty Id that ValidaConvertStringTOInt
            // rejects also leaves model null.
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
                        // For example, the text "3" is parsed to 3 and handed to the DAO lookup.
                        model = new CreditoPressumidoEstoqueDAO(Conn).LocalizarRegistro(int.Parse(Id));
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
        public Boolean SalvarRegistro(CreditoPressumidoEstoque model, String _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
          
            // Required-field validation is the only check before the write; no duplicate query
            // runs for these records.
            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }
             
            Boolean retorno = false;
            try
            {

                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {
                    CreditoPressumidoEstoqueDAO dao = new CreditoPressumidoEstoqueDAO(Conn);


                    // Exactly "alterar" selects update; every other _acao value, null included,
                    // inserts.
                    if (_acao == "alterar")
                    {
                        // The update right is checked after the connection opens, so returning
                        // false here relies on the using block to close it.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Crédito Pressumido Estoque", "Alterou o registro : " + model.credito_pressumido_estoque_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.credito_pressumido_estoque_id.ToString()  + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        // The audit text after the insert reads credito_pressumido_estoque_id from
                        // the model as it stands after this call.
                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Crédito Pressumido Estoque", "Inseriu o registro : " + model.credito_pressumido_estoque_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        MessageBox.Show("Registro : " + model.credito_pressumido_estoque_id.ToString()  + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is passed to MsgErroException.GeraMsgException before the
                // exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : AliquotaEcfBll.SalvarRegistro\n Erro :" + ex.Message);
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
        public Boolean ValidaSalvar(CreditoPressumidoEstoque model, Form NomeForm)
        {
            // A null form fails immediately, and SalvarRegistro returns false.
            if (NomeForm == null)
            {
                return false;
            }

            // Only UteisForms.campoObrigatorio on the form decides; the model's fields are not
            // checked.
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }
    }
}
