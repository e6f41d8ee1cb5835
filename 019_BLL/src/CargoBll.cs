/*
 * Applies business rules for Cargo records on top of CargoDAO, sitting between the Windows Forms
 * screens and the database. Each public operation checks the user's permission through
 * UteisForms.Permissoes, opens its own connection with ConexaoSql, calls the DAO, writes an audit
 * row with AuditoriaDAO.InsereRegistro and reports the outcome in a MessageBox. SalvarRegistro
 * first runs ValidaSalvar and a duplicate check, then takes the update or insert path based on the
 * action string. No state is kept between calls, so the methods can be used in any order.
 */
using System;
using POJOS;
using UTEIS;
using System.Windows.Forms;
using DAO;
using System.Data.SqlClient;
using DB;

namespace BLL {
    public class CargoBll : IBLL<Cargo> {

        #region IDisposable Members

        /// <summary>
        /// Nothing to release here, because each method opens and disposes its own connection
        /// inside a using block.
        /// </summary>
        public void Dispose() {
        }
        #endregion
        #region IBLL<Cargo> Members

        /// <param name="NomeForm">Form chamada para excluir o registro</param>
        public bool ExcluirRegistro(Cargo model, string NomeForm) {
            bool _Retorno = false;
            // The permission check runs before any connection is opened, so a refused user causes
            // no database work; the first argument selects the action being checked, here
            // deletion.
            try {
                //PERMISSÃO EXCLUIR
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (var conn = new ConexaoSql().Open()) {
                    _Retorno = new CargoDAO(conn).ExcluirRegistro(model);
                    // The audit row, with code "2" as used for deletions, and the success message
                    // both follow the DAO call whatever it returned; that result is only handed
                    // back to the caller.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cargo", "Excluir o registro : " + model.cargo_id.ToString() + " com descrição : " + model.nome_cargo, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.cargo_id.ToString() + " com descrição : " + model.nome_cargo + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return _Retorno;
            } catch (Exception ex) {
                throw ex;
            }
        }

        public Cargo LocalizarRegistro(string Id) {
            Cargo _modelo = null;
            // An empty Id returns null without touching the database, and an Id that
            // UteisForms.ValidaConvertStringTOInt rejects also leaves the result null, so
            // int.Parse only ever sees text that passed that check.
            if (Id == "") {
                return _modelo;
            }
            try {
                if (UteisForms.ValidaConvertStringTOInt(Id)) {
                    ConexaoSql oSQL = new ConexaoSql();
                    using (var conn = oSQL.Open()) {
                        _modelo = new CargoDAO(conn).LocalizarRegistro(int.Parse(Id));
                        oSQL.Close();
                    }
                }
            } catch (Exception ex) {
                throw ex;
            }

            return _modelo;
        }

        public bool SalvarRegistro(Cargo model, string _acao, Form Form, string NomeForm) {
            // Form validation and the duplicate check both run before a connection is opened, and
            // either one stops the save with false.
            if (!ValidaSalvar(model, Form)) {
                return false;
            }
            //Verifica se o registro já existe
            if (UteisForms.ValidarDuplicidade("cargo_id", model.cargo_id.ToString(), "nome_cargo", "cargo", model.nome_cargo)) {
                // The duplicate test passes the key column and value, the name column, the table
                // name and the name to UteisForms.ValidarDuplicidade; when it returns true the
                // user is told and nothing is written.
                MessageBox.Show("cargo_id : " + model.cargo_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            bool _Retorno = false;
            try {
                ConexaoSql oSQL = new ConexaoSql();
                using (var conn = oSQL.Open()) {
                    var rmCargoDAO = new CargoDAO(conn);

                    // Only the exact text "alterar" selects an update; any other action value,
                    // null included, takes the insert path. Each path checks its own permission
                    // after the connection is open, and a refusal returns false while the using
                    // block closes the connection.
                    if (_acao == "alterar") {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmCargoDAO.AtualizarRegistro(model);
                        // The audit action code follows the path taken: "1" for this update and
                        // "0" for the insert below.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cargo", "Alterou o registro : " + model.cargo_id.ToString() + " com descrição : " + model.nome_cargo, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cargo_id.ToString() + " com descrição : " + model.nome_cargo + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _Retorno = true;

                    } else {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R")) {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        rmCargoDAO.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cargo", "Inseriu o registro : " + model.cargo_id.ToString() + " com descrição : " + model.nome_cargo, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cargo_id.ToString() + " com descrição : " + model.nome_cargo + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        _Retorno = true;
                    }

                    oSQL.Close();
                }
            } catch (Exception ex) {
                // Errors are shown through MsgErroException, tagged with the method name, and then
                // passed on to the caller.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return _Retorno;
        }

        /// <summary>
        /// A save is refused when no form is supplied or when UteisForms.campoObrigatorio rejects
        /// the form's required fields.
        /// </summary>
        public bool ValidaSalvar(Cargo model, Form NomeForm) {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;
        }



        #endregion
    }
}
