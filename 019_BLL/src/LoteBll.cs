/*
 * Deletes, looks up and saves lot records for a Windows Forms screen, wrapping each LoteDAO call
 * in a rights check, an audit row and a message box. Each database call opens its own
 * SqlConnection through ConexaoSql and passes it to a new LoteDAO, so no state is kept between
 * calls. SalvarRegistro runs ValidaSalvar and the name duplicate check before it opens a
 * connection, then chooses update or insert from _acao. Refusals and validation failures are shown
 * to the user and return false, while database errors are passed back to the caller.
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
    public class LoteBll : IBLL<Lote>
    {

        /// <summary>
        /// The class has no fields or open resources, so there is nothing to release here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Executa a exclusão do registro no banco de dados 
        /// </summary>
        public bool ExcluirRegistro(Lote model, string NomeForm)
        {
            bool retorno = false;            
            try
            {
                // Rights are checked before any connection opens, so a refusal shows a message and
                // returns false without touching the database.
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection con = new ConexaoSql().Open())
                {
                    retorno = new LoteDAO(con).ExcluirRegistro(model);
                    // The audit row records the model's usuario_alteracao_id as the author and
                    // uses action code "2"; the saving paths below use "1" for update and "0" for
                    // insert.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id,
                        UteisForms.DataServidor(), "Lote", "Excluir o registro : " + model.lote_id + " com descrição : " + model.nome_lote , NomeForm, "2", UteisEmpresa.IdEmpresa, null);

                    MessageBox.Show("Registro : " + model.lote_id + " com descrição : " + model.nome_lote + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns the DAO's result, while database errors leave through the catch instead.
            return retorno;
        }

        /// <summary>
        /// Executa a consulta no banco de dados na tabela Lote. 
        /// </summary>
        public Lote LocalizarRegistro(string Id)
        {
            Lote modelo = null;

            // An empty Id returns null without opening a connection, and an Id that
            // ValidaConvertStringTOInt rejects, such as "12a", also falls through to null.
            if (Id == "")
            {
                return modelo;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexao = new ConexaoSql();
                    using (SqlConnection con = conexao.Open())
                    {
                        // int.Parse is reached only after ValidaConvertStringTOInt has accepted
                        // the text, and the using block disposes the connection even if the DAO
                        // throws before Close.
                        modelo = new LoteDAO(con).LocalizarRegistro(int.Parse(Id));
                        conexao.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return modelo;

        }

        /// <summary>
        /// Executa a atualizacao do registro no banco de dados 
        /// </summary>
        public bool SalvarRegistro(Lote model, string _acao, Form Form, string NomeForm)
        {

            // ValidaSalvar looks only at the form's required fields, so the model's values are not
            // checked here.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            // Passes the key column and current lote_id, the column and table to search, and the
            // new name; a true result stops the save with a Stop message, before any rights check.
            if (UteisForms.ValidarDuplicidade("lote_id", model.lote_id.ToString(),
              "nome_lote", "lote", model.nome_lote))
            {
                MessageBox.Show("Lote : " + model.nome_lote + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            bool _retorno = false;
            try
            {
                ConexaoSql conexao = new ConexaoSql();
                // The connection opens before the rights check, so an early return false inside
                // this block still closes it through the using statement.
                using (SqlConnection con = conexao.Open())
                {
                    LoteDAO _dao = new LoteDAO(con);
                    // Only the exact, case-sensitive text "alterar" updates; any other value, such
                    // as "Alterar" or "incluir", takes the insert path.
                    if (_acao == "alterar")
                    {
                        // Update needs permission "A" and insert needs "I", both checked against
                        // NomeForm and the logged-in ConfigRetaguarda.IdLogin.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id,
                            UteisForms.DataServidor(), "Lote", "Alterou o registro : " + model.lote_id + " com descrição : " + model.nome_lote, NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.lote_id + " com descrição : " + model.nome_lote + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // True is returned once the DAO call, the audit row and the message have
                        // all run without an exception.
                        _retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        _dao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id,
                            UteisForms.DataServidor(), "Lote", "Inseriu o registro : " + model.lote_id + " com descrição : " + model.nome_lote, NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.lote_id + " com descrição : " + model.nome_lote + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    conexao.Close();
                }
            }
            catch (Exception ex)
            {
                // Unlike deletion and lookup, saving errors are shown through MsgErroException
                // with the method name before they are rethrown.
                MsgErroException.GeraMsgException("Metodo : LoteBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// Valida os campos para salvar.  
        /// </summary>
        public bool ValidaSalvar(Lote model, Form NomeForm)
        {
            // A null form fails validation; otherwise the result is whatever campoObrigatorio
            // reports for the form.
            if (NomeForm == null) return false;

            if (!UteisForms.campoObrigatorio(NomeForm)) return false;

            return true;
        }
    }
}
