/*
 * Handles delete, lookup and save for a SPED product type record keyed by the code
 * cod_tipo_produto_sped. Unlike the other record classes, save decides between insert and update
 * by itself from a check on that code in tipo_produto_sped. Its audit rows also carry the model's
 * usuario_alteracao_id instead of the logged-in user's id. Each call opens and disposes its own
 * connection.
 */
using DAO;
using DB;
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class TipoProdutoSpedBll : IBLL<TipoProdutoSped>, IDisposable
    {
        /// <summary>
        /// No state is held, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// A denied "D" permission returns false before any connection opens. The DAO result is
        /// returned as is. The audit row (code "2", with the user taken from
        /// model.usuario_alteracao_id) and the success message follow the DAO call whatever it
        /// returned.
        /// </summary>
        public bool ExcluirRegistro(TipoProdutoSped model, string NomeForm)
        {
            bool ret = false;

            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (System.Data.SqlClient.SqlConnection cn = new ConexaoSql().Open())
                {
                    ret = new TipoProdutoSpedDAO(cn).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(),
                                                "Tipo Produto Sped",
                                                "Excluir o registro : " + model.cod_tipo_produto_sped + " com descrição : " + model.nome_tipo_produto_sped, NomeForm, "2", UteisEmpresa.IdEmpresa);

                    MessageBox.Show("Registro : " + model.cod_tipo_produto_sped + " com descrição : " + model.nome_tipo_produto_sped + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }


            return ret;
        }

        /// <summary>
        /// Id must be non-empty and pass ValidaConvertStringTOInt, otherwise null comes back with
        /// no query. Unlike the other lookups, the DAO receives the string itself, not a parsed
        /// int.
        /// </summary>
        public TipoProdutoSped LocalizarRegistro(string Id)
        {
            TipoProdutoSped Object = null;

            if (Id == "")
                return Object;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql _ConexaoMySQL = new ConexaoSql();
                    using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                    {
                        Object = new TipoProdutoSpedDAO(cn).LocalizarRegistro(Id);

                        _ConexaoMySQL.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Object;
        }


        /// <summary>
        /// The incoming _acao is overwritten at once, so callers cannot force an insert or an
        /// update. After that come form validation, the duplicate check, the permission for the
        /// chosen action, the DAO call, an audit row ("1" update, "0" insert) and a message. It
        /// returns true on success; exceptions are logged via MsgErroException and rethrown.
        /// </summary>
        public bool SalvarRegistro(TipoProdutoSped model, string _acao, Form Form, string NomeForm)
        {

            // When UteisForms.InsertUpdate returns true for this code in tipo_produto_sped, the
            // save becomes an update; otherwise it is an insert.
            if (UteisForms.InsertUpdate("cod_tipo_produto_sped", "tipo_produto_sped", model.cod_tipo_produto_sped))
            {
                _acao = "alterar";
            }
            else
            {
                _acao = "incluir";
            }

            if (!ValidaSalvar(model, Form)) return false;

            // The code column and value serve as both the key and the compared field here. A hit
            // shows an error with the code and returns false before a connection opens.
            if (UteisForms.ValidarDuplicidade("cod_tipo_produto_sped", model.cod_tipo_produto_sped.ToString()
                                            , "cod_tipo_produto_sped", "tipo_produto_sped", model.cod_tipo_produto_sped))
            {
                MessageBox.Show("Tipo Produto Sped : " + model.cod_tipo_produto_sped + " já existe!", "Atenção", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            bool ret = false;

            try
            {
                ConexaoSql _ConexaoMySQL = new ConexaoSql();

                using (System.Data.SqlClient.SqlConnection cn = _ConexaoMySQL.Open())
                {
                    TipoProdutoSpedDAO _TipoProdutoSpedDAO = new TipoProdutoSpedDAO(cn);

                    // _acao can only be "alterar" or "incluir" at this point, as set by the
                    // InsertUpdate check above.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _TipoProdutoSpedDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(),
                                                    "Tipo Produto Sped",
                                                    "Alterou o registro : " + model.cod_tipo_produto_sped + " com descrição : " + model.nome_tipo_produto_sped, NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.cod_tipo_produto_sped + " com descrição : " + model.nome_tipo_produto_sped + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        _TipoProdutoSpedDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(),
                                                    "Tipo Produto Sped",
                                                    "Inseriu o registro : " + model.cod_tipo_produto_sped + " com descrição : " + model.nome_tipo_produto_sped, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.cod_tipo_produto_sped + " com descrição : " + model.nome_tipo_produto_sped + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        ret = true;
                    }

                    _ConexaoMySQL.Close();

                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : TipoProdutoSpedBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return ret;

        }
        /// <summary>
        /// Only the form is checked: the result is false when it is null or when
        /// UteisForms.campoObrigatorio rejects it.
        /// </summary>
        public bool ValidaSalvar(TipoProdutoSped model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }
    }
}
