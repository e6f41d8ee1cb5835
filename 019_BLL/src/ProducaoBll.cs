/*
 * Business-layer operations for production records, their items and the items' inputs, sitting
 * between Windows Forms screens and the DAO classes. Each write path first checks the logged-in
 * user's permission through UteisForms.Permissoes with a one-letter action code. It then opens its
 * own SqlConnection, delegates to the matching DAO, writes an audit entry through AuditoriaDAO and
 * shows a confirmation MessageBox. Lookups take the id as a string and return null when it is
 * empty or fails the integer check. Exceptions are rethrown to the caller; only saving reports an
 * error message first.
 */
using System;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using DB;
using DAO;
using System.Data.SqlClient;

namespace BLL
{
    /// <summary>
    /// Holds no fields, so calls share no state beyond the static login and company settings they
    /// read.
    /// </summary>
    public class ProducaoBll : IBLL<Producao>
    {
        /// <summary>
        /// Nothing is kept open between calls; each method disposes its own connection through a
        /// using block.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the DAO's result, or false without opening a connection when the user lacks the
        /// "D" (delete) permission for NomeForm.
        /// </summary>
        public bool ExcluirRegistro(Producao model, string NomeForm)
        {
          
            var retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    retorno = new ProducaoDAO(Conn).ExcluirRegistro(model);
                    // Audit action code "2" marks a deletion, while saving uses "1" for updates
                    // and "0" for inserts; this entry is attributed to model.usuario_alteracao_id.
                    AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produção", "Excluir o registro : " + model.producao_id + " data da produção : " + model.data_producao, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.producao_id + " data da produção : " + model.data_producao + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;
          
        }

        /// <summary>
        /// Loads one production record by id. For example, "15" passes the integer check and is
        /// parsed to 15, while "abc" fails it and null is returned without touching the database.
        /// </summary>
        public Producao LocalizarRegistro(string Id)
        {
           
            Producao model = null;
            // Only the exact empty string short-circuits here; any other value goes on to the
            // integer check.
            if (Id == "")
            return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {
                    var Conn = new ConexaoSql();
                    using (SqlConnection _Conn = Conn.Open())
                    {
                        model = new ProducaoDAO(_Conn).LocalizarRegistro(int.Parse(Id));
                        Conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
           
        }

        /// <summary>
        /// The value "alterar" updates the record; any other _acao value, including the default
        /// "incluir", inserts it.
        /// </summary>
        public bool SalvarRegistro(Producao model, string _acao = "incluir", Form Form = null, string NomeForm = "")
        {
            // Validation runs before any connection is opened, and it fails when Form is null, so
            // callers must pass the form to save anything.
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }

            var retorno = false;
            try
            {
                var Conn = new ConexaoSql();
                using (SqlConnection _Conn = Conn.Open())
                {
                    var tabelaDAO = new ProducaoDAO(_Conn);
                    if (_acao == "alterar")
                    {
                        // The update permission ("A") is checked only after the connection is
                        // open. An early return inside the using block still disposes it.
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        tabelaDAO.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produção", "Alterou o registro : " + model.producao_id + " com data de produção: " + model.data_producao, NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.producao_id + " com data de produção : " + model.data_producao + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        // The insert and update branches differ only in the DAO call, the
                        // permission code and the audit code ("0" here, "1" for updates).
                        tabelaDAO.InserirRegistro(model);
                        // The audit text reads model.producao_id after InserirRegistro, so it
                        // shows whatever id the model holds once the DAO returns.
                        AuditoriaDAO.InsereRegistro(model.usuario_alteracao_id, UteisForms.DataServidor(), "Produção", "Inseriu o registro : " + model.producao_id + " com data de produção : " + model.data_producao, NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.producao_id + " com descrição : " + model.data_producao + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        retorno = true;
                    }
                    Conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, saving reports the error with its method name before
                // rethrowing.
                MsgErroException.GeraMsgException("Metodo : ProducaoBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }

            return retorno;
        }

        /// <summary>
        /// True only when a form is given and every required field on it is filled in, as judged by
        /// UteisForms.campoObrigatorio.
        /// </summary>
        public bool ValidaSalvar(Producao model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }

            //Chama o Metodo que valida se todos os campos obrigatórios foram preenchidos
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Looks up a finished product by numeric id, scoped to the current company in
        /// UteisEmpresa.IdEmpresa. Unlike the string-based lookups, the id is not validated here.
        /// </summary>
        public Produto LocalizarProdutoAcabado(int IdProduto)
        {
            Produto model = null;
            
            try
            {
                var Conn = new ConexaoSql();
                using (SqlConnection _Conn = Conn.Open())
                {
                    model = new ProdutoDAO(_Conn).LocalizarProdutoAcabado(IdProduto, UteisEmpresa.IdEmpresa);
                    Conn.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;
            
        }

        //Producao Item

        public ProducaoItem LocalizarRegistroProducaoItem(string Id)
        {

            // Mirrors LocalizarRegistro but reads from ProducaoItemDAO, with the same empty-string
            // and integer-check rules.
            ProducaoItem model = null;
            if (Id == "")
                return model;

            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id) == true)
                {
                    var Conn = new ConexaoSql();
                    using (SqlConnection _Conn = Conn.Open())
                    {
                        model = new ProducaoItemDAO(_Conn).LocalizarRegistro(int.Parse(Id));
                        Conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return model;

        }

        /// <summary>
        /// Same flow as ExcluirRegistro, but it deletes through ProducaoItemDAO and attributes the
        /// audit entry to ConfigRetaguarda.IdUsuario rather than to a field on the model.
        /// </summary>
        public bool ExcluirProducaoItem(ProducaoItem model, string NomeForm)
        {

            var retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    retorno = new ProducaoItemDAO(Conn).ExcluirRegistro(model);
                    // Logged under the "Produção Item" entity with the parent producao_id and the
                    // product name.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produção Item", "Excluir o registro : " + model.producao_id + " Produdo : " + model.nome_produto, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.producao_id + " Produto : " + model.nome_produto + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;

        }

        //Producao Insumos

        public bool ExcluirInsumo(ProducaoItemInsumos model, string NomeForm)
        {

            // Deletes one input (insumo) of a production item behind the same "D" permission
            // check, returning the DAO result.
            var retorno = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                using (SqlConnection Conn = new ConexaoSql().Open())
                {
                    retorno = new ProducaoItemInsumosDAO(Conn).ExcluirRegistro(model);
                    // Also logged under "Produção Item", identified by producao_item_insumos_id,
                    // while the confirmation message below shows model.produto_id.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Produção Item", "Excluir o registro insumo : " + model.producao_item_insumos_id + " Produto : " + model.nome_produto, NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.produto_id + " Produto : " + model.nome_produto + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retorno;

        }


      
    }
}
