/*
 * Business rules for Farmácia Popular records: a header (FarmaciaPopular) with item lines
 * (FarmaciaPopularItens). Lookups and deletions each open their own connection through
 * DB.ConexaoSql, check permissions with UteisForms.Permissoes and write an AuditoriaDAO row.
 * Saving a header and its item runs in one SqlTransaction. SalvaNota and AlterarCabecalho store
 * the connection, transaction and DAOs in instance fields. The private save helpers read those
 * fields, so they only work inside a SalvaNota call, and one instance should not run two saves at
 * once.
 */
using System;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BLL
{
    public class FarmaciaPopularBll
    {
        /// <summary>
        /// Set by SalvaNota or AlterarCabecalho; the private helpers pass it to the DAOs so their
        /// writes join the same transaction.
        /// </summary>
        private SqlTransaction tran;
        private SqlConnection conn;
        private FarmaciaPopularDAO rmFarmaciaPopularDAO;
        private FarmaciaPopularItensDAO rmFarmaciaPopularItensDAO;
        /// <summary>
        /// Receives the header id after SalvarCabecalho inserts the header.
        /// </summary>
        private int IdFarmaciaPopular;
        /// <summary>
        /// Replaced with a fresh wrapper at the start of each transactional save.
        /// </summary>
        private DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();


        /// <summary>
        /// Like the item delete, it needs the "D" permission. The audit row uses the model's
        /// usuario_alteracao_id as the user, and the audit row and message follow the DAO call
        /// whatever its result.
        /// </summary>
        public bool ExcluirRegistro(FarmaciaPopular model, string NomeForm)
        {
            bool Excluir = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection oConexao = conexaoSQL.Open())
                {
                    FarmaciaPopularDAO Aux = new FarmaciaPopularDAO(oConexao);
                    Excluir = Aux.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Farmácia Popular", "Excluir o registro : " + model.farmacia_popular_id + "  para o cpf : " + model.cpf, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.farmacia_popular_id + " para o cpf : " + model.cpf + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Excluir;
        }

        /// <summary>
        /// Returns null for an empty Id or one ValidaConvertStringTOInt rejects; otherwise the Id
        /// is parsed with int.Parse and passed to the DAO.
        /// </summary>
        public FarmaciaPopular LocalizarRegistro(string Id)
        {
            FarmaciaPopular Registro = null;
            if (Id == "")
                return Registro;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                    using (SqlConnection oConexao = conexaoSQL.Open())
                    {
                        Registro = new FarmaciaPopularDAO(oConexao).LocalizarRegistro(int.Parse(Id));
                        conexaoSQL.Close();
                    }
                }
            }
            catch (Exception E)
            {
                throw E;
            }
            return Registro;
        }


        /// <summary>
        /// Commits only when it reaches the end. Any early return false leaves the transaction
        /// uncommitted when the using block disposes the connection. When _acao is not "incluir",
        /// the item is saved only when Situacao is "I", and the header is not touched.
        /// </summary>
        public bool SalvaNota(POJOS.FarmaciaPopular model, POJOS.FarmaciaPopularItens modelItens, string _acao, string _acao_itens, string NomeForm, string Situacao)
        {
            bool Resultado = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                // The using block disposes the field conn when this method ends, so the fields are
                // only valid during this call.
                using (conn = conexaoSQL.Open())
                {
                    rmFarmaciaPopularItensDAO = new DAO.FarmaciaPopularItensDAO(conn);
                    rmFarmaciaPopularDAO = new FarmaciaPopularDAO(conn);

                    // Both DAOs were built on conn above and receive tran through the helpers, so
                    // header and item commit together.
                    tran = conn.BeginTransaction();

                    if (_acao == "incluir")
                    {
                        Resultado = SalvarCabecalho(model, NomeForm);
                        if (Resultado)
                        {
                            // The item takes its header id from the model after SalvarCabecalho
                            // has inserted it.
                            modelItens.farmacia_popular_id = model.farmacia_popular_id;
                            if (!SalvarRegistroItens(modelItens, _acao_itens))
                                return false;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (Situacao == "I")
                        {
                            modelItens.farmacia_popular_id = model.farmacia_popular_id;
                            if (!SalvarRegistroItens(modelItens, _acao_itens))
                                return false;
                        }
                    }

                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                // The error text names PrevendaBll.SalvaNota rather than this class.
                MsgErroException.GeraMsgException("Metodo : PrevendaBll.SalvaNota\n Erro :" + ex.Message);
                throw ex;
            }
            return Resultado;
        }


        /// <summary>
        /// Uses rmFarmaciaPopularDAO and tran set by SalvaNota. Returns true on success; on failure
        /// it reports and rethrows, so it never actually returns false.
        /// </summary>
        private bool SalvarCabecalho(FarmaciaPopular model, string NomeForm)
        {
            bool Resultado = true;
            try
            {
                rmFarmaciaPopularDAO.InserirRegistro(model, tran);
                // The audit row is written through AuditoriaDAO, not with tran, and uses action
                // code "1".
                AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Farmácia Popular", "Inseriu o registro : " + model.farmacia_popular_id + " CPF : " + model.cpf, NomeForm, "1", UteisEmpresa.IdEmpresa);
                IdFarmaciaPopular = model.farmacia_popular_id;
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : FarmaciaPopularBll.SalvarCabecalho\n Erro :" + ex.Message);
                Resultado = false;
                throw ex;
            }
            return Resultado;
        }

        /// <summary>
        /// _acaoItens "incluir" inserts and "alterar" updates, both inside tran; any other value
        /// writes nothing and still returns true.
        /// </summary>
        private bool SalvarRegistroItens(FarmaciaPopularItens modelItens, string _acaoItens)
        {
            bool Resultado = true;

            try
            {
                if (_acaoItens == "incluir")
                {
                    rmFarmaciaPopularItensDAO.InserirRegistro(modelItens, tran);
                }
                else if (_acaoItens == "alterar")
                {
                    rmFarmaciaPopularItensDAO.AtualizarRegistro(modelItens, tran);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarRegistroItem\n Erro :" + ex.Message);
                // A bare throw rethrows the original exception to SalvaNota's catch.
                throw;
            }

            return Resultado;

        }


        /// <summary>
        /// Updates only the header in its own transaction. The audit row is written after Commit,
        /// so a failed update produces none. Its text says "Inseriu" with action code "1".
        /// </summary>
        public bool AlterarCabecalho(POJOS.FarmaciaPopular model, string NomeForm)
        {
            bool Resultado = true;
            try
            {
                conexaoSQL = new DB.ConexaoSql();
                using (conn = conexaoSQL.Open())
                {
                    rmFarmaciaPopularDAO = new FarmaciaPopularDAO(conn);
                    tran = conn.BeginTransaction();
                    rmFarmaciaPopularDAO.AtualizarRegistro(model, tran);

                    tran.Commit();
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Farmácia Popular", "Inseriu o registro : " + model.farmacia_popular_id + " CPF : " + model.cpf, NomeForm, "1", UteisEmpresa.IdEmpresa);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : PreVendaBll.SalvarCabecalho\n Erro :" + ex.Message);
                Resultado = false;
                throw ex;
            }
            return Resultado;
        }


        /// <summary>
        /// The Id is not validated before the call: a non-numeric Id makes Convert.ToInt32 throw
        /// FormatException, which is rethrown. An empty Id returns null.
        /// </summary>
        public FarmaciaPopularItens LocalizarRegistroMedicamento(string Id)
        {
            FarmaciaPopularItens Registro = null;
            if (Id == "")
                return Registro;
            try
            {
                {
                    DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                    using (SqlConnection oConexao = conexaoSQL.Open())
                    {
                        Registro = new FarmaciaPopularItensDAO(oConexao).LocalizarRegistroMedicamento(Convert.ToInt32(Id));
                        
                    }

                }
            }
            catch (Exception E)
            {
                throw E;
            }
            return Registro;
        }

        /// <summary>
        /// The audit row records the item id, while the success message shows the parent
        /// farmacia_popular_id together with the product name.
        /// </summary>
        public bool ExcluirRegistroItens(FarmaciaPopularItens model, string NomeForm)
        {
            bool Excluir = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                DB.ConexaoSql conexaoSQL = new DB.ConexaoSql();
                using (SqlConnection oConexao = conexaoSQL.Open())
                {
                    FarmaciaPopularItensDAO Aux = new FarmaciaPopularItensDAO(oConexao);
                    Excluir = Aux.ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Farmácia Popular Itens", "Excluir o registro : " + model.farmacia_popular_itens_id + "  para o produto : " + model.nome_produto, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.farmacia_popular_id + " para o produto : " + model.nome_produto + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return Excluir;
        }

    }
}
