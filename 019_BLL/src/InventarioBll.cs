/*
 * Connects the inventory screens to the data layer. Each public method opens its own SqlConnection
 * through ConexaoSql and hands it to InventarioDAO or ProdutoDAO, and the using block closes it.
 * Deleting or saving an inventory header first checks the user's rights through
 * UteisForms.Permissoes, then writes an AuditoriaDAO entry and shows a message box, so these calls
 * must run where UI can be shown. Item rows are saved, deleted and totalled by inventory id in
 * separate methods. Ids that arrive from forms as strings are screened before they are parsed.
 */
using System;
using POJOS;
using DAO;
using DB;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using POS.UTIL;
using UTEIS;
using MercaFacilv2;

namespace BLL
{
    public class InventarioBll
    {
        /// <summary>
        /// Dispose does nothing and the class holds no fields, so an instance can be created for a
        /// single call and dropped without cleanup.
        /// </summary>
        public void Dispose() { }
        #region IBLL<Inventario> Members

        /// <summary>
        /// Deletes an inventory header. The delete ("D") permission is checked before any
        /// connection opens, and a denial shows a message and returns false. Otherwise the result
        /// is whatever InventarioDAO.ExcluirRegistro returns. The audit entry and success message
        /// are written only after that call returns without throwing.
        /// </summary>
        public bool ExcluirRegistro(Inventario model, string NomeForm)
        {
            bool Ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (SqlConnection con = new ConexaoSql().Open())
                {
                    Ret = new InventarioDAO(con).ExcluirRegistro(model);
                    // The audit action codes in this class are "0" for insert, "1" for update and
                    // "2" for delete. The description carries the inventory id and its date.
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Inventário",
                        "Excluir o registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }

            }
            catch (System.Exception x)
            {
                throw x;

            }
            return Ret;
        }

        /// <summary>
        /// Returns null without touching the database when Id is empty or fails
        /// ValidaConvertStringTOInt, so int.Parse only sees input that passed that check. For "17"
        /// the DAO is asked for inventory 17; for "abc" the method returns null.
        /// </summary>
        public Inventario LocalizarRegistro(string Id)
        {
            Inventario Ret = null;

            if (Id == "")
                return Ret;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql c = new ConexaoSql();
                    using (SqlConnection con = c.Open())
                    {
                        Ret = new InventarioDAO(con).LocalizarRegistro(int.Parse(Id));
                        c.Close();
                    }
                }

            }
            catch (Exception x)
            { throw x; }
            return Ret;
        }
        /// <summary>
        /// Uses the same guards as LocalizarRegistro, but looks the product up by the "produto_id"
        /// column within the current company from UteisEmpresa.IdEmpresa. The id is passed on as a
        /// string once it has passed the integer check.
        /// </summary>
        public Produto LocalizarRegistroProduto(string IdProduto)
        {
            Produto Ret = null;

            if (IdProduto == "")
                return Ret;
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(IdProduto))
                {
                    ConexaoSql c = new ConexaoSql();
                    using (SqlConnection con = c.Open())
                    {
                        Ret = new ProdutoDAO(con).LocalizarRegistro(IdProduto, "produto_id", null, UteisEmpresa.IdEmpresa, false);
                        c.Close();
                    }
                }

            }
            catch (Exception x)
            { throw x; }
            return Ret;
        }

        /// <summary>
        /// Checks run in a fixed order: required fields on the form, the duplicate test, then the
        /// permission for the chosen action, then the DAO write, audit entry and message. Any _acao
        /// other than the exact, case-sensitive "alterar" is treated as an insert. Each failed
        /// check shows its own message and returns false, and returning from inside the using block
        /// still disposes the connection.
        /// </summary>
        public bool SalvarRegistro(Inventario model, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
                return false;

            // The duplicate test compares data_inventario in the inventario table and also
            // receives the current inventario_id. When it reports a match, the save stops with an
            // error naming the inventory.
            if (UteisForms.ValidarDuplicidade("inventario_id", model.inventario_id.ToString(), "data_inventario", "inventario", model.data_inventario.ToString()))
            {
                MessageBox.Show(" Inventário : " + model.inventario_id.ToString() + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            bool Ret = false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    InventarioDAO bDao = new InventarioDAO(openCon);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        bDao.AtualizarRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Inventário", "Alterou o registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Ret = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return false;
                        }
                        bDao.InserirRegistro(model);
                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Inventário", "Inseriu o registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Ret = true;
                    }
                    con.Close();
                }
            }
            catch (Exception x)
            {
                // The failure is logged through MsgErroException before the rethrow, so the caller
                // still receives the exception.
                MsgErroException.GeraMsgException("Metodo : CargoBll.SalvarRegistro\n Erro :" + x.Message);
                throw x;
            }
            return Ret;
        }

        /// <summary>
        /// The result depends only on the form: a null form, or one rejected by
        /// UteisForms.campoObrigatorio, gives false.
        /// </summary>
        public bool ValidaSalvar(Inventario model, Form NomeForm)
        {
            if (NomeForm == null)
                return false;

            if (!UteisForms.campoObrigatorio(NomeForm))
                return false;

            return true;

        }

        #endregion


        /// <summary>
        /// Returns one row per product and cost price for the given inventory, with the main EAN,
        /// product name and unit of measure, ordered by product name. Rows for the same product at
        /// the same preco_custo are merged: 2 and 3 units at 1.50 give Quantidade 5 and total 7.50,
        /// and a second price for that product gets its own row. There is no try/catch, so
        /// connection or query errors reach the caller directly.
        /// </summary>
        public DataTable carregaDadosProduto(int Id)
        {
            string sql = @"SELECT  p.produto_id, p.ean_principal, p.nome_produto, U.nome_unidade_medida,  b.preco_custo,  SUM(b.quantidade) as Quantidade , Sum(b.quantidade* b.preco_custo) as total  from "
       + " inventario_produto b  inner join produto p (nolock) on p.produto_id = b.produto_id  INNER JOIN unidade_medida U (NOLOCK) ON (U.unidade_medida_id = P.unidade_medida_id) " 
            + " WHERE b.inventario_id=" + Id.ToString() + " GROUP BY p.produto_id, p.ean_principal, p.nome_produto, U.nome_unidade_medida, b.preco_custo  ORDER BY p.nome_produto ";
            DataTable Retorno = null;
            using (SqlConnection sqlCon = new ConexaoSql().Open())
            {
                Retorno = new InventarioDAO(sqlCon).getDataTable(sql);
            }
            return Retorno;
        }

        /// <summary>
        /// Passes the item count for one inventory through from InventarioDAO.TotalItens.
        /// Exceptions are rethrown, so a 0 here comes from the DAO itself.
        /// </summary>
        public int TotalItens(int IdInventario)
        {
            int Ret = 0;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    Ret = new InventarioDAO(openCon).TotalItens(IdInventario);
                    con.Close();
                }
            }
            catch (Exception x)
            { throw x; }
            return Ret;
        }
        /// <summary>
        /// Works like TotalItens, returning the decimal total reported by
        /// InventarioDAO.TotalInventario.
        /// </summary>
        public decimal TotalInevntario(int IdInventario)
        {
            decimal Ret = 0;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    Ret = new InventarioDAO(openCon).TotalInventario(IdInventario);
                    con.Close();
                }
            }
            catch (Exception x)
            { throw x; }
            return Ret;
        }

        /// <summary>
        /// Writes one inventory item row: "alterar" updates it and any other action inserts it.
        /// Unlike SalvarRegistro there is no validation, permission check, audit entry or message.
        /// Ret becomes true as soon as the DAO call returns, so a failure can only arrive as an
        /// exception.
        /// </summary>
        public bool SalvarRegistroProduto(InventarioProduto model, string _acao, string NomeForm)
        {
            bool Ret=false;
            try
            {
                ConexaoSql con = new ConexaoSql();
                using (SqlConnection openCon = con.Open())
                {
                    InventarioDAO bDao = new InventarioDAO(openCon);
                    if (_acao == "alterar")
                    {
                        bDao.AtualizarInventarioProduto(model);
                        Ret = true;
                    }
                    else
                    {
                        bDao.InserirInventarioProduto(model);
                        Ret = true;
                    }
                    con.Close();
                }
            }
            catch(Exception x)
            { throw x ; }
            return Ret;
            
        }

        /// <summary>
        /// Removes one item, identified by the inventario_id and produto_id carried on the
        /// Inventario model. It needs the same delete permission as the whole inventory but writes
        /// no audit entry. The message names the inventory id and date, not the product.
        /// </summary>
        public bool ExcluirRegistroProduto(Inventario model, string NomeForm)
        {
            bool Ret = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }


                using (SqlConnection con = new ConexaoSql().Open())
                {
                    Ret = new InventarioDAO(con).ExcluirRegistroProduto(model.inventario_id, model.produto_id);
                    MessageBox.Show("Registro : " + model.inventario_id.ToString() + " com data : " + model.data_inventario.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);


                }

            }
            catch (System.Exception x)
            {
                throw x;

            }
            return Ret;
        }
    }
}
