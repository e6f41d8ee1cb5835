/*
 * Business layer for Banco records, sitting between a Windows Forms screen and BancoDAO. Each data
 * operation opens its own SqlConnection through ConexaoSql, hands it to a new BancoDAO and
 * disposes it when the call ends, so nothing is kept between calls. Saving and deleting check the
 * logged-in user's rights with UteisForms.Permissoes, write the change, add an AuditoriaDAO row
 * and show a MessageBox. The form therefore gets both on-screen feedback and a boolean result.
 * Saving also runs ValidaSalvar and a duplicate-name check before any connection is opened.
 */
using System;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;

namespace BLL
{
    public class BancoBll : IBLL<Banco>, IDisposable
    {
        /// <summary>
        /// Empty because the class has no fields; every method opens and disposes its own
        /// connection, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Checks delete rights first and, if they are missing, returns false after a warning
        /// without touching the database. Otherwise it returns BancoDAO's result. The audit row
        /// (operation code "2") and the success box come after the DAO call inside the same using
        /// block, so an exception from the DAO skips both.
        /// </summary>
        public bool ExcluirRegistro(Banco model, string NomeForm)
        {
            bool flag = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return flag;
                }
                using (SqlConnection open = new ConexaoSql().Open())
                {
                    flag = new BancoDAO(open).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Banco", "Excluir o registro : " + model.banco_id.ToString() + " com descrição : " + model.nome_banco, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.banco_id.ToString() + " com descrição : " + model.nome_banco + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty Id returns null with no database work, and an Id rejected by
        /// ValidaConvertStringTOInt also ends at null. For "12", the DAO receives a one-element
        /// object array holding the int 12.
        /// </summary>
        public Banco LocalizarRegistro(string Id)
        {
            Banco banco = null;
            if (Id == "")
            {
                return banco;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection sqlConnection = conexaoSql.Open())
                    {
                        banco = new BancoDAO(sqlConnection).LocalizarRegistro(new object[1] { int.Parse(Id) });
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return banco;
        }

        /// <summary>
        /// Passes CodBanco unchanged to BancoDAO.RetornaIdBanco and returns what the DAO returns.
        /// It applies none of the empty or numeric checks that LocalizarRegistro makes.
        /// </summary>
        public Banco RetornaBanco(string CodBanco)
        {
            Banco banco = null;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    banco = new BancoDAO(sqlConnection).RetornaIdBanco(CodBanco);
                    conexaoSql.Close();
                }
                return banco;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only the exact value "alterar" updates; any other _acao inserts. Validation and the
        /// duplicate check return false before a connection is opened. The rights check ("A" for
        /// update, "I" for insert) runs after opening, and returning false there leaves the using
        /// block, which disposes the connection. The audit code is "1" for update and "0" for
        /// insert.
        /// </summary>
        public bool SalvarRegistro(Banco model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // A true result from ValidarDuplicidade stops the save with an error box and a false
            // return.
            if (UteisForms.ValidarDuplicidade("banco_id", model.banco_id.ToString(), "nome_banco", "banco", model.nome_banco))
            {
                MessageBox.Show("Alíquota : " + model.nome_banco + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bool flag = false;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    BancoDAO bancoDAO = new BancoDAO(sqlConnection);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        bancoDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Banco", "Alterou o registro : " + model.banco_id.ToString() + " com descrição : " + model.nome_banco, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.banco_id.ToString() + " com descrição : " + model.nome_banco + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        bancoDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Banco", "Inseriu o registro : " + model.banco_id.ToString() + " com descrição : " + model.nome_banco, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.banco_id.ToString() + " com descrição : " + model.nome_banco + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException with the method name and then
                // rethrown, so the caller still receives it.
                MsgErroException.GeraMsgException("Metodo : BancoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Returns false for a null form and otherwise returns UteisForms.campoObrigatorio for that
        /// form; the model argument is not read.
        /// </summary>
        public bool ValidaSalvar(Banco model, Form NomeForm)
        {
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
