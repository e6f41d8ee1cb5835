/*
 * Applies business rules for Categoria records on top of CategoriaDAO for the Windows Forms
 * screens. Delete, find and save each open a short-lived ConexaoSql connection. Delete and save
 * check the user's permission per action, write an audit row and show the result in a MessageBox.
 * SalvarRegistro runs ValidaSalvar and a duplicate check before deciding between update and
 * insert. The static CategoriaId resolves a category name to its key with a direct SQL query. No
 * state is kept between calls.
 */
using System;
using POJOS;
using UTEIS;
using System.Windows.Forms;
using DAO;
using System.Data.SqlClient;
using DB;

namespace BLL {
    public class CategoriaBll : IBLL<Categoria> {
        #region IDisposable Members

        /// <summary>
        /// Holds nothing to release; connections live only inside each method's using block.
        /// </summary>
        public void Dispose() {
        }
        #endregion
        #region IBLL<Categoria> Members

        /// <param name="NomeForm">Form chamada para excluir o registro</param>
        public bool ExcluirRegistro(Categoria model, string NomeForm) {
            bool _Retorno = false;
            // Permission is checked first, so a refused deletion opens no connection and returns
            // false after the message.
            try {
                //PERMISSÃO EXCLUIR
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (var conn = new ConexaoSql().Open()) {
                    _Retorno = new CategoriaDAO(conn).ExcluirRegistro(model);
                    // The audit row with code "2" and the success message are written after the
                    // DAO delete whatever it returned; the DAO result alone becomes the return
                    // value.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Categoria", "Excluir o registro : " + model.IdCategoria.ToString() + " com descrição : " + model.NomeCategoria, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.IdCategoria.ToString() + " com descrição : " + model.NomeCategoria + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return _Retorno;
            } catch (Exception ex) {
                throw ex;
            }
        }

        public Categoria LocalizarRegistro(string Id) {
            Categoria _modelo = null;
            // Empty text short-circuits to null; text that UteisForms.ValidaConvertStringTOInt
            // rejects skips the query and also yields null.
            if (Id == "") {
                return _modelo;
            }
            try {
                if (UteisForms.ValidaConvertStringTOInt(Id)) {
                    ConexaoSql oSQL = new ConexaoSql();
                    using (var conn = oSQL.Open()) {
                        _modelo = new CategoriaDAO(conn).LocalizarRegistro(int.Parse(Id));
                        oSQL.Close();
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }

            return _modelo;
        }

        public bool SalvarRegistro(Categoria model, string _acao, Form Form, string NomeForm) {
            // Nothing is written unless the form passes ValidaSalvar and the name is not found as
            // a duplicate.
            if (!ValidaSalvar(model, Form)) {
                return false;
            }
            //Verifica se o registro já existe
            if (UteisForms.ValidarDuplicidade("categoria_id", model.IdCategoria.ToString(), "nome_categoria", "categoria", model.NomeCategoria)) {
                // The duplicate check hands UteisForms.ValidarDuplicidade the key column and
                // value, the name column, the table and the name; a true result aborts with a
                // message naming the category.
                MessageBox.Show("Categoria : " + model.NomeCategoria + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            bool _Retorno = false;
            try {
                ConexaoSql oSQL = new ConexaoSql();
                using (var conn = oSQL.Open()) {
                    var rmCategoriaDAO = new CategoriaDAO(conn);

                    // Only "alterar" updates; every other action value inserts. The permission for
                    // the chosen path is checked after the connection opens, and returning false
                    // there still closes it through the using block.
                    if (_acao == "alterar") {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmCategoriaDAO.AtualizarRegistro(model);
                        // Audit code "1" marks this update, while the insert path below uses "0".
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Categoria", "Alterou o registro : " + model.IdCategoria.ToString() + " com descrição : " + model.NomeCategoria, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.IdCategoria.ToString() + " com descrição : " + model.NomeCategoria + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _Retorno = true;

                    } else {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmCategoriaDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Categoria", "Inseriu o registro : " + model.IdCategoria.ToString() + " com descrição : " + model.NomeCategoria, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.IdCategoria.ToString() + " com descrição : " + model.NomeCategoria + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _Retorno = true;
                    }

                    oSQL.Close();
                }
            } catch (Exception ex) {
                // Unlike the Cargo save, no error message is shown here; the exception simply goes
                // back to the caller.
                throw ex;
            }

            return _Retorno;
        }

        public bool ValidaSalvar(Categoria model, Form NomeForm) {
            // Returns false for a missing form or when UteisForms.campoObrigatorio rejects its
            // required fields; otherwise the save may go ahead.
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }

        /// <summary>
        /// Returns whatever uf.GetCodigo yields for a query matching nome_categoria exactly, using
        /// a connection that is disposed before returning.
        /// </summary>
        public static int CategoriaId(string Descricao) {
            int Retorno = 0;
            try {
                using (var conn = new ConexaoSql().Open()) {
                    UteisForms uf = new UteisForms(conn);
                    // A null description is treated as empty, and single quotes are doubled to
                    // stay inside the SQL literal, so "Pão d'água" becomes 'Pão d''água'.
                    String sSql = " SELECT categoria_id  FROM categoria WHERE nome_categoria = '" + (Descricao ?? "").Replace("'", "''") + "'";
                    Retorno = uf.GetCodigo(sSql);
                }
            } catch (Exception ex) {
                throw ex;
            }
            return Retorno;
        }
        #endregion
    }
}
