/*
 * Saves, finds and deletes accounting chart entries through PlanoContaContabilDAO for a WinForms
 * screen. Each action opens its own SqlConnection, checks the user's permission, writes an audit
 * row and shows a MessageBox. Unlike the chart-of-accounts class, it has no duplicate or
 * code-depth checks, and SalvarRegistro also reports errors through MsgErroException before
 * rethrowing them.
 */
using DAO;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;
using DB;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Declares no interfaces, so the Dispose method below is an ordinary public method.
    /// </summary>
    public class PlanoContaContabilBll
    {
        public void Dispose()
        {
        }
                      

        /// <summary>
        /// After the delete permission passes, it removes the row at once, with no child-account
        /// check. The audit row uses code "2", and the success message is shown whatever boolean
        /// the DAO returns.
        /// </summary>
        public Boolean ExcluirRegistro(PlanoContaContabil model, String NomeForm)
        {
            Boolean Excluir = false;
            try
            {

                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {

                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (SqlConnection cnn = new ConexaoSql().Open())
                {
                    Excluir = new PlanoContaContabilDAO(cnn).ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Plano de Conta Contábil", "Excluir o registro : " + model.plano_conta_contabil_id.ToString() + " com descrição : " + model.nome_cta, NomeForm, "2", UteisEmpresa.IdEmpresa,null);
                    MessageBox.Show("Registro : " + model.plano_conta_contabil_id.ToString() + " com descrição : " + model.nome_cta + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
            return Excluir;
        }

        /// <summary>
        /// An empty Id returns null without a query. Otherwise Id and Tipo go to the DAO unchanged,
        /// with no numeric check on Id.
        /// </summary>
        public PlanoContaContabil LocalizarRegistro(String Id, String Tipo)
        {
            PlanoContaContabil planoConta = null;

            if (Id == "")
            {
                return planoConta;
            }
            try
            {
                ConexaoSql cnn = new ConexaoSql();
                using (SqlConnection Cnn = cnn.Open())
                {
                    planoConta = new PlanoContaContabilDAO(Cnn).LocalizarRegistro(Id, Tipo);
                    cnn.Close();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return planoConta;
        }

        /// <summary>
        /// Only the required-field check in ValidaSalvar gates the save. Then "alterar" updates and
        /// any other _acao inserts, each behind its own permission check.
        /// </summary>
        public Boolean SalvarRegistro(PlanoContaContabil model, String _acao, Form Form, String NomeForm)
        {

            if (ValidaSalvar(model, Form) == false)
                return false;

           
            Boolean retornoOperacao = false;

            try
            {
                ConexaoSql cnn = new ConexaoSql();
                using (SqlConnection Cnn = cnn.Open())
                {
                    PlanoContaContabilDAO dao = new PlanoContaContabilDAO(Cnn);
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {

                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Returning inside the using block still disposes the connection
                            // before false reaches the caller.
                            return false;
                        }

                        dao.AtualizarRegistro(model);
                        // Audit code "1" is used for updates, and "0" is used in the insert branch
                        // below.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Plano de Conta Contábil", "Alterou o registro : " + model.plano_conta_contabil_id.ToString() + " com descrição : " + model.nome_cta, NomeForm, "1", UteisEmpresa.IdEmpresa,null);
                        MessageBox.Show("Registro : " + model.plano_conta_contabil_id.ToString() + " com descrição : " + model.nome_cta + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retornoOperacao = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {

                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Plano de Conta Contábil", "Inseriu o registro : " + model.plano_conta_contabil_id.ToString() + " com descrição : " + model.nome_cta, NomeForm, "0", UteisEmpresa.IdEmpresa,null);
                        MessageBox.Show("Registro : " + model.plano_conta_contabil_id.ToString() + " com descrição : " + model.nome_cta + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        retornoOperacao = true;
                    }
                    cnn.Close();
                }

            }
            catch (Exception ex)
            {
                // Reports the method name and the exception message through MsgErroException
                // before the exception propagates to the caller.
                DAO.MsgErroException.GeraMsgException("Metodo : PlanoContaContabilBll.SalvarRegistro"+"\n"+" Erro :" + ex.Message);


                throw ex;
            }
            return retornoOperacao;
        }

        /// <summary>
        /// Returns false for a null form, and otherwise returns whatever
        /// UteisForms.campoObrigatorio decides.
        /// </summary>
        public Boolean ValidaSalvar(PlanoContaContabil model, Form NomeForm)
        {

            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }

            return true;
        }


        
    }
}
