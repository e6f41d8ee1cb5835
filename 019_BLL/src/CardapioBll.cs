/*
 * Business layer for Cardapio records and their two child lists, product rows and printer rows,
 * which are read straight from DataGridView cells passed in by the form. SalvarRegistro validates,
 * checks for a duplicate name and checks rights. It then writes the Cardapio through CardapioDAO
 * and the children through the private Insere and Atualiza helpers, keyed by model.cardapio_id.
 * The helpers do not reuse the save's connection: each child delete and each child insert opens
 * and disposes its own ConexaoSql connection. CardapioProduto and CardapioImpressora read the
 * child rows back as ArrayLists.
 */
using System;
using System.Windows.Forms;
using DB;
using POJOS;
using DAO;
using UTEIS;
using System.Data.SqlClient;
using System.Collections;

namespace BLL
{
    public class CardapioBll
    {
        /// <summary>
        /// Without delete rights it returns false before opening a connection. Otherwise it returns
        /// CardapioDAO's result. The audit row is credited to ConfigRetaguarda.IdUsuario and names
        /// only the id. This method issues no delete of its own for child product or printer rows.
        /// </summary>
        public bool ExcluirRegistro(Cardapio model, string NomeForm)
        {
            bool flag = false;
            try
            {
                if (!UteisForms.Permissoes("D", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                {
                    MessageBox.Show("Usuário sem acesso a exclusão!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return flag;
                }
                using (SqlConnection open = new ConexaoSql().Open())
                {
                    flag = new CardapioDAO(open).ExcluirRegistro(model);
                    AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Acompanhamento", "Excluir o registro : " + model.cardapio_id.ToString(), NomeForm, "2", UteisEmpresa.IdEmpresa);
                    MessageBox.Show("Registro : " + model.cardapio_id.ToString() + " excluído com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return flag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An empty Id, or one rejected by ValidaConvertStringTOInt, returns null with no DAO call.
        /// "5" is passed as new object[] { 5 }.
        /// </summary>
        public Cardapio LocalizarRegistro(string Id)
        {
            Cardapio cardapio = null;
            if (Id == "")
            {
                return cardapio;
            }
            try
            {
                if (UteisForms.ValidaConvertStringTOInt(Id))
                {
                    ConexaoSql conexaoSql = new ConexaoSql();
                    using (SqlConnection sqlConnection = conexaoSql.Open())
                    {
                        cardapio = new CardapioDAO(sqlConnection).LocalizarRegistro(new object[1] { int.Parse(Id) });
                        conexaoSql.Close();
                    }
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return cardapio;
        }

        /// <summary>
        /// Ean goes to CardapioDAO.LocalizarRegistroEan unchanged. No empty or format check is made
        /// here, so even an empty string reaches the DAO.
        /// </summary>
        public Cardapio LocalizarRegistroEan(string Ean)
        {
            Cardapio cardapio = null;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    cardapio = new CardapioDAO(sqlConnection).LocalizarRegistroEan(new object[1] { Ean });
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return cardapio;
        }

        /// <summary>
        /// The exact value "alterar" updates; any other _acao inserts. ValidaSalvar and the
        /// duplicate-name check return false before a connection is opened. The rights check ("A"
        /// or "I") runs after opening it. The Cardapio row is written first, then products, then
        /// printers, then the audit row and message, all under one try. An exception from any child
        /// helper is logged again here and rethrown, so the audit row and success box are skipped.
        /// </summary>
        public bool SalvarRegistro(Cardapio model, DataGridView gridCardapioProduto, DataGridView gridCardapioImpressora, string _acao, Form Form, string NomeForm)
        {
            if (!ValidaSalvar(model, Form))
            {
                return false;
            }
            if (UteisForms.ValidarDuplicidade("cardapio_id", model.cardapio_id.ToString(), "nome_cardapio", "cardapio", model.nome_cardapio))
            {
                MessageBox.Show("Cardápio : " + model.nome_cardapio + " já existe!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            bool flag = false;
            try
            {
                ConexaoSql conexaoSql = new ConexaoSql();
                using (SqlConnection sqlConnection = conexaoSql.Open())
                {
                    CardapioDAO cardapioDAO = new CardapioDAO(sqlConnection);
                    if (_acao == "alterar")
                    {
                        if (!UteisForms.Permissoes("A", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a atualizar dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        cardapioDAO.AtualizarRegistro(model);
                        // Products are always rewritten on update, even from an empty grid. The
                        // helper first deletes every stored product row for this cardapio_id, so
                        // an empty gridCardapioProduto leaves the Cardapio with none.
                        AtualizaCardapioProduto(model.cardapio_id, gridCardapioProduto);
                        // Printers are handled only when the grid has rows. With an empty grid,
                        // the delete inside AtualizaCardapioImpressora never runs, and stored
                        // printer rows for this id stay as they were.
                        if (gridCardapioImpressora.RowCount > 0)
                        {
                            AtualizaCardapioImpressora(model.cardapio_id, gridCardapioImpressora);
                        }

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cardápio", "Alterou o registro : " + model.cardapio_id.ToString(), NomeForm, "1", UteisEmpresa.IdEmpresa);

                        MessageBox.Show("Registro : " + model.cardapio_id.ToString() + " alterado com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                    }
                    else
                    {
                        if (!UteisForms.Permissoes("I", NomeForm, ConfigRetaguarda.IdLogin, "R"))
                        {
                            MessageBox.Show("Usuário sem acesso a incluir dados!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return false;
                        }
                        cardapioDAO.InserirRegistro(model);

                        // Child rows take model.cardapio_id as it stands after InserirRegistro
                        // returns; that value is what links them to the new Cardapio.
                        InsereCardapioProduto(model.cardapio_id, gridCardapioProduto);

                        if (gridCardapioImpressora.RowCount > 0)
                        {
                            InsereCardapioImpressora(model.cardapio_id, gridCardapioImpressora);
                        }

                        AuditoriaDAO.InsereRegistro(ConfigRetaguarda.IdUsuario, UteisForms.DataServidor(), "Cardápio", "Inseriu o registro : " + model.cardapio_id.ToString(), NomeForm, "0", UteisEmpresa.IdEmpresa);
                        MessageBox.Show("Registro : " + model.cardapio_id.ToString() + " inserido com sucesso!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        flag = true;
                    }
                    conexaoSql.Close();
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            return flag;
        }

        /// <summary>
        /// Inserts one CardapioImpressora per grid row, reading only the impressora_id cell;
        /// Convert.ToInt32 turns a null cell into 0. Each row opens its own connection. The first
        /// failing row is logged and rethrown, which ends the loop there.
        /// </summary>
        private void InsereCardapioImpressora(int cardapio_id, DataGridView gridCardapioImpressora)
        {
            foreach (DataGridViewRow item in gridCardapioImpressora.Rows)
            {
                object value = item.Cells["impressora_id"].Value;
                CardapioImpressora cardapioImpressora = new CardapioImpressora
                {
                    cardapio_id = cardapio_id,
                    impressora_id = Convert.ToInt32(value)
                };
                try
                {
                    using (SqlConnection sqlConnection = new ConexaoSql().Open())
                    {
                        new CardapioImpressoraDAO(sqlConnection).InserirRegistro(cardapioImpressora);
                    }
                }
                catch (Exception ex)
                {
                    MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Replaces the printer rows. ExcluirCardapioImpressora clears the stored rows for
        /// cardapio_id on one connection, then each grid row is inserted on a fresh connection. The
        /// delete runs first so the stored set matches the grid instead of adding to it. A failure
        /// during the delete is rethrown before any insert.
        /// </summary>
        private void AtualizaCardapioImpressora(int cardapio_id, DataGridView griCardapioImpressora)
        {
            try
            {
                using (SqlConnection sqlConnection = new ConexaoSql().Open())
                {
                    new CardapioImpressoraDAO(sqlConnection).ExcluirCardapioImpressora(cardapio_id);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            foreach (DataGridViewRow item in griCardapioImpressora.Rows)
            {
                object value = item.Cells["impressora_id"].Value;
                CardapioImpressora cardapioImpressora = new CardapioImpressora
                {
                    cardapio_id = cardapio_id,
                    impressora_id = Convert.ToInt32(value)
                };
                try
                {
                    using (SqlConnection sqlConnection2 = new ConexaoSql().Open())
                    {
                        new CardapioImpressoraDAO(sqlConnection2).InserirRegistro(cardapioImpressora);
                    }
                }
                catch (Exception ex2)
                {
                    MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex2.Message);
                    throw ex2;
                }
            }
        }

        /// <summary>
        /// Replaces the product rows the same way. ExcluirCardapioProduto clears the stored rows
        /// for cardapio_id, then every grid row is inserted through its own connection. The loop
        /// stops at the first row that throws.
        /// </summary>
        private void AtualizaCardapioProduto(int cardapio_id, DataGridView griCardapioProduto)
        {
            try
            {
                using (SqlConnection sqlConnection = new ConexaoSql().Open())
                {
                    new CardapioProdutoDAO(sqlConnection).ExcluirCardapioProduto(cardapio_id);
                }
            }
            catch (Exception ex)
            {
                MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex.Message);
                throw ex;
            }
            foreach (DataGridViewRow item in griCardapioProduto.Rows)
            {
                // Cells are read by column name, and a name missing from the grid throws.
                // produto_id goes through Convert.ToInt32, and preco_venda and quantidade through
                // Convert.ToDecimal, each giving 0 for a null cell. pizza and preco_venda_produto
                // are stored as strings via ToString, which throws on a null cell. A row with
                // produto_id 15 and quantidade 2 becomes a CardapioProduto with 15 and 2 for this
                // cardapio_id.
                object value = item.Cells["produto_id"].Value;
                object value2 = item.Cells["preco_venda"].Value;
                object value3 = item.Cells["quantidade"].Value;
                object value4 = item.Cells["pizza"].Value;
                object value5 = item.Cells["preco_venda_produto"].Value;
                CardapioProduto cardapioProduto = new CardapioProduto
                {
                    cardapio_id = cardapio_id,
                    produto_id = Convert.ToInt32(value),
                    preco_venda = Convert.ToDecimal(value2),
                    pizza = value4.ToString(),
                    preco_venda_produto = value5.ToString(),
                    quantidade = Convert.ToDecimal(value3)
                };
                try
                {
                    using (SqlConnection sqlConnection2 = new ConexaoSql().Open())
                    {
                        new CardapioProdutoDAO(sqlConnection2).InserirRegistro(cardapioProduto);
                    }
                }
                catch (Exception ex2)
                {
                    MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex2.Message);
                    throw ex2;
                }
            }
        }

        /// <summary>
        /// Insert-only counterpart of AtualizaCardapioProduto, used for a new Cardapio. There is no
        /// prior delete; it uses the same cell conversions and a connection per row, and an empty
        /// grid inserts nothing.
        /// </summary>
        private void InsereCardapioProduto(int cardapio_id, DataGridView griCardapioProduto)
        {
            foreach (DataGridViewRow item in griCardapioProduto.Rows)
            {
                object value = item.Cells["produto_id"].Value;
                object value2 = item.Cells["preco_venda"].Value;
                object value3 = item.Cells["quantidade"].Value;
                object value4 = item.Cells["pizza"].Value;
                object value5 = item.Cells["preco_venda_produto"].Value;
                CardapioProduto cardapioProduto = new CardapioProduto
                {
                    cardapio_id = cardapio_id,
                    produto_id = Convert.ToInt32(value),
                    preco_venda = Convert.ToDecimal(value2),
                    pizza = value4.ToString(),
                    preco_venda_produto = value5.ToString(),
                    quantidade = Convert.ToDecimal(value3)
                };
                try
                {
                    using (SqlConnection sqlConnection = new ConexaoSql().Open())
                    {
                        new CardapioProdutoDAO(sqlConnection).InserirRegistro(cardapioProduto);
                    }
                }
                catch (Exception ex)
                {
                    MsgErroException.GeraMsgException("Metodo : CardapioBll.SalvarRegistro\n Erro :" + ex.Message);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// False for a null form; otherwise UteisForms.campoObrigatorio decides. The model is not
        /// read.
        /// </summary>
        public bool ValidaSalvar(Cardapio model, Form NomeForm)
        {
            if (NomeForm == null)
            {
                return false;
            }
            if (!UteisForms.campoObrigatorio(NomeForm))
            {
                return false;
            }
            return true;
        }

        public ArrayList CardapioProduto(int IdCardapio)
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                using (SqlConnection sqlConnection = new ConexaoSql().Open())
                {
                    foreach (CardapioProduto item in new CardapioProdutoDAO(sqlConnection).TodosRegistros(" WHERE C.cardapio_id  = " + IdCardapio.ToString()))
                    {
                        arrayList.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return arrayList;
        }

        public ArrayList CardapioImpressora(int IdCardapio)
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                using (SqlConnection sqlConnection = new ConexaoSql().Open())
                {
                    foreach (CardapioImpressora item in new CardapioImpressoraDAO(sqlConnection).TodosRegistros(" WHERE C.cardapio_id  = " + IdCardapio.ToString()))
                    {
                        arrayList.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return arrayList;
        }
    }
}
