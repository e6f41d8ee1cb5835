/*
 * Handles CfopDevolucao records for Windows Forms screens. Each operation opens its own SQL
 * connection and hands the data work to CfopDevolucaoDAO. For changes it also checks the logged-in
 * user's permission for the form, writes an audit entry and reports the result in a message box.
 * SalvarRegistro runs ValidaSalvar first, then chooses update or insert from its action string. No
 * state is kept between calls, so the methods can be called in any order.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    /// <summary>
    /// Dispose has nothing to release, since every method disposes its own connection inside a
    /// using block.
    /// </summary>
    public class CfopDevolucaoBll : IBLL<CfopDevolucao>, IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the DAO's delete result. The audit entry (code "2") and the success message
        /// follow the DAO call whatever it returns, so callers must read the return value for the
        /// DAO's outcome.
        /// </summary>
        public bool ExcluirRegistro(CfopDevolucao model, string NomeForm)
        {
            bool _retorno = false;
            try
            {
                // Checked before any connection opens, so a denied user never reaches the database
                // and gets false after the warning.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                using (SqlConnection conexao = new ConexaoSql().Open())
                {
                    _retorno = new CfopDevolucaoDAO(conexao).ExcluirRegistro(model);
                    
                    // The acting user comes from model.usuario_alteracao_id, so the caller must
                    // fill that field before deleting or saving.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "CFOP Devolução",
                          "Excluir o registro : " + model.cfop_devolucao_id.ToString() + " com descrição : " + model.cfop_entrada, NomeForm,
                          "2", UteisEmpresa.IdEmpresa, null);

                   MessageBox.Show("Registro : " + model.cfop_devolucao_id.ToString() + " com descrição : " + model.cfop_entrada + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// An empty or non-integer Id returns null without a database call; otherwise the text is
        /// parsed, e.g. "12" reaches the DAO as 12.
        /// </summary>
        public CfopDevolucao LocalizarRegistro(string Id)
        {
            CfopDevolucao model = null;

            if (Id == "")
                return model;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conexao = con.Open())
                    {
                        model = new CfopDevolucaoDAO(conexao).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        public bool Permissoes(string Acao, string NomeForm)
        {
            return UteisForms.Permissoes(Acao, NomeForm, ConfigRetaguarda.IdLogin, "R");
        }

        /// <summary>
        /// Validation runs before the connection and permission checks, so a form with missing
        /// required fields returns false at once. Any _acao other than exactly "alterar", including
        /// another letter case, takes the insert path.
        /// </summary>
        public bool SalvarRegistro(CfopDevolucao model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false)
                return false;
            bool _ret=false;
           
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conexao = con.Open())
                {
                    CfopDevolucaoDAO _DAO = new CfopDevolucaoDAO(conexao);

                    if (_acao == "alterar")
                    {
                        // Returning false here leaves the using block, which disposes the
                        // connection that is already open.
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _DAO.AtualizarRegistro(model);

                        // Audit operation codes used in this class: "0" insert, "1" update, "2"
                        // delete.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "CFOP Devolução",
                                                    "Alterou o registro : " + model.cfop_devolucao_id.ToString() + " com descrição : " + model.cfop_entrada, NomeForm,
                                                    "1", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.cfop_devolucao_id.ToString() + " com descrição : " + model.cfop_entrada + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        _ret = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }

                        _DAO.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "CFOP Devolução",
                                                    "Inseriu o registro : " + model.cfop_devolucao_id.ToString() + " com descrição : " + model.cfop_entrada, NomeForm,
                                                    "0", UteisEmpresa.IdEmpresa, null);

                        MessageBox.Show("Registro : " + model.cfop_devolucao_id.ToString() + " com descrição : " + model.cfop_entrada + " incluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        _ret = true;
                    }
                    
                    con.Close();

                }
            }
            catch (Exception ex)
            {
                // The error is shown through MsgErroException and then rethrown, so the caller
                // still receives the exception.
                MsgErroException.GeraMsgException("Metodo : CfopDevolucaoBll.SalvarRegistro" +
                       "\n Erro :" + ex.Message);
                throw ex;

            }

            return _ret;
        }

        /// <summary>
        /// A null form gives false; otherwise campoObrigatorio decides from the form's required
        /// fields.
        /// </summary>
        public bool ValidaSalvar(CfopDevolucao model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (UteisForms.campoObrigatorio(NomeForm) == false)
                return false;

            return true;
        }

    }
}
