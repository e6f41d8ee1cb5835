/*
 * Runs database maintenance routines. They rebuild the PDV permission template rows, reset grid
 * column formats and the FrmProduto grid layout, and walk products, stock movements, product
 * locations and people, passing each record's key to a per-record helper. Each looping routine
 * first resets the shared tErros field and opens a connection through DB.ConexaoSql. It then loads
 * records with a DAO and, for every record, overwrites the shared MensagemProcesando text before
 * calling the helper. An exception in those loops is caught once and written to the error log with
 * UteisForms.ArquivoLogErros, which ends the remaining iterations. Where rows are deleted and then
 * reinserted, the delete has to run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        /// <summary>
        /// Replaces every permission_modelo row of module PDV with a fixed set. It queues a DELETE
        /// and one batch of INSERTs, then runs them in that order. Running it again gives the same
        /// end state as long as the DELETE succeeds.
        /// </summary>
        private void RefazerPermissoesPDV()
        {
            // Statements are kept in insertion order so the DELETE always runs before the INSERT
            // batch.
            ArrayList lstSql = new ArrayList();

            string strSQL = "";

            // Clears only the PDV module, so template rows of other modules are left as they are.
            strSQL = " DELETE FROM permissao_modelo WHERE modulo = 'PDV'";
            lstSql.Add(strSQL);

            // One string holding many INSERT statements, sent as a single command. Every row uses
            // module N'PDV' and an empty nome, and only nome_form varies. The pipe characters are
            // plain text inside the form names.
            strSQL = @" INSERT[dbo].[permissao_modelo]([nome_form], [modulo], [nome]) VALUES(N'Abertura de Turno', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Abertura do Caixa', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Abrir Gaveta', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Caixa', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Cancelamento de Item', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Cancelamento de Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Cancelar Venda em Aberto', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Configuracões', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Contigência', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Desconto Excedido', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Desconto/Acréscimo', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Devolução - PréVenda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Fechamento de Turno', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Fechamento do Caixa', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Configuracões', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Inutilização', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Mapa Resumo', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Operações', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Permitir Venda com Títulos em Atraso', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Recebimento', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Reimprimir|Email Danfe', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Sangria|Suprimento', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Vale Funcionário', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Venda Cliente sem Limite', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Venda sem Estoque', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Clientes', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Nota Fiscal - NFe', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Editar', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Gerar NFe', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Excluir', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Excluir Item', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Excluir Pagamentos', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Cancelar Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Gerar Nota', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Selecionar Local Estoque', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Pré-Venda - Vender abaixo do Minimo', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Orçamento', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Orçamento - Editar', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Orçamento - Excluir', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Orçamento - Excluir Item', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Orçamento - Gerar Pré Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Ordem de Serviço', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Ordem de Serviço - Editar', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Ordem de Serviço - Excluir', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Ordem de Serviço - Excluir Item', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Ordem de Serviço - Gerar Pré Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Devoluções', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Entregas', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'GerenciadorNFCe', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'GerenciadorNFe', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Relatorio de Cancelamentos', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Relatorio Notas Fiscais Emitidas', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Relatório Pré-Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Resumo de vendas - PDV', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Relatório Comissões', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Relatório Romaneio', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Relatorio Movimentação - Produtos', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Refazer Tipo de Venda', N'PDV', N'')  INSERT[dbo].[permissao_modelo] ([nome_form], [modulo], [nome]) VALUES(N'Romaneio', N'PDV', N'') ";
            lstSql.Add(strSQL);

            // Each statement runs on its own. An exception from one is discarded, and the loop
            // still goes on to the next. For example, if the DELETE throws, the INSERT batch is
            // still executed.
            foreach (string str in lstSql)
            {
                try
                {
                    UteisDB.ExecutaComandoSQl(str);
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Visits every product in produto_id order and calls VerificaProdutoCusto with each id.
        /// The counter is shown in MensagemProcesando as the number of products already visited.
        /// </summary>
        private void CorrigirProdutoCusto()
        {
            try
            {
                // Counts processed products for the progress text. The first message shows 0,
                // because the counter is incremented only after the helper returns.
                int ContPessoa = 0;
                // tErros is a field shared with the rest of the class and is zeroed before each
                // run.
                tErros = 0;

                // The connection is used only to read the product list and is disposed when the
                // block ends, including when an exception leaves it.
                using (SqlConnection conexaoSql = new DB.ConexaoSql().Open())
                {
                    DAO.ProdutoDAO businessProduto = new DAO.ProdutoDAO(conexaoSql);
                    // Only produto_id and ean_principal are selected, and the loop uses just
                    // produto_id. NOLOCK reads without taking shared locks, so rows that are being
                    // changed at the same time may be read in an uncommitted state.
                    string strSQL = " SELECT produto_id , ean_principal   FROM produto (NOLOCK) ORDER BY produto_id ";
                    // The List<T> constructor copies the DAO result into a list before the loop
                    // begins.
                    List<POJOS.Produto> lstProdutos = new List<POJOS.Produto>(businessProduto.ProdutosCadastrados(strSQL));

                    foreach (POJOS.Produto i in lstProdutos)
                    {
                        // This text is overwritten on every iteration, so anything that reads it
                        // sees only the latest count. For example, while handling the third
                        // product it reads "Verificando Produto... 2".
                        MensagemProcesando = "Verificando Produto... " + ContPessoa.ToString();
                        // If the helper throws an exception, the catch below ends the whole loop
                        // and the remaining products are not visited.
                        VerificaProdutoCusto(i.produto_id);


                        ContPessoa++;
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        /// <summary>
        /// Loads the stock movement list that MovimentaEstoqueDAO returns for the current company
        /// and passes each record's product id and PrecoCusto to
        /// AtualizaPrecoCustoMovimentaEstoque.
        /// </summary>
        private void ReprocessarMovimentoEstoquePrecoCusto()
        {
            try
            {
                int ContPessoa = 0;
                tErros = 0;

                using (SqlConnection conexaoSql = new DB.ConexaoSql().Open())
                {
                    DAO.MovimentaEstoqueDAO businessMovimentaEstoque = new DAO.MovimentaEstoqueDAO(conexaoSql);
                    // The company filter comes from UteisEmpresa.IdEmpresa, so only the movements
                    // of the active company are processed.
                    var lstMovimento = businessMovimentaEstoque.TodosRegistrosPrecoCustoZerado(UteisEmpresa.IdEmpresa);

                    foreach (POJOS.MovimentaEstoque i in lstMovimento)
                    {
                        // The progress text shows the product id of the current record, not a
                        // running count.
                        MensagemProcesando = "Verificando Produto... " + i.IdProduto.ToString();
                        // The cost price passed along is the value stored on the movement record
                        // itself.
                        AtualizaPrecoCustoMovimentaEstoque(i.IdProduto, i.PrecoCusto);
                        ContPessoa++;
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        /// <summary>
        /// Walks every ProdutoLocalizacao record and calls AtualizaLocalizacaoProduto with the
        /// record's id and name.
        /// </summary>
        private void ReprocessaProdutoLocalizacao()
        {
            try
            {
                int ContPessoa = 0;
                tErros = 0;

                using (SqlConnection conexaoSql = new DB.ConexaoSql().Open())
                {
                    DAO.ProdutoLocalizacaoDAO businessProdutoLocalizacao = new DAO.ProdutoLocalizacaoDAO(conexaoSql);
                    var lstMovimento = businessProdutoLocalizacao.TodosRegistros("");

                    foreach (POJOS.ProdutoLocalizacao i in lstMovimento)
                    {
                        // If nome_localizacao is null, ToString throws here. The outer catch then
                        // logs it, and no later locations are processed.
                        MensagemProcesando = "Verificando Produto... " + i.nome_localizacao.ToString();
                        AtualizaLocalizacaoProduto(i.produto_localizacao_id, i.nome_localizacao);
                        ContPessoa++;
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

        /// <summary>
        /// Sets numeric formats on formata_grade rows that are matched by column expression, then
        /// rebuilds the whole FrmProduto grid definition. There is no try block, so anything
        /// ExecutaComandoSQl lets escape stops the remaining statements and reaches the caller.
        /// </summary>
        private void ReprocessarFormataGrade()
        {
            // LTRIM makes the match ignore leading spaces stored in nome_campo. A row holding '
            // CP.valor' is updated the same as one holding 'CP.valor'.
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2' , AlinharColuna = 'x' where LTRIM(nome_campo) = 'CP.valor_documento' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2' , AlinharColuna = 'x' where LTRIM(nome_campo) = 'CP.valor' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2' , AlinharColuna = 'x' where LTRIM(nome_campo) = 'CP.valor_pago' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2' , AlinharColuna = 'x' where LTRIM(nome_campo) = 'CP.valor_juros' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2' , AlinharColuna = 'x' where LTRIM(nome_campo) = 'CP.valor_desconto' ");
            // Unlike its neighbours, this compares nome_campo without LTRIM, so a row stored with
            // leading spaces is not matched by this statement.
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where nome_campo = 'CM.valor_credito' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'CM.valor_debito' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'valor_pago' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'pc.preco_venda' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'pc.custo_fornecedor2' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'pc.custo_liquido' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'pc.custo_final' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_nf' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_produtos' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_frete' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_ipi' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_despesas' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_seguro' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_desconto' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_icms' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_icms_st' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_iss' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_pis' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_cofins' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.base_icms' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.base_icms_st' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.VALOR_FCP' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.valor_icms_desonerado' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.VALOR_FCP_ST' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_nf' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_produtos' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_frete' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_ipi' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_despesas' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_seguro' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_desconto' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_icms' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_icms_st' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_iss' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_pis' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.valor_cofins' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.base_icms' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N2', AlinharColuna = 'x' where LTRIM(nome_campo) = 'NS.base_icms_st' ");
            // The nome_campo text includes the whole expression with its alias, so only rows
            // storing exactly that expression (after LTRIM) are matched.
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N4', AlinharColuna = 'x' where LTRIM(nome_campo) = 'E.quantidade - E.quantidade_reservada AS quantidade' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N4', AlinharColuna = 'x' where LTRIM(nome_campo) = 'p.estoque_minimo' ");
            UteisDB.ExecutaComandoSQl("UPDATE formata_grade SET FormatoColuna = 'N4', AlinharColuna = 'x' where LTRIM(nome_campo) = 'p.estoque_ideal' ");
            // Runs after the format updates, so FrmProduto rows touched above are discarded. The
            // values in the INSERT that follows decide that form's layout. For example,
            // 'p.estoque_minimo' ends with an empty FormatoColuna there, not N4.
            UteisDB.ExecutaComandoSQl("DELETE FROM formata_grade WHERE NOME_FORM = 'FrmProduto' ");
            // Reinserts the FrmProduto columns in one batch with ordem numbered 1 to 21. The
            // nome_campo values include table aliases, and one of them is the computed
            // 'E.quantidade - E.quantidade_reservada AS quantidade'.
            UteisDB.ExecutaComandoSQl(@" INSERT[dbo].[formata_grade]([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Código', N'60', N'', N'', N'x', N'x', N'p.produto_id', 1)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'EAN', N'110', N'', N'', N'x', N'', N'p.ean_principal', 2)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Produto', N'300', N'', N'', N'x', N'', N'p.nome_produto', 3)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'NCM', N'70', N'', N'', N'x', N'', N'p.ncm', 4)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'CEST', N'60', N'', N'', N'x', N'', N'p.cest', 5)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Referência', N'70', N'', N'', N'x', N'', N'p.referencia', 6)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Un', N'30', N'', N'', N'x', N'', N'UN.sigla_saida', 7)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Pr. Venda', N'70', N'N2', N'', N'x', N'x', N'pc.preco_venda', 8)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Est. Atual', N'70', N'', N'', N'x', N'x', N'E.quantidade - E.quantidade_reservada AS quantidade', 9)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Est. Mínimo', N'70', N'', N'', N'x', N'x', N'p.estoque_minimo', 10)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Est. Ideal', N'70', N'', N'', N'x', N'', N'p.estoque_ideal', 11)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Al. ECF', N'50', N'', N'', N'x', N'', N'AL.cod_aliquota_ecf', 12)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Tp. PISCOFINS', N'200', N'', N'', N'x', N'', N'TP.nome_tipo', 13)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Localização', N'200', N'', N'', N'x', N'', N'PL.nome_localizacao', 14)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Grupo', N'200', N'', N'', N'x', N'', N'GR.nome_grupo', 15)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Seção', N'200', N'', N'', N'x', N'', N'S.nome_secao', 16)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Últ. Compra', N'80', N'd', N'', N'x', N'', N'pc.data_compra', 17)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Pr. Custo', N'80', N'N2', N'', N'x', N'x', N'pc.custo_fornecedor2', 18)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Pr. Custo Líquido', N'80', N'N2', N'', N'x', N'x', N'pc.custo_liquido', 19)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Pr. Custo Final', N'80', N'N2', N'', N'x', N'x', N'pc.custo_final', 20)  INSERT[dbo].[formata_grade] ([nome_form], [NomeColuna], [TamanhoColuna], [FormatoColuna], [InvisivelColuna], [TravarColuna], [AlinharColuna], [nome_campo], [ordem]) VALUES(N'FrmProduto', N'Kit', N'50', N'', N'', N'x', N'', N'p.produto_kit', 21) ");
        }

        /// <summary>
        /// For each registered person, calls five Verifica helpers with the pessoa_id, in a fixed
        /// order. After the loop, it fills empty codibge values in pessoa_endereco with the
        /// company's code.
        /// </summary>
        private void CorrigirPessoasTabelasIncompletas()
        {

            try
            {
                int ContPessoa = 0;
                tErros = 0;

                using (SqlConnection conexaoSql = new DB.ConexaoSql().Open())
                {
                    DAO.PessoaDAO businessPessoa = new DAO.PessoaDAO(conexaoSql);
                    // The person list is read over this connection. VerificaPessoaInformacao opens
                    // a separate connection for every person.
                    var lstPessoas = businessPessoa.PessoasCadastradas();

                    foreach (POJOS.Pessoa i in lstPessoas)
                    {
                        // The counter starts at 0 and is shown before the helpers run, so the
                        // message gives the number of people already finished.
                        MensagemProcesando = "Verificando Pessoa... " + ContPessoa.ToString();
                        VerificaPessoaEndereco(i.pessoa_id);
                        VerificaPessoaContato(i.pessoa_id);
                        VerificaPessoaDocumento(i.pessoa_id);
                        VerificaPessoaInformacao(i.pessoa_id);
                        // An exception that escapes any of these helpers ends the loop for all
                        // remaining people. VerificaPessoaInformacao handles its own exceptions,
                        // so a failure inside it does not do that.
                        VerificaPessoaVenda(i.pessoa_id);
                        ContPessoa++;
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }

            // This runs outside the try, so it executes even when the loop above failed. A null
            // CodIbge becomes an empty string, and each single quote is doubled, so a'b is sent as
            // a''b. The WHERE clause matches only empty strings, so rows whose codibge is NULL are
            // not changed.
            UteisDB.ExecutaComandoSQl("UPDATE  pessoa_endereco SET codibge = '" + (UteisEmpresa.CodIbge ?? "").Replace("'", "''") + "'  where codibge = ''" );
        }

        /// <summary>
        /// Makes sure a PessoaInformacao row exists for the given person, using its own connection.
        /// Exceptions are logged here and not rethrown, so the caller's loop continues with the
        /// next helper and the next person.
        /// </summary>
        private void VerificaPessoaInformacao(int IdPessoa)
        {
            try
            {
                using (SqlConnection conexaoSql = new DB.ConexaoSql().Open())
                {

                    DAO.PessoaDAO businessPessoa = new DAO.PessoaDAO(conexaoSql);
                    POJOS.PessoaInformacao ObjPessoaInfo = new POJOS.PessoaInformacao();


                    // A null result from LocalizarPessoaInformacao is taken to mean that the
                    // person has no information row yet.
                    ObjPessoaInfo = businessPessoa.LocalizarPessoaInformacao(IdPessoa);
                    if (ObjPessoaInfo == null)
                    {
                        // Runs only when the lookup found nothing, so repeated runs do not call
                        // the insert again for people who already have a row.
                        InserePessoaInformacao(IdPessoa);
                    }

                }
            }
            catch (Exception ex)
            {
                UteisForms.ArquivoLogErros("RotinasInternas", "RepreocessaDataEmissao_XmlRetorno", ex.Message);
            }
        }

    }
}
