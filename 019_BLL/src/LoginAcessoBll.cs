/*
 * Supports the login flow: checking that a login exists, checking a password, loading company data
 * and counting companies, each on its own connection. The two verification methods rethrow errors,
 * while the company methods show errors in a message box and return normally.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SqlClient;
using DAO;
using POJOS;
using DB;
using UTEIS;

namespace BLL
{
    public class LoginAcessoBll
    {
        /// <summary>
        /// Returns false after an error message when LoginDAO.validaLogin returns null for the
        /// login, and true otherwise.
        /// </summary>
        public bool VerificaLogin(string Login)
        {
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    if (new LoginDAO(con).validaLogin(Login) == null)
                    {
                        MessageBox.Show("Login não existe ou não pertence a essa empresa.", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            catch (Exception x)
            {
                throw x;
            }
                return true;
        }

        /// <summary>
        /// Returns whatever LoginDAO.verificasenha yields for the login and password pair, leaving
        /// the caller to decide what a null result means.
        /// </summary>
        public LoginPessoa VerificaSenha(string Login,string Senha)
        {
            LoginPessoa ret=null;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    ret = new LoginDAO(con).verificasenha(Login,Senha);
                }
            }
            catch (Exception x)
            {
                throw x;
            }
            return ret;
        }


        /// <summary>
        /// A failure is only reported to the user, so the caller continues without knowing the
        /// company data failed to load.
        /// </summary>
        public void CarregaDadosEmpresa(int IdEmpresa)
        {
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    new UteisEmpresa(con).LocalizarDados(IdEmpresa );
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Não foi possivel carregar os Dados da Empresa.\nEntre no Sistema para que as colunas seja criadas, \nDepois feche o Sisema e Abra novamente.\n" + x.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
        }

        /// <summary>
        /// After showing any error, returns 0, the same value as a successful count of zero.
        /// </summary>
        public int TotaldeEmpresas()
        {
            int total = 0;
            try
            {
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    total = new EmpresaDAO(con).TotalEmpresas();
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
                return total;
          }
    }
}
