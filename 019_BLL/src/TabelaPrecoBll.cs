/*
 * Business layer for price tables (tabela_preco), built the same way as the substance layer. Each
 * operation opens its own connection, checks the user's permission for the action, calls
 * TabelaPrecoDAO, writes an audit row and shows the outcome. The duplicate check runs against the
 * nome column of tabela_preco. Audit entries are credited to model.usuario_alteracao_id, so the
 * caller has to set that field.
 */
using BLL;
using DAO;
using System;
using POJOS;
using UTEIS;
using System.Windows.Forms;

namespace BLL
{
    public class TabelaPrecoBll  : IBLL<TabelaPreco>
    {
        /// <summary>
        /// No state is held, so there is nothing to dispose.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A failed "D" permission returns false before any connection is opened. Otherwise the
        /// DAO's result is returned unchanged, and the audit with code "2" and the confirmation
        /// dialog follow the call without depending on it.
        /// </summary>
        public bool ExcluirRegistro(TabelaPreco model, string NomeForm)
        {
            bool result = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (System.Data.SqlClient.SqlConnection conn = new DB.ConexaoSql().Open())
                {
                    result = new TabelaPrecoDAO(conn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tabela de preço", "Excluir o registro : "
                        + model.tabela_preco_id.ToString()
                        + " com descrição : " + model.nome, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.tabela_preco_id.ToString()
                        + " com descrição : " + model.nome + " excluído com sucesso!"
                        , "Atenção"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


                    return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null for "" or for any text that ValidaConvertStringTOInt rejects. For "3" it
        /// asks the DAO for record 3.
        /// </summary>
        public TabelaPreco LocalizarRegistro(string Id)
        {
            TabelaPreco model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql _conexao = new DB.ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection conn = _conexao.Open())
                    {
                        model = (TabelaPreco)new TabelaPrecoDAO(conn).LocalizarRegistro(int.Parse(Id));
                        // Closes explicitly through ConexaoSql, then the using block disposes the
                        // connection when it ends.
                        _conexao.Close();
                    }
                }

               
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return model;
        }

        /// <summary>
        /// Checks run before any write. Form validation and the duplicate-name query return false
        /// before a connection opens, and the per-path permission check returns false before the
        /// DAO call. A case-sensitive match on "alterar" selects update, and every other value
        /// selects insert.
        /// </summary>
        public bool SalvarRegistro(TabelaPreco model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // Passes the id column and current id, the table and name column, and the entered
            // name. A true result aborts the save.
            if (UteisForms.ValidarDuplicidade("tabela_preco_id", model.tabela_preco_id.ToString(), "nome", "tabela_preco", model.nome))
            {
                MessageBox.Show("Tabela de preço : " + model.nome + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            bool result = false;

            try
            {
                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();

                using (System.Data.SqlClient.SqlConnection conn = conexaoSQL.Open())
                {
                    TabelaPrecoDAO rmDAO = new TabelaPrecoDAO(conn);
                if (_acao == "alterar")
                {
                    if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    rmDAO.AtualizarRegistro(model);
                    // Update audits use code "1", insert "0" and delete "2", each with the same
                    // "Registro ... com descrição" text pattern.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tabela de preço", "Alterou o registro : "
                        + model.tabela_preco_id.ToString()
                        + " com descrição : " + model.nome, NomeForm, "1", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.tabela_preco_id.ToString()
                        + " com descrição : " + model.nome + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = true;
                }
                else
                {
                    if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                    {
                        MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Returning here disposes the open connection, and no row has been
                        // written.
                        return false;
                    }

                    rmDAO.InserirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Tabela de preço", "Inseriu o registro : "
                        + model.tabela_preco_id.ToString()
                        + " com descrição : " + model.nome, NomeForm, "0", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.tabela_preco_id.ToString()
                        + " com descrição : " + model.nome + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    result = true;
                }

                    // The wrapper close runs only when a write has finished. An early return or
                    // exception leaves disposal to the using block.
                    conexaoSQL.Close();
                }
                          
            }
            catch (Exception ex)
            {
                // The error is logged with the method name through MsgErroException before the
                // rethrow.
                MsgErroException.GeraMsgException("Metodo : TabelaPrecoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Does not read the model. It returns false only for a null form or when
        /// UteisForms.campoObrigatorio fails on it.
        /// </summary>
        public bool ValidaSalvar(TabelaPreco model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
