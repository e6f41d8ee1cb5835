/*
 * SNGPC stock movements are saved, deleted and looked up here through SNGPC_MovimentoDAO, while a
 * few date reads and one insert for remessa records go through SNGPC_RemessaDAO. Each data method
 * opens its own SqlConnection in a using block, and where a company is passed it is
 * UteisEmpresa.IdEmpresa. Save and delete follow the sequence of permission check, DAO call, audit
 * row and confirmation MessageBox. RetornaEstoque combines four DAO quantities into a stock
 * balance for one product and lot.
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
    public class SNGPCMovimentoBLL : IBLL<SNGPC_Movimento>, IDisposable
    {
        public void

        Dispose()
        {
        }

        /// <summary>
        /// A denied "D" permission returns false before any connection opens; otherwise the DAO's
        /// result is returned after the audit row and confirmation.
        /// </summary>
        public bool 
            ExcluirRegistro(SNGPC_Movimento model, string NomeForm)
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
                    SNGPC_MovimentoDAO _acao = new SNGPC_MovimentoDAO(con);
                    resultado = _acao.ExcluirRegistro(model, null);

                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_movimento", "Excluir o registro : " + model.sngpc_movimento_id.ToString() + " com PRODUTO_ID : " + model.produto_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa, null);
                    MessageBox.Show("Registro : " + model.sngpc_movimento_id.ToString() + " com descrição : " + model.produto_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return resultado;
        }


        /// <summary>
        /// An empty or non-numeric Id returns null without a query; a numeric string is parsed and
        /// passed to the DAO.
        /// </summary>
        public SNGPC_Movimento LocalizarRegistro(string Id)
        {
            SNGPC_Movimento localizar = null;
            if (Id == "") return localizar;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql ObjConexao = new ConexaoSql();
                    using (SqlConnection con = ObjConexao.Open())
                    {
                        localizar = new SNGPC_MovimentoDAO(con).LocalizarRegistro(int.Parse(Id));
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
        /// Reads the latest inventory date through SNGPC_MovimentoDAO, filtered by the current
        /// company.
        /// </summary>
        public DateTime? RetornaUltimaDataInventario()
        {
            DateTime? selectUltimaDataInventario = null;

            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    selectUltimaDataInventario = new SNGPC_MovimentoDAO(con).UltimaDataInventario(UteisEmpresa.IdEmpresa);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return selectUltimaDataInventario;
        }


        /// <summary>
        /// Stock for one product and lot is inventory quantity plus entries minus sales and the
        /// RetornaQuantidadeBaixa figure. Entries, sales and that figure are limited by
        /// DataUltimoInventario, while the inventory quantity is queried by product, lot and
        /// company only. All four reads share one connection and finish before the arithmetic.
        /// </summary>
        public decimal RetornaEstoque(int ProdutoId, string _lote, DateTime DataUltimoInventario)
        {
            decimal estoque = 0;
            decimal venda = 0;
            decimal entrada = 0;
            decimal qtd_inventario = 0;
            decimal qtd_inventario_pf = 0;

            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    var _dao = new SNGPC_MovimentoDAO(con);
                    qtd_inventario_pf = _dao.RetornaQuantidadeBaixa(ProdutoId, _lote, UteisEmpresa.IdEmpresa, DataUltimoInventario);
                    venda = _dao.RetornaQuantidadeVenda(ProdutoId, _lote, UteisEmpresa.IdEmpresa, DataUltimoInventario);
                    entrada = _dao.RetornaQuantidadeEntrada(ProdutoId, _lote, UteisEmpresa.IdEmpresa, DataUltimoInventario);
                    qtd_inventario = _dao.RetornaQuantidadeInventario(ProdutoId, _lote, UteisEmpresa.IdEmpresa);

                    // Example: inventory 100, entries 30, sales 25 and qtd_inventario_pf 5 give
                    // 100 + 30 - (25 + 5) = 100. Decimal arithmetic keeps fractional quantities
                    // exact, and a result below zero is returned as it is.
                    estoque = qtd_inventario + entrada - (venda + qtd_inventario_pf);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return estoque;
        }

        /// <summary>
        /// Reads the latest remessa date for the current company through SNGPC_RemessaDAO, not the
        /// movement DAO.
        /// </summary>
        public DateTime? RetornaUltimaDataRemessa()
        {
            DateTime? selectUltimaDataRemessa = null;

            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    selectUltimaDataRemessa = new SNGPC_RemessaDAO(con).UltimaDataRemessa(UteisEmpresa.IdEmpresa);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return selectUltimaDataRemessa;
        }
        /// <summary>
        /// Also goes through SNGPC_RemessaDAO, asking for the date of the latest movement for the
        /// current company.
        /// </summary>
        public DateTime? RetornDataUltimoMovimento()
        {
            DateTime? selectUltimaDataMovimento = null;

            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    selectUltimaDataMovimento = new SNGPC_RemessaDAO(con).UltimaDataMovimento(UteisEmpresa.IdEmpresa);
                }
            }

            catch (Exception ex)
            {
                throw ex;
            }
            return selectUltimaDataMovimento;
        }

        /// <summary>
        /// No permission check or audit row is made here, and failures are caught: the exception
        /// text is shown in a MessageBox and false is returned instead of rethrowing. True is
        /// returned only after the insert and its confirmation message complete.
        /// </summary>
        public bool GravarDataEntrega(SNGPC_Remessa MODEL)
        {
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    new SNGPC_RemessaDAO(con).InserirRegistro(MODEL);
                    MessageBox.Show("Registro de Remessa gravado com sucesso !", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show((ex.Message), "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }


        /// <summary>
        /// Validation runs before any connection; then "alterar" updates and any other _acao
        /// inserts, each branch checking its own permission code, "A" or "I", after the connection
        /// is open.
        /// </summary>
        public bool SalvarRegistro(SNGPC_Movimento model, string _acao, Form Form, string NomeForm)
        {
            if (ValidaSalvar(model, Form) == false) return false;

            Boolean resultado = false;
            try
            {
                ConexaoSql ObjConexao = new ConexaoSql();
                using (SqlConnection con = ObjConexao.Open())
                {
                    SNGPC_MovimentoDAO GeraAcao = new SNGPC_MovimentoDAO(con);

                    if (_acao == "alterar")
                    {
                        if (UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R") == false)
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }

                        GeraAcao.AtualizarRegistro(model);

                        // Audit action code "1" marks an update, matching "0" for insert and "2"
                        // for delete in this class.
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_Movimento", "Alterou o registro : " + model.sngpc_movimento_id.ToString() + " com descrição : " + model.produto_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.sngpc_movimento_id.ToString() + " com descrição : " + model.produto_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "SNGPC_movimento", "Inseriu o registro : " + model.sngpc_movimento_id.ToString() + " com descrição : " + model.produto_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa, null);
                        MessageBox.Show("Registro : " + model.sngpc_movimento_id.ToString() + " com descrição : " + model.produto_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        resultado = true;
                    }
                    ObjConexao.Close();
                }
            }
            catch (Exception ex)
            {
                // Reports the error through MsgErroException, then rethrows so the caller still
                // gets the failure.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return resultado;
        }

        /// <summary>
        /// Checks only the form: null fails, otherwise campoObrigatorio decides. The model is not
        /// examined.
        /// </summary>
        public bool
        ValidaSalvar(SNGPC_Movimento model, System.Windows.Forms.Form NomeForm)
        {
            if (NomeForm == null) return false;
            if (UteisForms.campoObrigatorio(NomeForm) == false) return false;
            return true;
        }
    }
}
