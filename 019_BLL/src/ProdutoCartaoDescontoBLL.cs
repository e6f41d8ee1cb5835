/*
 * Business layer for product discount-card records, sitting between a Windows Forms screen and
 * ProdutoCartaoDescontoDAO. Each public operation opens its own SqlConnection through ConexaoSql,
 * scopes it with using, and hands it to a freshly built DAO, so no connection or state is shared
 * between calls. Writes are gated by UteisForms.Permissoes for the logged-in user and the calling
 * form name, then recorded through AuditoriaDAO and confirmed to the user with a MessageBox.
 * Saving needs ValidaSalvar and a duplicate check to pass before any connection is opened, and
 * lookups return null without a query when the id is empty.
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
    public class ProdutoCartaoDescontoBLL : IBLL<ProdutoCartaoDesconto>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Checks delete permission before opening any connection, so a refused user causes no
        /// database round trip. Returns the DAO's result, and the audit entry and success message
        /// follow the DAO call on the same open connection.
        /// </summary>
        public bool ExcluirRegistro(ProdutoCartaoDesconto model, string NomeForm)
        {
            bool ExcluiOK = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql con = new ConexaoSql();

                using (SqlConnection conex = con.Open())
                {
                    ExcluiOK = new ProdutoCartaoDescontoDAO(conex).ExcluirRegistro(model);

                    // The delete path passes audit action code "2", matching "1" for update and
                    // "0" for insert in SalvarRegistro; the logged key here is
                    // produto_cartao_desconto_id.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto Cartão Desconto", "Excluir o registro : " + model.produto_cartao_desconto_id + " com descrição : " + model.nome_produto, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.produto_cartao_desconto_id + " com descrição : " + model.nome_produto + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ExcluiOK;
        }

        /// <summary>
        /// Returns null without touching the database when Id is the empty string or when
        /// UteisForms.ValidaConvertStringTOInt rejects it. For example, "15" is parsed to 15 and
        /// passed to the DAO, while "abc" yields null.
        /// </summary>
        public ProdutoCartaoDesconto LocalizarRegistro(string Id)
        {
            ProdutoCartaoDesconto Pcd = null;

            if (Id == "")
                return Pcd;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conex = con.Open())
                    {
                        Pcd = new ProdutoCartaoDescontoDAO(conex).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Pcd;
        }

        /// <summary>
        /// Runs in a fixed order: form validation, then the duplicate check, then the connection,
        /// then the permission for the chosen action. A refusal in the first two steps writes
        /// nothing, and a permission refusal returns false from inside the using block, which still
        /// disposes the connection.
        /// </summary>
        public bool SalvarRegistro(ProdutoCartaoDesconto model, string _acao, Form Form, string NomeForm)
        {
            if (!this.ValidaSalvar(model, Form))
                return false;

            // Checks produto_cartao_desconto for another row holding this produto_id, passing the
            // record's own key column and value alongside it. A true result blocks the save with
            // an error message.
            if (UteisForms.ValidarDuplicidade("produto_cartao_desconto_id", model.produto_cartao_desconto_id.ToString(), "produto_id", "produto_cartao_desconto", model.produto_id.ToString()))
            {
                MessageBox.Show("Produto Cartão Desconto : " + model.produto_id + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool TeveAlteracao = false;

            try
            {
                ConexaoSql con = new ConexaoSql();

                using (SqlConnection conex = con.Open())
                {
                    var bll = new ProdutoCartaoDescontoDAO(conex);

                    // Only the exact lowercase string "alterar" takes the update path; any other
                    // value, including "Alterar" or null, is treated as an insert.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        bll.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto Cartão Desconto", "Alterou o registro : " + model.produto_id + " com descrição : " + model.nome_produto, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.produto_id + " com descrição : " + model.nome_produto + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TeveAlteracao = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        bll.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produto Cartão Desconto", "Inseriu o registro : " + model.produto_id + " com descrição : " + model.nome_produto, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.produto_cartao_desconto_id + " com descrição : " + model.nome_produto + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TeveAlteracao = true;
                    }

                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures inside the connection block are logged with the method name before
                // being rethrown. Exceptions from validation or the duplicate check above occur
                // outside this try and are not logged here.
                MsgErroException.GeraMsgException("Metodo : ProdutoCartaoDescontoBLL.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return TeveAlteracao;
        }

        /// <summary>
        /// Only the Form is inspected: a null form fails, and otherwise the result is whatever
        /// UteisForms.campoObrigatorio reports for that form.
        /// </summary>
        public bool ValidaSalvar(ProdutoCartaoDesconto model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up a Produto by the raw Id string and Tipo through ProdutoDAO, scoped to the
        /// current company UteisEmpresa.IdEmpresa. Unlike LocalizarRegistro, the Id is checked only
        /// for being empty, not for being numeric.
        /// </summary>
        public Produto LocalizarProduto(string Id, string Tipo)
        {
            Produto Produzir = null;

            if (Id == "")
                return Produzir;

            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection conex = con.Open())
                {
                    Produzir = new ProdutoDAO(conex).LocalizarRegistro(Id, Tipo, null, UteisEmpresa.IdEmpresa);
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Produzir;
        }
    }
}
