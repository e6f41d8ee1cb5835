/*
 * Business layer for product location records, shaped like the other BLL classes: each call opens
 * a fresh SqlConnection through ConexaoSql, builds a ProdutoLocalizacaoDAO on it, and lets the
 * using block dispose it. Deletes and saves check UteisForms.Permissoes for the logged-in user and
 * form, write an AuditoriaDAO entry and show a MessageBox. Unlike the discount-card and combo
 * classes, audit entries here are attributed to model.usuario_alteracao_id rather than
 * ConfigRetaguarda.IdUsuario, so the audit records whatever user id the caller set on the model.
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
    public class ProdutoLocalizacaoBll : IBLL<ProdutoLocalizacao>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Delete permission is checked before connecting. After that, the DAO's result is
        /// returned, with the audit entry (code "2") and the success message produced on the same
        /// open connection.
        /// </summary>
        public bool ExcluirRegistro(ProdutoLocalizacao model, string NomeForm)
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
                    ExcluiOK = new ProdutoLocalizacaoDAO(conex).ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produto Localização", "Excluir o registro : " + model.produto_localizacao_id + " com descrição : " + model.nome_localizacao, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.produto_localizacao_id + " com descrição : " + model.nome_localizacao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ExcluiOK;
        }

        /// <summary>
        /// An empty Id returns null immediately, and an Id rejected by
        /// UteisForms.ValidaConvertStringTOInt returns null without a query. For example, "7"
        /// becomes int 7 for the DAO lookup.
        /// </summary>
        public ProdutoLocalizacao LocalizarRegistro(string Id)
        {
            ProdutoLocalizacao Pc = null;

            if (Id == "")
                return Pc;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection conex = con.Open())
                    {
                        Pc = new ProdutoLocalizacaoDAO(conex).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Pc;
        }

        /// <summary>
        /// Validation and the uniqueness check run before any connection opens. The action-specific
        /// permission ("A" for update, "I" for insert) is checked only after connecting, and
        /// returning false there still disposes the connection through using.
        /// </summary>
        public bool SalvarRegistro(ProdutoLocalizacao model, string _acao, Form Form, string NomeForm)
        {
            if (!this.ValidaSalvar(model, Form))
                return false;

            // Uniqueness is checked on nome_localizacao within table produto_localizacao, with the
            // record's own produto_localizacao_id passed as the key column and value. A true
            // result stops the save.
            if (UteisForms.ValidarDuplicidade("produto_localizacao_id", model.produto_localizacao_id.ToString(), "nome_localizacao", "produto_localizacao", model.nome_localizacao))
            {
                MessageBox.Show("Alíquota : " + model.nome_localizacao + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool TeveAlteracao = false;

            try
            {
                ConexaoSql con = new ConexaoSql();

                using (SqlConnection conex = con.Open())
                {
                    var bll = new ProdutoLocalizacaoDAO(conex);

                    // Only the exact string "alterar" updates; every other value of _acao, null
                    // included, inserts.
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        bll.AtualizarRegistro(model);

                        // Update is audited with code "1" and insert below with "0", both keyed by
                        // produto_localizacao_id and nome_localizacao.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produto Localização", "Alterou o registro : " + model.produto_localizacao_id + " com descrição : " + model.nome_localizacao, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.produto_localizacao_id + " com descrição : " + model.nome_localizacao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produto Localização", "Inseriu o registro : " + model.produto_localizacao_id + " com descrição : " + model.nome_localizacao, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.produto_localizacao_id + " com descrição : " + model.nome_localizacao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TeveAlteracao = true;
                    }

                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Logs the failure text with the method name before rethrowing. Only errors raised
                // inside the connection block reach this handler.
                MsgErroException.GeraMsgException("Metodo : ProdutoLocalizacaoBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return TeveAlteracao;
        }

        /// <summary>
        /// Fails for a null form and otherwise defers to UteisForms.campoObrigatorio for that form.
        /// </summary>
        public bool ValidaSalvar(ProdutoLocalizacao model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }
    }
}
