/*
 * Business layer for CST IPI codes that joins a Windows Forms screen to CstIpiDAO. Each operation
 * checks the user's right for the form, opens a fresh SQL connection, calls the DAO, writes an
 * audit row keyed by cod_cst_ipi and shows a message box. SalvarRegistro takes the
 * update-or-insert choice from the database and rejects a duplicate nome_ipi before writing. Its
 * validation checks the model's tipo instead of the form's required fields. Audit rows use the
 * session user ConfigRetaguarda.IdUsuario.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL {
    public class CstIpiBll : IBLL<CstIpi> , IDisposable
    {
        #region IDisposable Members

        /// <summary>
        /// Empty because the class declares no fields.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        public Boolean ExcluirRegistro(CstIpi model, string NomeForm)
        {
            Boolean ret = false;
            try
            {
                // The delete right is checked before any connection exists, so a refusal costs no
                // database round trip.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    // ret carries the DAO result, but the audit row and success message are
                    // written whatever it is.
                    ret = new CstIpiDAO(Conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST IPI", "Excluir o registro : " + model.cod_cst_ipi.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa,null);
                    MessageBox.Show("Registro : " + model.cod_cst_ipi.ToString()  + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the delete or the audit insert reach the caller.
                throw ex;
            }

            return ret;
        }

        public CstIpi LocalizarRegistro(string Id)
        {
            CstIpi model = null;
            if (Id == "")
            {
                // An empty Id returns null without a query.
                return model;
            }

            try
            {

                if (UteisForms.ValidaConvertStringTOInt( Id) == true)
                {
                    var conexao = new ConexaoSql();
                    using (SqlConnection Conn = conexao.Open())
                    {
                        // The lookup takes the key as a string, but only after
                        // ValidaConvertStringTOInt has accepted it; otherwise model stays null.
                        model = new CstIpiDAO(Conn).LocalizarRegistro(Id);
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
        public Boolean SalvarRegistro(CstIpi model, String _acao, System.Windows.Forms.Form Form, string NomeForm)
        {
            // The caller's _acao is replaced: a true result from InsertUpdate on cod_cst_ipi in
            // table cst_ipi means update, otherwise insert.
            if (UteisForms.InsertUpdate("cod_cst_ipi", "cst_ipi", model.cod_cst_ipi.ToString()))
                _acao = "alterar";
            else
                _acao = "incluir";

            if (ValidaSalvar(model, Form) == false)
            {
                return false;
            }

            // Duplicates are judged on nome_ipi, with the record's own cod_cst_ipi passed
            // alongside; a true answer stops the save before a connection opens.
            if (UteisForms.ValidarDuplicidade("cod_cst_ipi", model.cod_cst_ipi.ToString(), "nome_ipi", "cst_ipi", model.nome_ipi) == true)
            {
                MessageBox.Show("CST IPI : " + model.nome_ipi + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            Boolean retorno = false;
            try
            {

                var conexao = new ConexaoSql();
                using (SqlConnection Conn = conexao.Open())
                {
                    CstIpiDAO dao = new CstIpiDAO(Conn);


                    if (_acao == "alterar")
                    {
                        // The update right is checked inside the using block, so returning false
                        // still disposes the connection.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST IPI", "Alterou o registro : " + model.cod_cst_ipi.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.cod_cst_ipi.ToString()  + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // After the insert, the audit row and the message both read cod_cst_ipi
                        // from the model.
                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "CST IPI", "Inseriu o registro : " + model.cod_cst_ipi.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        MessageBox.Show("Registro : " + model.cod_cst_ipi.ToString()  + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }


                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // The error text is passed to MsgErroException.GeraMsgException before the
                // exception is rethrown.
                MsgErroException.GeraMsgException("Metodo : CstIpiBll.SalvarRegistro\n Erro :" + ex.Message);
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
        public Boolean ValidaSalvar(CstIpi model, Form NomeForm)
        {
            // A null form fails at once, and SalvarRegistro returns false.
            if (NomeForm == null)
            {
                return false;
            }

            // Unlike the other layers, this validation looks at the model and not at the form's
            // required fields; only an empty tipo string is rejected here, so a null tipo passes
            // this check.
            if (model.tipo == "")
            {
                MessageBox.Show("Prenchimento obrigatório do campo : Tipo ", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // With a non-null form and a tipo other than "", the save goes on to the duplicate
            // check.
            return true;
        }
    }
}
