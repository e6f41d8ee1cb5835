/*
 * Business rules for vehicle records, placed between Windows Forms screens and VeiculoDAO. Saving
 * runs ValidaSalvar and then three duplicate checks, on name, plate and renavam, before any
 * connection is opened. After that comes a permission check for update or insert, the DAO write,
 * an AuditoriaDAO entry and a confirmation MessageBox. Deleting follows the same path, with a
 * delete permission. Lookups reject empty or non-integer ids before querying. Refusals return
 * false after a message, and exceptions go back up to the caller.
 */
using System;
using POJOS;
using DAO;
using System.Windows.Forms;
using DB;
using MERCAFACIL;
using UTEIS;
using System.Data.SqlClient;
using System.Data.Sql;
namespace BLL
{
    public class VeiculoBll : IBLL<Veiculo>
    {
        /// <summary>
        /// Nothing to release: each method opens and disposes its own connection inside a using
        /// block.
        /// </summary>
        public  void Dispose()
        {
        }
        /// <summary>
        /// Deletes the vehicle only if the logged-in user holds the "D" right on the named form.
        /// The DAO result is returned, but the audit entry and the success message are written
        /// whatever that result is.
        /// </summary>
        public bool ExcluirRegistro(Veiculo model, string NomeForm)
        {
            // IMPLEMENTA EXCLUSÃO DE REGISTRO
            Boolean resultado = false;

            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                using (SqlConnection cn = new ConexaoSql().Open())
                {
                    //deleta registro na tabela que é nossa chave primaria
                    resultado = new VeiculoDAO(cn).ExcluirRegistro(model);
                    // Audit entries in this class use the model's usuario_alteracao_id as the
                    // acting user, not the ConfigRetaguarda user. Action code "2" marks a delete.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Veículo", "Excluir o registro : " + model.veiculo_id.ToString() + " com descrição : " + model.nome_veiculo, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.veiculo_id.ToString() + " com descrição : " + model.nome_veiculo + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return resultado;
        }

        /// <summary>
        /// Returns null for an empty id or one that UteisForms.ValidaConvertStringTOInt rejects,
        /// without opening a connection. For example, "7" is looked up as 7, while "7a" gives null.
        /// </summary>
        public Veiculo LocalizarRegistro(string Id)
        {
            Veiculo result = null;

            if (Id == "")
            {
                return result;
            }

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql con = new ConexaoSql();
                    using (SqlConnection cn = con.Open())
                    {
                        result = new VeiculoDAO(cn).LocalizarRegistro(int.Parse(Id));
                        con.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }
        /// <summary>
        /// Validation and all duplicate checks come before the permission check and the connection,
        /// so a duplicate is reported even to a user who may not write. True is returned only once
        /// the DAO call, audit entry and message complete.
        /// </summary>
        public bool SalvarRegistro(Veiculo model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            // The checks run in the order name, plate, renavam, and the first hit stops the save.
            // Each passes the key column and the current id alongside the field being checked.
            if (UteisForms.ValidarDuplicidade("veiculo_id", model.veiculo_id.ToString(), "nome_veiculo", "veiculo", model.nome_veiculo) == true) 
            {
                MessageBox.Show("Veículo : " + model.nome_veiculo + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (UteisForms.ValidarDuplicidade("veiculo_id", model.veiculo_id.ToString(), "placa", "veiculo", model.placa) == true)
            {
                MessageBox.Show("Placa : " + model.placa + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (UteisForms.ValidarDuplicidade("veiculo_id", model.veiculo_id.ToString(), "renavam", "veiculo", model.renavam) == true)
            {
                MessageBox.Show("Renavam : " + model.renavam + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool Resultado = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection cn = con.Open())
                {
                    VeiculoDAO dao = new VeiculoDAO(cn);
                    // Only the exact text "alterar" takes the update path. Every other value of
                    // _acao inserts.
                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.AtualizarRegistro(model);
                        // Action code "1" marks an update in the audit trail.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id , UteisForms.DataServidor(), "Veículo", "Alterou o registro : " + model.veiculo_id.ToString() 
                            + " com descrição : " + model.nome_veiculo, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.veiculo_id.ToString() + " com descrição : " + model.nome_veiculo + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Resultado = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        dao.InserirRegistro(model);
                        // Action code "0" marks an insert in the audit trail.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Veículo", "Inseriu o registro : " + model.veiculo_id.ToString()
                            + " com descrição : " + model.nome_veiculo, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.veiculo_id.ToString() + " com descrição : " + model.nome_veiculo + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Resultado = true;
                    }
                    con.Close();
                }
            }catch(Exception ex)
            {
                // The error is shown to the user and then thrown again, so the save never swallows
                // the exception.
                MsgErroException.GeraMsgException("Metodo : VeiculoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return Resultado;
        }

        /// <summary>
        /// The Form parameter is named NomeForm. A null form fails, and otherwise the outcome rests
        /// only on UteisForms.campoObrigatorio for that form.
        /// </summary>
        public bool ValidaSalvar(Veiculo model, Form NomeForm)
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
    }
}
