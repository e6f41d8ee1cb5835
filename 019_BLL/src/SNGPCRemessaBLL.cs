/*
 * Delete and lookup of SNGPC remessa records go through SNGPC_RemessaDAO, each call opening and
 * disposing its own SqlConnection. The class implements only IDisposable, not IBLL, and offers no
 * save; remessa inserts are made by SNGPCMovimentoBLL.GravarDataEntrega.
 */
using POJOS;
using System;
using UTEIS;
using System.Windows.Forms;
using DB;
using DAO;
using System.Data.SqlClient;

namespace BLL
{
    public class SNGPCRemessaBLL : IDisposable
    {
        /// <summary>
        /// No fields to release; the method exists to satisfy IDisposable.
        /// </summary>
        public void

        Dispose()
        {
        }


        /// <summary>
        /// Checks permission "D" before connecting; on success the audit row and message identify
        /// the record by id and data_entrega rather than by a product.
        /// </summary>
        public bool 
            ExcluirRegistro(SNGPC_Remessa model, string NomeForm)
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
                    SNGPC_RemessaDAO _acao = new SNGPC_RemessaDAO(con);
                    resultado = _acao.ExcluirRegistro(model);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_remessa", "Excluir o registro : " + model.sngpc_remessa_id.ToString() + " com data Remessa : " + model.data_entrega.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.sngpc_remessa_id.ToString() + " com data remessa : " + model.data_entrega.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }


        /// <summary>
        /// Returns null for an empty Id or one that ValidaConvertStringTOInt rejects, with no query
        /// run.
        /// </summary>
        public SNGPC_Remessa LocalizarRegistro(string Id)
        {
            SNGPC_Remessa localizar = null;
            if (Id == "") return localizar;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql ObjConexao = new ConexaoSql();
                    using (SqlConnection con = ObjConexao.Open())
                    {
                        localizar = new SNGPC_RemessaDAO(con).LocalizarRegistro(int.Parse(Id));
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
    }
}
