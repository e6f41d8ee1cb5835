/*
 * Business rules for Marca (brand) records, sitting between WinForms screens and MarcaDAO. Each
 * database operation opens its own connection through ConexaoSql, builds a MarcaDAO on it and
 * disposes the connection when its using block ends. Deletes, updates and inserts first check the
 * logged-in user's permission for the named form, then call the DAO, write an audit entry through
 * AuditoriaDAO and confirm with a message box. A denied permission shows a message and returns
 * false. Saving validates the form's required fields and rejects a duplicate name before it
 * touches the connection.
 */
using System;

namespace BLL
{
    using POJOS;
    using DAO;
    using DB;
    using UTEIS;
    using System.Windows.Forms;

    public class MarcaBLL : IBLL<Marca>, IDisposable
    {
        /// <summary>
        /// Returns the DAO's result, or false when permission is denied before any connection is
        /// opened.
        /// </summary>
        public bool ExcluirRegistro(Marca model, string NomeForm)
        {
            bool _retorno = false;
            try
            {
                // The permission check runs before the connection is opened, so a denied user
                // never reaches the database.
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // The connection is scoped to this call and is disposed when the using block ends,
                // even if the DAO or the audit call throws.
                using (var cnx = new ConexaoSql().Open())
                {
                    var CRUD = new MarcaDAO(cnx);

                    _retorno = CRUD.ExcluirRegistro(model);

                    // The audit entry is written after the delete and carries the user, the server
                    // time, the table name, a text with the id and name, and the form name.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario
                                    , UteisForms.DataServidor()
                                    , "Marca"
                                    , "Excluir o registro : " + model.marca_id + " com descrição : " + model.nome_marca
                                    , NomeForm
                                    , "2"
                                    , UteisEmpresa.IdEmpresa
                                    , null);
                    MessageBox.Show("Registro : " + model.marca_id + " com descrição : " + model.nome_marca + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
            }
            catch (Exception ex)
            {
                // Any failure, including from the permission or audit calls, reaches the caller
                // instead of a false result.
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// Returns null for an empty Id or for a value that ValidaConvertStringTOInt rejects,
        /// without opening a connection. For example, "12" is parsed and looked up as id 12.
        /// </summary>
        public Marca LocalizarRegistro(string Id)
        {
            Marca _retorno = null;

            if (Id == "")
            {
                return _retorno;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    using (var cnx = new ConexaoSql().Open())
                    {
                        var CRUD = new MarcaDAO(cnx);

                        _retorno = CRUD.LocalizarRegistro(int.Parse(Id));

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _retorno;
        }

        /// <summary>
        /// _acao equal to "alterar" updates the record, and any other value, including null,
        /// inserts it. The steps run in this order: form validation, duplicate check, connection,
        /// permission, DAO call, audit, message.
        /// </summary>
        public bool SalvarRegistro(Marca model, string _acao, Form Form, string NomeForm)
        {
            bool _retorno = false;

            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            try
            {
                // The duplicate check runs before the permission check, so a user without
                // permission can still see the duplicate-name message.
                if (UteisForms.ValidarDuplicidade("marca_id", model.marca_id.ToString(), "nome_marca", "Marca", model.nome_marca))
                {
                    MessageBox.Show("nome_marca: " + model.nome_marca + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                using (var cnx = new ConexaoSql().Open())
                {
                    var CRUD = new MarcaDAO(cnx);

                    // This is an exact, case-sensitive comparison.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        // The update's outcome is not read; _retorno becomes true once the call
                        // returns without throwing.
                        CRUD.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario
                                    , UteisForms.DataServidor()
                                    , "Marca"
                                    , "Alterou o registro : " + model.marca_id + " com descrição : " + model.nome_marca
                                    , NomeForm
                                    , "2"
                                    , UteisEmpresa.IdEmpresa
                                    , null);
                        MessageBox.Show("Registro : " + model.marca_id + " com descrição : " + model.nome_marca + " Alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // As with the update, success is assumed when InserirRegistro returns
                        // without an exception.
                        CRUD.InserirRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario
                                    , UteisForms.DataServidor()
                                    , "Marca"
                                    , "Inseriu o registro : " + model.marca_id + " com descrição : " + model.nome_marca
                                    , NomeForm
                                    , "2"
                                    , UteisEmpresa.IdEmpresa
                                    , null);
                        MessageBox.Show("Registro : " + model.marca_id + " com descrição : " + model.nome_marca + " Inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        _retorno = true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _retorno;
        }

        /// <summary>
        /// Only the form is checked. The result is false when no form is given or when
        /// campoObrigatorio reports a missing required field, and the model itself is not
        /// inspected.
        /// </summary>
        public bool ValidaSalvar(Marca model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (UteisForms.campoObrigatorio(NomeForm) == false)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// There is nothing to release, because every method opens and disposes its own connection.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
