/*
 * Business-layer operations for unit-of-measure records, driven from Windows Forms screens. Each
 * call opens its own SqlConnection via ConexaoSql, works through a fresh UnidadeMedidaDAO and
 * disposes the connection before returning. Saving runs in a fixed order: form validation, a
 * duplicate-name check through UteisForms.ValidarDuplicidade, then the permission check, the DAO
 * update or insert, an audit row and a confirmation MessageBox. Deletes follow the same
 * permission, DAO, audit and message sequence. All audit rows carry the model's
 * usuario_alteracao_id and nome_unidade_medida.
 */
using DAO;
using DB;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using UTEIS;

namespace BLL
{
    public class UnidadeMedidaBll : IBLL<POJOS.UnidadeMedida>
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns false when delete permission is refused, and otherwise whatever the DAO returns.
        /// Exceptions are passed on to the caller.
        /// </summary>
        public bool ExcluirRegistro(POJOS.UnidadeMedida model, string NomeForm)
        {
            bool _retorno = false;

            try
            {
                // validar permissão acesso   
                if (UteisForms.Permissoes("D", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection connection = new ConexaoSql().Open())
                {
                    _retorno = new UnidadeMedidaDAO(connection).ExcluirRegistro(model);

                    // Audit type "2" marks deletes. The text joins id and name, so id 3 named "KG"
                    // gives "Excluir o registro : 3 com descrição : KG".
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Unidade de Medida", "Excluir o registro : " + model.unidade_medida_id.ToString() + " com descrição : " + model.nome_unidade_medida, NomeForm, "2", UteisEmpresa.IdEmpresa);                    

                    MessageBox.Show("Registro : " + model.unidade_medida_id.ToString() + " com descrição : " + model.nome_unidade_medida + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }

        public POJOS.UnidadeMedida LocalizarRegistro(string Id)
        {
            POJOS.UnidadeMedida _model = null;

            // An empty Id returns null without a query. A non-integer Id also leaves _model null
            // because the conversion check fails.
            if (Id == "")
            {
                return _model;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection connection = conexaoSql.Open())
                    {
                        _model = new UnidadeMedidaDAO(connection).LocalizarRegistro(int.Parse(Id));
                        // Close precedes the using block's dispose. If the DAO throws, the dispose
                        // still runs.
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _model;
        }

        public bool SalvarRegistro(POJOS.UnidadeMedida model, string _acao, Form Form, string NomeForm)
        {
            // Form validation runs first and returns false before the duplicate check or any
            // connection.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            // ValidarDuplicidade receives the id column and current id, the name column, the table
            // and the new name. A true result stops the save with an error box. Because this runs
            // before the permission check, a user without rights still sees the duplicate message.
            if (UteisForms.ValidarDuplicidade("unidade_medida_id", model.unidade_medida_id.ToString(), "nome_unidade_medida", "unidade_medida", model.nome_unidade_medida))
            {
                MessageBox.Show("Unidade de Medida : " + model.nome_unidade_medida + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool _retorno = false;

            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();

                using (SqlConnection connection = conexaoSql.Open())
                {
                    UnidadeMedidaDAO ondemDAO = new UnidadeMedidaDAO(connection);

                    // Only the exact text "alterar" updates, under permission code "A". Any other
                    // value inserts, under code "I".
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // Leaving the using block here still disposes the connection, but
                            // conexaoSql.Close() below is skipped.
                            return false;
                        }

                        ondemDAO.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Unidade de Medida", "Alterou o registro : " + model.unidade_medida_id.ToString() + " com descrição : " + model.nome_unidade_medida, NomeForm, "1", UteisEmpresa.IdEmpresa);                        

                        MessageBox.Show("Registro : " + model.unidade_medida_id.ToString() + " com descrição : " + model.nome_unidade_medida + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, POJOS.ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        ondemDAO.InserirRegistro(model);

                        // Audit type "0" marks inserts, against "1" for updates and "2" for
                        // deletes. The user recorded is model.usuario_alteracao_id.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Unidade de Medida", "Inseriu o registro : " + model.unidade_medida_id.ToString() + " com descrição : " + model.nome_unidade_medida, NomeForm, "0", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.unidade_medida_id.ToString() + " com descrição : " + model.nome_unidade_medida+ " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _retorno = true;
                    }

                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the method name through MsgErroException and then
                // rethrown, so callers get the exception instead of false.
                MsgErroException.GeraMsgException("Metodo : UnidadeMedidaBll.SalvarRegistro" + "\n" + " Erro :" + ex.Message);
                throw ex;
            }

            return _retorno;
        }

        public bool ValidaSalvar(POJOS.UnidadeMedida model, Form NomeForm)
        {
            // A null form fails validation. Otherwise campoObrigatorio on that form decides.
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
