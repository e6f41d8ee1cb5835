/*
 * Business layer for combo promotion records, built like the other BLL classes: every call opens
 * its own SqlConnection through ConexaoSql, passes it to a new DAO, and disposes it at the end of
 * a using block. Saving adds a promotion-exclusivity step: a product that
 * UteisForms.ValidarDuplicidadePromocao counts in the weekly or quantity promotion is refused
 * before the name uniqueness check. Writes are gated by UteisForms.Permissoes, recorded with
 * AuditoriaDAO under ConfigRetaguarda.IdUsuario, and confirmed with a MessageBox. LocalizarProduto
 * lets the screen look up a Produto through ProdutoDAO by id and type for the current company.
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
    public class ProdutoPromocaoComboBll : IBLL<ProdutoPromocaoCombo>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Delete permission is checked before any connection opens. The DAO's boolean is returned
        /// after the audit entry (code "2") and the success message.
        /// </summary>
        public bool ExcluirRegistro(ProdutoPromocaoCombo model, string NomeForm)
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
                    ExcluiOK = new ProdutoPromocaoComboDAO(conex).ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Promoção Combo", "Excluir o registro : " + model.produto_promocao_combo_id + " com descrição : " + model.nome_produto_promocao_combo, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.produto_promocao_combo_id + " com descrição : " + model.nome_produto_promocao_combo + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ExcluiOK;
        }

        /// <summary>
        /// Empty or non-integer ids, as judged by UteisForms.ValidaConvertStringTOInt, return null
        /// without a query. For example, "3" is parsed to 3 for the DAO.
        /// </summary>
        public ProdutoPromocaoCombo LocalizarRegistro(string Id)
        {
            ProdutoPromocaoCombo Pcd = null;

            if (Id == "")
                return Pcd;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conex = con.Open())
                    {
                        Pcd = new ProdutoPromocaoComboDAO(conex).LocalizarRegistro(int.Parse(Id));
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
        /// Steps run in this order: form validation, promotion exclusivity, name uniqueness, then
        /// connection and permission. Any refusal before the try block returns false with no write.
        /// </summary>
        public bool SalvarRegistro(ProdutoPromocaoCombo model, string _acao, Form Form, string NomeForm)
        {
            if (!this.ValidaSalvar(model, Form))
                return false;

            // A produto_id of zero or less skips both promotion checks, so a combo without a
            // product still reaches the uniqueness check.
            if (model.produto_id > 0)
            {
                // ValidarDuplicidadePromocao returns a count. Any value above zero with "promocao"
                // refuses the product as already in the weekly promotion, per the message, and the
                // second call uses "produto" for the quantity promotion.
                if (UteisForms.ValidarDuplicidadePromocao(model.produto_id, "promocao") > 0)
                {
                    MessageBox.Show("Este Produto não pode participar da Promoção Combo \n proque ele já está incluso na Promoção Semanal !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (UteisForms.ValidarDuplicidadePromocao(model.produto_id, "produto") > 0)
                {
                    MessageBox.Show("Este Produto não pode participar da Promoção Combo \n proque ele já está incluso na Promoção por quantidade !", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Uniqueness is checked on nome_produto_promocao_combo in produto_promocao_combo,
            // passing the record's own produto_promocao_combo_id as the key column and value. A
            // true result blocks the save.
            if (UteisForms.ValidarDuplicidade("produto_promocao_combo_id", model.produto_promocao_combo_id.ToString(), "nome_produto_promocao_combo", "produto_promocao_combo", model.nome_produto_promocao_combo))
            {
                MessageBox.Show("Promoção Combo : " + model.produto_promocao_combo_id + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool TeveAlteracao = false;

            try
            {
                ConexaoSql con = new ConexaoSql();

                using (SqlConnection conex = con.Open())
                {
                    var bll = new ProdutoPromocaoComboDAO(conex);

                    // Only the exact "alterar" takes the update path; any other _acao, including
                    // null, inserts.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        // The combo DAO's update and insert each take a second argument, which is
                        // passed as null on both paths here.
                        bll.AtualizarRegistro(model, null);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Promoção Combo", "Alterou o registro : " + model.produto_promocao_combo_id + " com descrição : " + model.nome_produto_promocao_combo, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.produto_promocao_combo_id + " com descrição : " + model.nome_produto_promocao_combo + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TeveAlteracao = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        bll.InserirRegistro(model, null);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Promoção Combo", "Inseriu o registro : " + model.produto_promocao_combo_id + " com descrição : " + model.nome_produto_promocao_combo, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.produto_promocao_combo_id + " com descrição : " + model.nome_produto_promocao_combo + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TeveAlteracao = true;
                    }

                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures inside the connection block are logged with the method name, then
                // rethrown to the caller.
                MsgErroException.GeraMsgException("Metodo : ProdutoPromocaoComboBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return TeveAlteracao;
        }

        /// <summary>
        /// Returns false for a null form and otherwise returns the result of
        /// UteisForms.campoObrigatorio on that form.
        /// </summary>
        public bool ValidaSalvar(ProdutoPromocaoCombo model, Form NomeForm)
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
        /// Only the empty string short-circuits to null. The Id is passed to ProdutoDAO as text
        /// together with Tipo, null and UteisEmpresa.IdEmpresa, without the integer check that
        /// LocalizarRegistro applies.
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
