/*
 * Inventory records of the SNGPC module pass through this layer between the forms and
 * SNGPC_InventarioDAO. Each data method builds a ConexaoSql, opens a SqlConnection inside a using
 * block, gives it to a new DAO and lets the block dispose it, so no connection outlives a call and
 * no state is kept between calls. Save and delete first check the logged-in user's permission for
 * the calling form, then call the DAO, write an audit row through AuditoriaDAO and confirm with a
 * MessageBox. Exceptions from the database are rethrown to the caller.
 */
using POJOS;
using System;
using System.Windows.Forms;
using UTEIS;
using DAO;
using System.Data.SqlClient;
using DB;
using System.Data.Sql;

namespace BLL
{
    public class SNGPCInventarioBLL : IBLL<SNGPC_Inventario>, IDisposable
    {
        /// <summary>
        /// Empty because the class holds no fields, and each method disposes its own connection, so
        /// wrapping an instance in using releases nothing extra.
        /// </summary>
        public void

        Dispose()
        {
        }

        /// <summary>
        /// Permission code "D" is checked before any connection opens, so a denied user gets a
        /// message and false with no database access. Otherwise the returned value is whatever the
        /// DAO reports for the delete.
        /// </summary>
        public bool 
            ExcluirRegistro(SNGPC_Inventario model, string NomeForm)
        {
            Boolean resultado = false;
            try
            {
                if (UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SNGPC_InventarioDAO _acao = new SNGPC_InventarioDAO(con);
                    resultado = _acao.ExcluirRegistro(model);

                    // Action code "2" marks a deletion in the audit table, beside "1" for updates
                    // and "0" for inserts in SalvarRegistro. The audit user comes from
                    // ConfigRetaguarda.IdUsuario, while the permission check above used IdLogin.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_Inventario", "Excluir o registro : " + model.sngpc_inventario_id.ToString() + " com PRODUTO_ID : " + model.produto_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.sngpc_inventario_id.ToString() + " com descrição : " + model.produto_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }


        /// <summary>
        /// An empty Id returns null at once, and an Id that ValidaConvertStringTOInt rejects also
        /// returns null without a query. For "15" the string is parsed and the DAO is asked for
        /// record 15.
        /// </summary>
        public SNGPC_Inventario LocalizarRegistro(string Id)
        {
            SNGPC_Inventario localizar = null;
            if (Id == "") return localizar;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql ObjConexao = new ConexaoSql();
                    using (SqlConnection con = ObjConexao.Open())
                    {
                        localizar = new SNGPC_InventarioDAO(con).LocalizarRegistro(int.Parse(Id));
                        ObjConexao.Close();
                    }
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return localizar;
        }
        /// <summary>
        /// Asks the DAO for the latest inventory date with no company passed, unlike the movement
        /// layer. A null from the DAO passes straight through to the caller.
        /// </summary>
        public  DateTime? RetornaUltimaDataInventario()
        {
            DateTime? selectUltimaDataInventario = null;

            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    selectUltimaDataInventario = new SNGPC_InventarioDAO(con).UltimaDataInventario();
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return selectUltimaDataInventario;
        }
        /// <summary>
        /// Validation runs first and needs no connection. Only the exact string "alterar" updates;
        /// any other value, including null or a different letter case, inserts. Each branch checks
        /// its own permission after the connection has opened, and its early return false still
        /// disposes the connection through the using block.
        /// </summary>
        public bool SalvarRegistro(SNGPC_Inventario model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false) return false;   

            Boolean resultado = false;
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SNGPC_InventarioDAO GeraAcao = new SNGPC_InventarioDAO(con);

                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        GeraAcao.AtualizarRegistro(model);

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_INVENTARIO", "Alterou o registro : " + model.sngpc_inventario_id.ToString() + " com descrição : " + model.produto_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.sngpc_inventario_id.ToString() + " com descrição : " + model.produto_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        resultado = true;
                    }
                    else
                    {
                        if (UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        GeraAcao.InserirRegistro(model);

                        // Logged after the insert with action code "0", using whatever
                        // sngpc_inventario_id the model holds at that moment.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_INVENTARIO", "Inseriu o registro : " + model.sngpc_inventario_id.ToString() + " com descrição : " + model.produto_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.sngpc_inventario_id.ToString() + " com descrição : " + model.produto_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        resultado = true;
                    }
                    ObjConexao.Close();
                }             
            }
            catch (Exception ex)
            {
                // The error is reported through MsgErroException and then rethrown, so the caller
                // still receives the exception after the message.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return resultado;
        }
        
        /// <summary>
        /// Only the form is checked: a null form fails, otherwise the result is whatever
        /// campoObrigatorio says about its required fields. The model argument is not examined, and
        /// the parameter named NomeForm holds the Form itself, not its name.
        /// </summary>
        public bool
        ValidaSalvar(SNGPC_Inventario model, System.Windows.Forms.Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
            return true;
        }
    }
}
