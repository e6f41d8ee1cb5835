/*
 * Brings a database's lookup, layout, permission and configuration rows up to date by building a
 * list of SQL batches and running them one at a time. ExecutarInsert_Update_Registros first checks
 * the module name against a version threshold. For the NFCe, Retaguarda and PDV modules below
 * their thresholds, it queues a long block of grid layouts (formata_grade), menu and permission
 * rows, config parameters and fixed lookup tables. A shorter group of batches after that block is
 * queued on every call. All queued batches then run in the order they were added, each inside its
 * own try block, so a failing batch is logged and the rest still run; a final product count
 * decides whether to call UteisReprocessa.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace UTEIS
{
    public partial class UteisDBAntigo
    {

        /// <summary>
        /// Takes the module name and its numeric version and returns nothing. Its only outputs are
        /// the database changes made through UteisDB.ExecutaComandoSQl, the error lines written
        /// through UteisForms.ArquivoLog, and the optional reprocessing call at the end. Module
        /// names are compared with ordinary case-sensitive string equality, so "nfce" or any other
        /// spelling skips the versioned block. The batches that follow that block still run.
        /// </summary>
        public static void ExecutarInsert_Update_Registros(string Modulo, int Versao)
        {
            // Ordered queue of SQL batches. Each element is one string handed to
            // UteisDB.ExecutaComandoSQl, and many strings hold several statements joined only by
            // spaces. The position in this list is the execution order, which matters wherever a
            // DELETE must clear rows before the INSERT that rebuilds them. The foreach below reads
            // each element back as string, so only strings may be added.
            ArrayList AR = new ArrayList();
            // Reused scratch variable: it is overwritten before every AR.Add, and only the list
            // keeps the text. Adding the same variable again after changing it stores the new
            // text, because strings are replaced, not edited in place.
            string CmdSql = "";
            // Log target for failed batches, built from the folder of the running executable plus
            // a fixed file name. The path is only passed to UteisForms.ArquivoLog inside the catch
            // below. When every batch succeeds, nothing is written to it.
            string Tlog = Application.StartupPath + "\\LogErrosCriarCampos.txt";

            // Version gate for the big block. The block runs only when the module/version pair is
            // below its own threshold. For example, Modulo "NFCe" with Versao 211099 enters, but
            // 211100 or higher skips it. "Retaguarda" enters below 102140 and "PDV" below 10040.
            // Any other module name never enters. Skipping the block leaves AR holding only the
            // unconditional batches queued after it.
            if ((Modulo == "NFCe" && Versao < 211100) || (Modulo == "Retaguarda" && Versao < 102140) ||
                (Modulo == "PDV" && Versao < 10040))
            {
                // Removes every existing grid row for this form before the rows below are
                // inserted. Because it is queued as its own batch ahead of the INSERT batch,
                // running the block again replaces the layout instead of adding a second copy of
                // each column.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmProdutoPromocaoCombo' ";
                AR.Add(CmdSql);

                // Eight positional INSERTs in one batch, one per grid column, with the last value
                // running from 1 to 8 as the display order. Positional VALUES are matched to
                // formata_grade's declared column order, so adding or reordering a column in that
                // table shifts where every value lands. The named-column inserts further down
                // avoid that dependency.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Id. Promoção', '100', '', '', 'x', '','PR.produto_promocao_combo_id ' , 1)   " +
                         " INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Nome', '100', '', '', 'x', '', ' PR.nome_produto_promocao_combo', 2)	  " +
                         " INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Valor Compra', '100', '', '', 'x', '', 'PR.valor_compra', 3)   " +
                         " INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Id. Produto', '100', '', '', 'x', '', 'PR.produto_id', 4)   " +
                         " INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Nome Produto', '100', '', '', 'x', '', 'p.nome_produto', 5)	  " +
                         " INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Desconto %', '100', '', '', 'x', '', 'PR.percentual_desconto', 6)   " +
                         "   INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Quantidade ', '100', '', '', 'x', '', 'PR.quantidade_item', 7)  " +
                         "  INSERT INTO formata_grade VALUES ('FrmProdutoPromocaoCombo', 'Inativo', '100', '', '', 'x', '', 'PR.inativo', 8)  ";

                // Each AR.Add appends at the end, so execution follows the order of these calls
                // exactly.
                AR.Add(CmdSql);

                // Registers a screen in three places in one batch. It creates the menu entry with
                // its parent code '01.01' and its own code '01.01.15', a menu_permissao row with
                // all six flags 'S', and a permissao_modelo row that ties the caption to the form
                // name under module 'R'. If one statement fails, the catch logs the batch as a
                // whole and does not say which statement failed.
                CmdSql = "insert into menu values('Promoção - Combo', '01.01', '01.01.15', '1', 'FrmProdutoPromocaoCombo', '', 'ESTOQUE', 0)" +
                        " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoPromocaoCombo', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Promoção - Combo', 'R', 'FrmProdutoPromocaoCombo')";
                AR.Add(CmdSql);

                // Only the permission pair is added here, with no menu row. The same
                // menu_permissao / permissao_modelo pattern repeats for most screens below: nine
                // menu_permissao values ending in the form name, '' and 'R', and three
                // permissao_modelo values ending in 'R' and the form name.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasTerminal', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Vendas - Terminal', 'R', 'FrmVendasTerminal')";
                AR.Add(CmdSql);

                // Menu entry with parent code '02' and own code '02.15'. Its permission rows are
                // queued as two separate batches just below, so a failure in one does not stop the
                // other from running.
                CmdSql = "insert into menu values ('Monitor de Vendas' , '02', '02.15', '1', 'FrmMonitorVendas', '', 'ESTOQUE', 0) ";
                AR.Add(CmdSql);

                // Separate batch from the menu insert above, so it runs and is logged on its own.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMonitorVendas', '', 'R') ";
                AR.Add(CmdSql);

                // Caption, module and form name, in the same three-value order used by the named
                // insert further down (nome_form, modulo, nome).
                CmdSql = "insert into permissao_modelo VALUES ('Monitor de Vendas', 'R', 'FrmMonitorVendas')";
                AR.Add(CmdSql);

                // Adds an NFCe-module permission named 'Abrir Gaveta' and grants it to login 1
                // through permissoes, with permitir 'S' and the five action flags 'N'. The
                // permissao_modelo row is deleted again later in this block when every NFCe row is
                // cleared, and the full NFCe list queued after that delete re-inserts it. The
                // permissoes row is untouched by that delete.
                CmdSql = " insert into permissao_modelo values ('Abrir Gaveta' , 'NFCe', '') " +
                         " insert into permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir)  " +
                         " values(1, 'Abrir Gaveta', 'N', 'N', 'N', 'N', 'N', 'S')";
                AR.Add(CmdSql);

                // Writes two group permission rows with fixed ids 121 and 122, for groups 2 and 3.
                // SQL Server only accepts explicit values in an identity column while
                // IDENTITY_INSERT is ON for that table, and only one table per session may have it
                // ON at once. That is why the batch switches it on, inserts, and switches it off
                // again. The N'' prefix marks Unicode string literals.
                CmdSql = "SET IDENTITY_INSERT[dbo].[grupo_usuario_permissao] ON INSERT[dbo].[grupo_usuario_permissao]([grupo_usuario_permissao_id], [grupo_usuario_id], [insere], [atualiza], [deleta], [consulta], [relatorio], [auditoria], [nome_form], [nome], [permitir]) VALUES(121, 2, N'N', N'N', N'N', N'N', N'N', N'N', N'Abrir Gaveta', N'', N'N') INSERT[dbo].[grupo_usuario_permissao]([grupo_usuario_permissao_id], [grupo_usuario_id], [insere], [atualiza], [deleta], [consulta], [relatorio], [auditoria], [nome_form], [nome], [permitir]) VALUES(122, 3, N'N', N'N', N'N', N'N', N'N', N'N', N'Abrir Gaveta', N'', N'N') SET IDENTITY_INSERT[dbo].[grupo_usuario_permissao] OFF";
                AR.Add(CmdSql);

                // Seeds department 1, 'GERAL', with an explicit id under IDENTITY_INSERT, so other
                // rows can refer to id 1 whatever the identity seed would have produced.
                CmdSql = "SET IDENTITY_INSERT[dbo].[departamento] ON INSERT[dbo].[departamento]([departamento_id], [nome_departamento],  [usuario_cadastro_id],  [usuario_alteracao_id]) VALUES(1, N'GERAL',  3,  0)  SET IDENTITY_INSERT[dbo].[departamento] OFF ";
                AR.Add(CmdSql);

                // First status_sefaz row, id 3. The remaining status ids (0, 1, 2, 100, 101, 102)
                // are inserted further down in this block.
                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(3, 'Inutilizada')";
                AR.Add(CmdSql);

                // Start of the config parameters. Each uses three positional values: the parameter
                // name (the column later deleted by as parametro), its value as text, and a
                // trailing 1. Values are quoted, so numbers such as '30000' below are stored as
                // given in text form.
                CmdSql = "INSERT INTO config VALUES ('conta_receber_vencidas_vencer','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('conta_pagar_vencidas_vencer','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('cheque_recebidos_vencidas_vencer','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('cheque_emitidos_vencidas_vencer','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('produto_estoque_minimo','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('aniversariantes_dia','N',1) ";
                AR.Add(CmdSql);

                // Permission pair for another screen. Like the others, it is grouped into one
                // batch so both rows go in with a single call.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFechamentoTurnoOperacao', '', 'R')" +
                     " insert into permissao_modelo VALUES ('Fechamento de Turno - Operação', 'R', 'FrmFechamentoTurnoOperacao')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSpedPisCofins', '', 'R') " +
                        "  insert into permissao_modelo VALUES ('Gerar SPED PIS/COFINS', 'R', 'FrmSpedPisCofins') ";
                AR.Add(CmdSql);

                // The value is a quoted literal, so the leading zeros of '003' are kept. Compare
                // the unquoted numbers in the tabela_gs1 batch further down, where a literal like
                // 019 is read as the integer 19.
                CmdSql = "INSERT INTO config VALUES ('cod_ver_sped_pis_cofins','003',1) ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMapaResumo', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Vendas - Mapa Resumo', 'R', 'FrmMapaResumo')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTransacaoTef', '', 'R')" +
                       " insert into permissao_modelo VALUES ('Transações TEF', 'R', 'FrmTransacaoTef')";
                AR.Add(CmdSql);

                // CST row with code '000'. The code is quoted text, so all three zeros are stored.
                CmdSql = "insert into CST(cod_cst, nome_cst) VALUES('000', 'TRIBUTADO INTEGRALMENTE')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasPisCofins', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Vendas - PIS/COFINS', 'R', 'FrmVendasPisCofins')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComprasPisCofins', '', 'R')" +
                       " insert into permissao_modelo VALUES ('Compras - PIS/COFINS', 'R', 'FrmComprasPisCofins')";
                AR.Add(CmdSql);

                // Queued before the product-load settings below. Config rows are independent of
                // each other, so their order only affects the order of log lines when some of them
                // fail.
                CmdSql = "INSERT INTO config VALUES ('tipo_envio_nfce','S',1) ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoCarga', '', 'R') " +
                      " insert into permissao_modelo VALUES ('Carga de Produtos', 'R', 'FrmProdutoCarga')";
                AR.Add(CmdSql);

                // Three related settings for product loads, each in its own batch: an on/off flag
                // 'N', an empty path, and an interval '30000'. If one insert fails, the other two
                // still run.
                CmdSql = "INSERT INTO config VALUES ('carga_produto_automatica','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_carga_produtos','',1) ";
                AR.Add(CmdSql);

                // Stored as the text '30000'. Whatever reads it has to convert it to a number
                // itself.
                CmdSql = "INSERT INTO config VALUES ('tempo_carga_produtos','30000',1) ";
                AR.Add(CmdSql);

                // Permission pair for the note manifestation screen. It follows the same
                // nine-value menu_permissao layout used across this block.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmManifestacaoNota', '', 'R') " +
                      " insert into permissao_modelo VALUES ('Manifestação de Notas', 'R', 'FrmManifestacaoNota')";
                AR.Add(CmdSql);

                // Fills tipo_credito_pis_cofins with 28 fixed rows in one batch. Ids 1–28 are
                // explicit, which is why IDENTITY_INSERT brackets the inserts. The codes run in
                // three groups of nine: 101–109 then 199 for ids 1–10, 201–209 then 299 for ids
                // 11–19, and 301–308 then 399 for ids 20–28. For example, id 10 carries '199' and
                // id 20 carries '301'.
                CmdSql = "SET IDENTITY_INSERT[dbo].[tipo_credito_pis_cofins] ON " +
                " INSERT INTO tipo_credito_pis_cofins (tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins) " +
                "         VALUES(1, '101', 'Crédito vinculado à receita tributada no mercado interno – Alíquota Básica') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES( 2, '102', 'Crédito vinculado à receita tributada no mercado interno – Alíquotas Diferenciadas') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES( 3, '103', 'Crédito vinculado à receita tributada no mercado interno – Alíquota por Unidade de Produto') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES( 4, '104', 'Crédito vinculado à receita tributada no mercado interno – Estoque de Abertura') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES( 5, '105', 'Crédito vinculado à receita tributada no mercado interno – Aquisição Embalagens para revenda') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(6, '106', 'Crédito vinculado à receita tributada no mercado interno – Presumido da Agroindústria') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(7, '107', 'Crédito vinculado à receita tributada no mercado interno – Outros Créditos Presumidos') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(8, '108', 'Crédito vinculado à receita tributada no mercado interno – Importação') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(9, '109', 'Crédito vinculado à receita tributada no mercado interno – Atividade Imobiliária') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(10, '199', 'Crédito vinculado à receita tributada no mercado interno – Outros') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(11, '201', 'Crédito vinculado à receita não tributada no mercado interno – Alíquota Básica') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(12, '202', 'Crédito vinculado à receita não tributada no mercado interno – Alíquotas Diferenciadas') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(13, '203', 'Crédito vinculado à receita não tributada no mercado interno – Alíquota por Unidade de Produto') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(14, '204', 'Crédito vinculado à receita não tributada no mercado interno – Estoque de Abertura') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(15, '205', 'Crédito vinculado à receita não tributada no mercado interno – Aquisição Embalagens para revenda') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(16, '206', 'Crédito vinculado à receita não tributada no mercado interno – Presumido da Agroindústria') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(17, '207', 'Crédito vinculado à receita não tributada no mercado interno – Outros Créditos Presumidos') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(18, '208', 'Crédito vinculado à receita não tributada no mercado interno – Importação') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(19, '299', 'Crédito vinculado à receita não tributada no mercado interno – Outros') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(20, '301', 'Crédito vinculado à receita de exportação – Alíquota Básica') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(21, '302', 'Crédito vinculado à receita de exportação – Alíquotas Diferenciadas') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(22, '303', 'Crédito vinculado à receita de exportação – Alíquota por Unidade de Produto') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(23, '304', 'Crédito vinculado à receita de exportação – Estoque de Abertura') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(24, '305', 'Crédito vinculado à receita de exportação – Aquisição Embalagens para revenda') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(25, '306', 'Crédito vinculado à receita de exportação – Presumido da Agroindústria') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(26, '307', 'Crédito vinculado à receita de exportação – Outros Créditos Presumidos') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(27, '308', 'Crédito vinculado à receita de exportação – Importação') " +
                " INSERT INTO tipo_credito_pis_cofins(tipo_credito_pis_cofins_id , tipo_credito_pis_cofins, nome_tipo_credito_pis_cofins)  " +
                "  VALUES(28, '399', 'Crédito vinculado à receita de exportação – Outros') " +
                "SET IDENTITY_INSERT[dbo].[tipo_credito_pis_cofins] OFF ";
                // One batch for all 28 rows means one exception, if any, is logged for the whole
                // table.
                AR.Add(CmdSql);

                // Fills natureza_base_calculo_pis_cofins with 18 rows, ids 1–18, with codes quoted
                // as '01' through '18' so the two-digit form is kept. Some descriptions are split
                // across two C# strings, and the + concatenation rejoins them before the SQL is
                // sent.
                CmdSql = "SET IDENTITY_INSERT[dbo].[natureza_base_calculo_pis_cofins] ON " +
                " INSERT INTO natureza_base_calculo_pis_cofins (natureza_base_calculo_pis_cofins_id, natureza_base_calculo_pis_cofins," +
                "nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES (1,'01','Aquisição de bens para revenda')  " +
                " INSERT INTO natureza_base_calculo_pis_cofins( natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                "nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(2,'02', 'Aquisição de bens utilizados como insumo') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(3,'03', 'Aquisição de serviços utilizados como insumo') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(4,'04', 'Energia elétrica e térmica, inclusive sob a forma de vapor') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(5,'05', 'Aluguéis de prédios') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(6,'06', 'Aluguéis de máquinas e equipamentos') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(7,'07', 'Armazenagem de mercadoria e frete na operação de venda') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(8,'08', 'Contraprestações de arrendamento mercantil') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(9,'09', 'Máquinas, equipamentos e outros bens incorporados ao ativo imobilizado (crédito sobre encargos de depreciação).')  " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(10,'10', 'Máquinas, equipamentos e outros bens incorporados ao ativo imobilizado (crédito com base no valor de aquisição).') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(11,'11', 'Amortização e Depreciação de edificações e benfeitorias em imóveis') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(12,'12', 'Devolução de Vendas Sujeitas à Incidência Não-Cumulativa') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(13,'13', 'Outras Operações com Direito a Crédito (inclusive os créditos presumidos sobre receitas)') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(14,'14', 'Atividade de Transporte de Cargas – Subcontratação') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(15,'15', 'Atividade Imobiliária – Custo Incorrido de Unidade Imobiliária') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(16,'16', 'Atividade Imobiliária – Custo Orçado de unidade não concluída') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(17,'17', 'Atividade de Prestação de Serviços de Limpeza, Conservação e Manutenção – vale-transporte, " +
                "vale-refeição ou vale-alimentação, fardamento ou uniforme.') " +
                " INSERT INTO natureza_base_calculo_pis_cofins(natureza_base_calculo_pis_cofins_id,natureza_base_calculo_pis_cofins," +
                " nome_natureza_base_calculo_pis_cofins)  " +
                "  VALUES(18,'18', 'Estoque de abertura de bens') " +
                "SET IDENTITY_INSERT[dbo].[natureza_base_calculo_pis_cofins] OFF ";
                // Queued right after the tables that the M105 grid below refers to through its N.
                // and T. column expressions.
                AR.Add(CmdSql);

                // Permission pair for the M105 validation screen, queued before its grid rows.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmValidaRegistroM105', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Validação (Sped PIS/COFINS)', 'R', 'FrmValidaRegistroM105')";
                AR.Add(CmdSql);

                // Clears the M105 grid first, so the seven INSERTs that follow are the only rows
                // for that form after the block runs.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmValidaRegistroM105' ";
                AR.Add(CmdSql);

                // Seven columns, ordered 1–7. The field expressions use the prefixes M., C., N.
                // and T., so whatever query reads this grid has to expose tables under those
                // aliases.
                CmdSql = "INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'Id.', '100', '', '', 'x', '','M.valida_registro_M105_id' , 1)   " +
                       "INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'CFOP', '100', '', '', 'x', '', 'M.cfop', 2)   " +
                        "INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'Descrição CFOP', '100', '', '', 'x', '', 'C.nome_cfop', 3)   " +
                        "INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'Cód. Natureza', '100', '', '', 'x', '', 'M.natureza_base_calculo_pis_cofins', 4)   " +
                        "INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'Descrição Natureza', '100', '', '', 'x', '', 'N.nome_natureza_base_calculo_pis_cofins', 5) " +
                        " INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'Tipo Crédito', '100', '', '', 'x', '', 'M.tipo_credito_pis_cofins', 6)   " +
                        "INSERT INTO formata_grade VALUES ('FrmValidaRegistroM105', 'Descrição Tipo Crédito', '100', '', '', 'x', '', 'T.nome_tipo_credito_pis_cofins', 7) ";
                AR.Add(CmdSql);

                // Two CFOP rows, 5102 and 5405, both pointing to natureza_operacao_id 13 and
                // plano_conta_contabil_id 1. If the database enforces those references and the
                // rows are missing, the insert fails and is only logged.
                CmdSql = "insert into cfop(cfop, nome_cfop, natureza_operacao_id, plano_conta_contabil_id) VALUES('5102', 'VENDA NO ESTADO', 13, 1)";
                AR.Add(CmdSql);

                CmdSql = "insert into cfop(cfop, nome_cfop, natureza_operacao_id, plano_conta_contabil_id) VALUES('5405', 'VENDA NO ESTADO', 13, 1)";
                AR.Add(CmdSql);

                // Sales and entry-note flags follow. The three nf_entrada_exibir_* settings start
                // at 'S', and the other flags in this run start at 'N'.
                CmdSql = "INSERT INTO config VALUES ('promocao_combo','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('tecla_enter_forma_pagamento','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('venda_parcelada','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('nf_entrada_exibir_custos','S',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('nf_entrada_exibir_pis_cofins','S',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('nf_entrada_exibir_margens','S',1) ";
                AR.Add(CmdSql);

                // Removes the permissao_modelo row whose form-name column is
                // 'FrmComprasNotasFiscais', so the insert in the next batch leaves a single row
                // with the caption shown there.
                CmdSql = "DELETE FROM permissao_modelo WHERE nome = 'FrmComprasNotasFiscais' ";
                AR.Add(CmdSql);

                // Re-adds the entry-note permission with its caption, after the delete just above
                // has run.
                CmdSql = "insert into permissao_modelo VALUES ('Vendas - Notas Fiscais de Entrada', 'R', 'FrmComprasNotasFiscais') ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('nf_entrada_alterar_preco_venda','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('nf_entrada_permitir_margem_difente','N',1) ";
                AR.Add(CmdSql);

                // Clears every NFCe-module row from permissao_modelo. That includes 'Abrir Gaveta'
                // added earlier in this block, which is why the full NFCe list is inserted right
                // after. NFCe rows queued later ('Venda sem Estoque', 'Mapa Resumo', 'OFF Line',
                // 'Balanço', 'Desconto Excedido') run after this delete and so survive it.
                CmdSql = "DELETE FROM permissao_modelo WHERE modulo = 'NFCe'  ";
                AR.Add(CmdSql);

                // Re-inserts the 22 NFCe permission names with an empty third column. The named
                // column list (nome_form, modulo, nome) also shows the order the positional
                // permissao_modelo inserts elsewhere rely on. Captions containing '|' are plain
                // text to SQL.
                CmdSql = " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Abertura de Turno', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Abertura do Caixa', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Abrir Gaveta', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Caixa', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Cancelamento de Item', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Cancelamento de Venda', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Cancelar Venda em Aberto', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Configuracões', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Contigência', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Desconto/Acréscimo', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Fechamento de Turno', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Fechamento do Caixa', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Inutilização', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Operações', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Permitir Venda com Títulos em Atraso', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Recebimento', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Reimprimir|Email Danfe', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Relatorio de Cancelamentos', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Relatorio Notas Fiscais Emitidas', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Sangria|Suprimento', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Vale Funcionário', 'NFCe', '') " +
                       " INSERT INTO permissao_modelo(nome_form, modulo, nome) VALUES('Venda Cliente sem Limite', 'NFCe', '') ";
                AR.Add(CmdSql);

                // Empty-string default. The path has to be filled in later through the
                // configuration screen or by other code.
                CmdSql = "INSERT INTO config VALUES ('caminho_server_xml','',1) ";
                AR.Add(CmdSql);

                // Trims the payment-condition grid to its first two columns. Rows with ordem 1 and
                // 2 stay, and 3 and above are removed. Nothing re-inserts them in this method.
                CmdSql = " DELETE FROM formata_grade where nome_form = 'FrmCondicaoPagamento' AND ordem > 2 ";
                AR.Add(CmdSql);

                // A narrower grant: only the third of the six menu_permissao flags is 'S'. The
                // matching edit permission just below sets only the second flag instead.
                CmdSql = "insert into menu_permissao VALUES (1 , 'N', 'N', 'S', 'N', 'N', 'N', 'excluir_nota_entrada_fechada', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Excluir Nota de Entrada - Fechada', 'R', 'excluir_nota_entrada_fechada')";
                AR.Add(CmdSql);

                // Only the second flag is 'S'. The saída pair further down uses the same two
                // patterns.
                CmdSql = "insert into menu_permissao VALUES (1 , 'N', 'S', 'N', 'N', 'N', 'N', 'editar_nota_entrada_fechada', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Editar Nota de Entrada - Fechada', 'R', 'editar_nota_entrada_fechada')";
                AR.Add(CmdSql);

                // Two permission pairs for price remarking: one tied to the screen
                // FrmComprasRemarcacaoPreco and one to the key remarcacao_preco. They are separate
                // batches, so each succeeds or fails on its own.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComprasRemarcacaoPreco', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Compras - Remarcação de Preços', 'R', 'FrmComprasRemarcacaoPreco')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'remarcacao_preco', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Remarcação de Preços', 'R', 'remarcacao_preco')";
                AR.Add(CmdSql);

                // Permission pair for shift closing by period. It is queued after the
                // price-remarking pairs, but it does not depend on them.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFechamentoTurnoPeriodo', '', 'R')" +
                    " insert into permissao_modelo VALUES ('Fechamento Turno - Período', 'R', 'FrmFechamentoTurnoPeriodo')";
                AR.Add(CmdSql);

                // Text value '1'. Like every config value here, it is stored as a string.
                CmdSql = "INSERT INTO config VALUES ('tipo_emissao_nfe','1',1) ";
                AR.Add(CmdSql);

                // Delete permission for closed exit notes: only the third flag is 'S', matching
                // the entry-note delete permission above.
                CmdSql = "insert into menu_permissao VALUES (1 , 'N', 'N', 'S', 'N', 'N', 'N', 'excluir_nota_saida_fechada', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Excluir Nota de Saída - Fechada', 'R', 'excluir_nota_saida_fechada')";
                AR.Add(CmdSql);

                // Edit permission for closed exit notes: only the second flag is 'S'.
                CmdSql = "insert into menu_permissao VALUES (1 , 'N', 'S', 'N', 'N', 'N', 'N', 'editar_nota_saida_fechada', '', 'R')" +
                    " insert into permissao_modelo VALUES ('Editar Nota de Saída - Fechada', 'R', 'editar_nota_saida_fechada')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCargaBalanca', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Carga - Balança', 'R', 'FrmCargaBalanca')";
                AR.Add(CmdSql);

                // Label-printer and scale settings: an empty printer, language 'PPLB', model '1'
                // and path 'C:'. Each is a separate batch.
                CmdSql = "INSERT INTO config VALUES ('impressora_gondola','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('impressora_gondola_liguagem','PPLB',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('modelo_balanca','1',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_balanca','C:',1) ";
                AR.Add(CmdSql);

                // Deletes module-'R' rows that pair a saída caption with an entrada key. The saída
                // rows inserted just above pair their captions with saida keys, so they do not
                // match these conditions and stay.
                CmdSql = " delete from permissao_modelo where MODULO = 'R' AND nome_form = 'Editar Nota de Saída - Fechada' " +
                         " and nome = 'editar_nota_entrada_fechada'  " +
                         "  delete from permissao_modelo where MODULO = 'R' AND nome_form = 'Excluir Nota de Saída - Fechada' " +
                         " and nome = 'excluir_nota_entrada_fechada' ";
                AR.Add(CmdSql);

                // Adds the remaining status_sefaz ids 0, 1, 2, 100, 101 and 102 one per batch,
                // next to id 3 inserted near the top. If one id already exists and is rejected,
                // the others still go in.
                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(0, 'Em Digitação')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(1, 'Contingência')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(2, 'Pendente')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(100, 'Autorizada')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(101, 'Cancelada')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO status_sefaz (status_id, motivo) VALUES(102, 'Inutilizada')";
                AR.Add(CmdSql);

                // Named-column insert, so values land in the right columns whatever the table's
                // physical column order is. 'x' goes to TravarColuna, and ordem is passed as the
                // quoted '1'. The three FrmBalanco rows have no DELETE before them.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                       "values('FrmBalanco', 'id', '80', 'x', 'balanco_id', '1', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                     "values('FrmBalanco', 'Data Balanço', '120', 'x', 'data_balanco', '2', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                   "values('FrmBalanco', 'Descrição', '400', 'x', 'nome_balanco', '3', '', '', '') ";
                AR.Add(CmdSql);

                // Gives FrmBalanco the same caption, 'Carga - Balança', as the scale-load
                // permission above. Only the form name tells the two rows apart.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmBalanco', '', 'R') " +
                    "insert into permissao_modelo VALUES ('Carga - Balança', 'R', 'FrmBalanco')";
                AR.Add(CmdSql);

                // Backfills company 1 only where empresa_id is NULL. Rows with any value,
                // including 0, are left alone, and a second run changes nothing once the NULLs are
                // gone.
                CmdSql = " update balanco set empresa_id  = 1 where empresa_id is null ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('verificar_estoque_venda_nfce','N',1) ";
                AR.Add(CmdSql);

                // NFCe permission queued after the NFCe delete above, so this row survives. It
                // also grants login 1 through permissoes, with permitir 'S' and the other flags
                // 'N'.
                CmdSql = " insert into permissao_modelo values ('Venda sem Estoque' , 'NFCe', '') " +
                         " insert into permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir)  " +
                         " values(1, 'Venda sem Estoque', 'N', 'N', 'N', 'N', 'N', 'S')";
                AR.Add(CmdSql);

                // Default 'N' for the negative-stock check. It is queued right after the 'Venda
                // sem Estoque' permission and is related to it only by name.
                CmdSql = "INSERT INTO config VALUES ('verificar_venda_nfce_produto_negativo','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLivroApuracaoIcms', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Livro Apuraçoes (ICMS)', 'R', 'FrmLivroApuracaoIcms')";
                AR.Add(CmdSql);

                // Empty default for contas_sped_inventario. Another insert for the same parameter
                // with value 'N' is queued after the SPED account deletes below.
                CmdSql = "INSERT INTO config VALUES ('contas_sped_inventario','',1) ";
                AR.Add(CmdSql);

                // Permission pair for a sync screen. Its config credentials (id and token) are
                // queued a few batches later as empty strings.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSincronizacaoFENRETEC', '', 'R') " +
                " insert into permissao_modelo VALUES ('Sincronização FENRETEC - Consultoria', 'R', 'FrmSincronizacaoFENRETEC')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLivroSaidaIcms', '', 'R') " +
                " insert into permissao_modelo VALUES ('Livro Saída (ICMS)', 'R', 'FrmLivroSaidaIcms')";
                AR.Add(CmdSql);

                // Rewrites the product grid's stock column from p.estoque_atual to an expression.
                // For a row with quantidade 10 and quantidade_reservada 3, the expression yields
                // 7. It only touches FrmProduto rows still holding the old field, so a rerun finds
                // nothing to change.
                CmdSql = " UPDATE formata_grade SET nome_campo = 'E.quantidade - E.quantidade_reservada AS quantidade'  WHERE nome_form = 'FrmProduto'  and nome_campo = 'p.estoque_atual' ";
                AR.Add(CmdSql);

                // Another NFCe permission added after the NFCe delete, so it is kept, plus its
                // permissoes grant for login 1.
                CmdSql = " insert into permissao_modelo values ('Mapa Resumo' , 'NFCe', '') " +
                         " insert into permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir)  " +
                         " values(1, 'Mapa Resumo', 'N', 'N', 'N', 'N', 'N', 'S')";
                AR.Add(CmdSql);

                // Two empty-string credential settings. They exist so readers find the key, and
                // the values have to be supplied later.
                CmdSql = "INSERT INTO config VALUES ('id_cliente_fenretec','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('token_cliente_fenretec','',1) ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLivroEntradaIcms', '', 'R') " +
                 " insert into permissao_modelo VALUES ('Livro Entrada (ICMS)', 'R', 'FrmLivroEntradaIcms')";
                AR.Add(CmdSql);

                // Clears the chart-of-accounts grid before the rebuild that follows, so rerunning
                // does not duplicate columns.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmPlanoContaContabil' ";
                AR.Add(CmdSql);

                // Inside a C# string that builds a SQL literal, doubled single quotes become
                // single quotes in the stored text. For example, the second row stores cod_nat_cc
                // = CASE cod_nat_cc WHEN '01' THEN 'Contas de ativo' … END, so a stored '03'
                // displays as 'Patrimônio líquido'. Codes not listed make the CASE return NULL.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmPlanoContaContabil', 'Id. Conta', '100', '', '', 'x', '', 'plano_conta_contabil_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmPlanoContaContabil', 'Código da natureza da conta/grupo de contas', '200', '', '', 'x', '','cod_nat_cc =  " +
                         " CASE cod_nat_cc WHEN ''01'' THEN ''Contas de ativo'' WHEN ''02'' THEN ''Contas de passivo'' " +
                         " WHEN ''03'' THEN ''Patrimônio líquido'' WHEN ''04'' THEN ''Contas de resultado'' WHEN ''05'' THEN ''Contas de compensação'' " +
                         " WHEN ''09'' THEN ''Outras'' END ' , 2)   " +
                         " INSERT INTO formata_grade VALUES ('FrmPlanoContaContabil', 'Indicador do tipo de conta', '200', '', '', 'x', '', " +
                         " 'ind_cta =  CASE ind_cta WHEN ''S'' THEN ''Sintética'' WHEN ''A'' THEN ''Analítica'' END ', 3)	  INSERT INTO formata_grade VALUES ('FrmPlanoContaContabil', 'Nível da conta analítica/grupo de contas', '200', '', '', 'x', '', 'nivel', 4)   " +
                         " INSERT INTO formata_grade VALUES ('FrmPlanoContaContabil', 'Código da conta analítica/grupo de contas', '200', '', '', 'x', '', 'cod_cta', 5)   " +
                         " INSERT INTO formata_grade VALUES ('FrmPlanoContaContabil', 'Nome da conta analítica/grupo de contas', '200', '', '', 'x', '', 'nome_cta', 6)	 ";

                AR.Add(CmdSql);

                // Permission pair for the chart of accounts, queued right after its grid rebuild.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPlanoContaContabil', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Plano de Conta Contábil', 'R', 'FrmPlanoContaContabil') ";
                AR.Add(CmdSql);

                // Unlike the grids above, no DELETE for FrmCentroCustoContabil runs first. These
                // three rows are added to any already present for that form.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmCentroCustoContabil', 'Id. Centro Custo', '100', '', '', 'x', '', 'centro_custo_contabil_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmCentroCustoContabil', 'Código', '200', '', '', 'x', '','cod_ccus' , 2)   " +
                    " INSERT INTO formata_grade VALUES ('FrmCentroCustoContabil', 'Nome', '200', '', '', 'x', '', 'nome_centro_custo_contabil', 3)	 ";
                AR.Add(CmdSql);


                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCentroCustoContabil', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Centro de Custo Contábil', 'R', 'FrmCentroCustoContabil') ";
                AR.Add(CmdSql);

                // Permission pair for the ABC curve report. It has no grid rows of its own in this
                // method.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCurvaABC', '' , 'R') " +
                        " insert into permissao_modelo VALUES ('Curva ABC', 'R', 'FrmCurvaABC') ";
                AR.Add(CmdSql);

                // Five deletes remove SPED account parameters by name, one per batch. A name that
                // is not present simply deletes zero rows without raising an error.
                CmdSql = "delete from config where parametro = 'contas_sped_venda_mercadoria' ";
                AR.Add(CmdSql);

                CmdSql = "delete from config where parametro = 'contas_sped_compra_mercadoria' ";
                AR.Add(CmdSql);

                CmdSql = "delete from config where parametro = 'contas_sped_devolucao_vendas' ";
                AR.Add(CmdSql);

                CmdSql = "delete from config where parametro = 'contas_sped_receita_financeiras' ";
                AR.Add(CmdSql);

                CmdSql = "delete from config where parametro = 'contas_sped_devolucao_compras' ";
                AR.Add(CmdSql);

                // Inserts contas_sped_inventario with 'N', after the empty-valued insert for the
                // same name earlier in this block.
                CmdSql = "INSERT INTO config VALUES ('contas_sped_inventario','N',1) ";
                AR.Add(CmdSql);

                // Permission pair for the Sintegra screen. Its two config codes are inserted a few
                // batches later with empty values.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSintegra', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Sintegra', 'R', 'FrmSintegra') ";
                AR.Add(CmdSql);

                // Removes natureza_receita_sped rows for tipo_pis_cofins_id 10 and 5. It runs
                // every time the block runs, and once the rows are gone it matches nothing.
                CmdSql = "DELETE FROM natureza_receita_sped WHERE tipo_pis_cofins_id IN (10 , 5) ";
                AR.Add(CmdSql);

                // Changes only the column caption. The field CA.data_movimento stays, and the
                // WHERE limits the change to the fechamento-turno reprint grid.
                CmdSql = "UPDATE formata_grade SET NOMECOLUNA = 'Data Movimento' where nome_campo = 'CA.data_movimento'  and nome_form = 'FrmReimprimeFechamentoTurno'";
                AR.Add(CmdSql);

                // Two Sintegra and five PIS/COFINS SPED settings follow, all with empty values.
                // Each key is created so readers can find it before it is configured.
                CmdSql = "INSERT INTO config VALUES ('codigo_natureza_sintegra','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('codigo_estrutura_sintegra','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('versao_sped_pis_cofins','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('cod_inc_trib_pis_cofins','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('ind_apro_cred_pis_cofins','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('cod_tipo_cont_pis_cofins','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('ind_reg_cum_pis_cofins','',1) ";
                AR.Add(CmdSql);

                // Adds a seventh column to the shift-reprint grid. A later batch adds an eighth
                // ('Conf.'). No delete precedes either one.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmReimprimeFechamentoTurno', 'Terminal', '150', '', '', 'x', '', 'CA.terminal_id', 7)	 ";
                AR.Add(CmdSql);

                // Three-column grid for the inventory screen, using the same named-column form as
                // FrmBalanco. ordem is passed as quoted text '1' to '3'.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                      "values('FrmInventario', 'id', '80', 'x', 'inventario_id', '1', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                    "values('FrmInventario', 'Data Inventário', '120', 'x', 'data_inventario', '2', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmInventario', 'Descrição', '400', 'x', 'nome_inventario', '3', '', '', '') ";
                AR.Add(CmdSql);

                // Permission pair for the inventory screen, queued after its grid rows.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmInventario', '' , 'R') " +
                   "insert into permissao_modelo VALUES ('Inventário', 'R', 'FrmInventario')";
                AR.Add(CmdSql);

                // Five named-column rows for the ICMS adjustment grid. The AA. and A. prefixes
                // must match the aliases in whatever query reads this grid.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                      "values('FrmAjusteApuracao', 'Id.', '80', 'x', 'AA.ajuste_apuracao_id', '1', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                    "values('FrmAjusteApuracao', 'Cód. Ajuste', '120', 'x', 'A.cod_ajur', '2', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmAjusteApuracao', 'Data Competência', '120', 'x', 'AA.data_competencia', '3', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmAjusteApuracao', 'Descrição', '120', 'x', 'AA.descricao', '4', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmAjusteApuracao', 'Valor', '120', 'x', 'AA.valor', '5', '', '', '') ";
                AR.Add(CmdSql);


                // Permission pair for the ICMS adjustment screen, queued after its grid.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAjusteApuracao', '', 'R') " +
                      "insert into permissao_modelo VALUES ('Ajuste de Apuração - ICMS', 'R', 'FrmAjusteApuracao')";
                AR.Add(CmdSql);

                // Settings for revenue codes and for three scale-path variants, each created with
                // an empty value.
                CmdSql = "INSERT INTO config VALUES ('codigo_receita_registro_M205','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('codigo_receita_registro_M605','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_balanca_toledo','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_balanca_ramuza','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_balanca_micheletti','',1) ";
                AR.Add(CmdSql);

                // Permission pair for the opening ICMS credit balance screen.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmLancamentoInicialSaldoCreditoIcms', '', 'R') " +
                " insert into permissao_modelo VALUES ('Lançamento Saldo Inicial de Crédito - ICMS', 'R', 'FrmLancamentoInicialSaldoCreditoIcms')";
                AR.Add(CmdSql);

                // Clears the payment grid so the five columns that follow replace any earlier
                // layout.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmPagamento' ";
                AR.Add(CmdSql);

                // Five columns ordered 1–5. 'Tipo' is both the caption and the field name, and its
                // width is '50' instead of the '100' used by the others.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmPagamento', 'Id', '100', '', '', 'x', '', 'pagamento_id', 1) " +
                     "     INSERT INTO formata_grade VALUES ('FrmPagamento', 'Data', '100', '', '', 'x', '','data_pagamento' , 2)   " +
                     " INSERT INTO formata_grade VALUES ('FrmPagamento', 'Hora', '100', '', '', 'x', '', 'hora_cadastro', 3)	  " +
                     " INSERT INTO formata_grade VALUES ('FrmPagamento', 'Valor', '100', '', '', 'x', '', 'valor_pago', 4)	  " +
                     " INSERT INTO formata_grade VALUES ('FrmPagamento', 'Tipo', '50', '', '', 'x', '', 'Tipo', 5)	 ";
                AR.Add(CmdSql);

                // Defaults to 'N', so four-decimal sale prices stay off until changed.
                CmdSql = "INSERT INTO config VALUES ('preco_venda_quatro_casas_decimais','N',1) ";
                AR.Add(CmdSql);

                // Two permission pairs: one for the audit screen and one for the
                // 'lancar_nota_manifestada' key, which is not a form name.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAuditoriaPadrao', '', 'R') " +
                   " insert into permissao_modelo VALUES ('Auditoria', 'R', 'FrmAuditoriaPadrao')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'lancar_nota_manifestada', '', 'R')" +
                   " insert into permissao_modelo VALUES ('Lançar', 'R', 'lancar_nota_manifestada')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('datahoratabela_ibpt','N',1) ";
                AR.Add(CmdSql);

                // Search defaults: show all records 'S', instant search 'N', and a cap of '1000'
                // stored as text.
                CmdSql = "INSERT INTO config VALUES ('mostrar_todos_registros_cadastropadrao','S',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('PesquisaInstanea','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('TotalMaximoRegistroPesquisa','1000',1) ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmApuracaoPisCofins', '', 'R') " +
                " insert into permissao_modelo VALUES ('Livro de Apuração PIS/COFINS', 'R', 'FrmApuracaoPisCofins')";
                AR.Add(CmdSql);

                // Restaurant-module switch, created as 'N'. The restaurant screens registered
                // after it (Mesa, Setor, Impressora, and others) get permission rows regardless of
                // this value.
                CmdSql = "INSERT INTO config VALUES ('modulo_restaurante','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmMesa', '', 'R') " +
                       " insert into permissao_modelo VALUES ('Mesa', 'R', 'FrmMesa')";
                AR.Add(CmdSql);

                // Clears the table grid before its six columns are inserted.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmMesa' ";
                AR.Add(CmdSql);

                // Six columns ordered 1–6, joining table fields (M.) with sector names (S.).
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmMesa', 'Id', '100', '', '', 'x', '', 'M.mesa_id', 1)  " +
                    "    INSERT INTO formata_grade VALUES ('FrmMesa', 'Nome Setor', '100', '', '', 'x', '','S.nome_setor' , 2)   " +
                    " INSERT INTO formata_grade VALUES ('FrmMesa', 'Consumação Mínina', '100', '', '', 'x', '', 'M.consumacao_minina', 3)	  " +
                    " INSERT INTO formata_grade VALUES ('FrmMesa', 'Taxa Serviço', '100', '', '', 'x', '', 'M.taxa_servico', 4)	  " +
                    " INSERT INTO formata_grade VALUES ('FrmMesa', 'Couvert', '100', '', '', 'x', '', 'M.couvert', 5)	  " +
                    " INSERT INTO formata_grade VALUES ('FrmMesa', 'Atendimento Balcao', '70', '', '', 'x', '', 'M.atendimento_balcao', 6)	 ";
                AR.Add(CmdSql);

                // Seeds sector id 0, which the identity column would not generate on its own,
                // hence IDENTITY_INSERT. The explicit 0 lets rows refer to a "no sector" value.
                CmdSql = "SET IDENTITY_INSERT[dbo].[setor] ON " +
                " INSERT INTO setor (setor_id, nome_setor) " +
                "  VALUES (0,'SEM SETOR DEFINIDO') " +
                "SET IDENTITY_INSERT[dbo].[setor] OFF ";

                AR.Add(CmdSql);

                // Permission pair for the sector screen, followed by its two grid columns with no
                // delete before them.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmSetor', '', 'R') " +
                      " insert into permissao_modelo VALUES ('Setor', 'R', 'FrmSetor')";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmSetor', 'Id', '100', '', '', 'x', '', 'setor_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmSetor', 'Nome Setor', '100', '', '', 'x', '','nome_setor' , 2)  ";
                AR.Add(CmdSql);

                // Printer screen permissions and four grid columns. The prefixes mix I. and i.,
                // which SQL Server treats as the same alias under a case-insensitive collation.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImpressora', '' , 'R') " +
              " insert into permissao_modelo VALUES ('Impressora', 'R', 'FrmImpressora')";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmImpressora', 'Id', '100', '', '', 'x', '', 'I.impressora_id', 1) " +
                      "    INSERT INTO formata_grade VALUES ('FrmImpressora', 'Descrição', '100', '', '', 'x', '', 'i.nome_impressora', 2)	" +
                      " INSERT INTO formata_grade VALUES ('FrmImpressora', 'Nome Setor', '100', '', '', 'x', '','S.nome_setor' , 3)   " +
                       " INSERT INTO formata_grade VALUES ('FrmImpressora', 'Caminho Impressora', '100', '', '', 'x', '', 'i.caminho_impressora', 4)	";
                AR.Add(CmdSql);

                // NFCe 'OFF Line' permission and its permissoes grant. Because it is queued after
                // the NFCe delete, it is kept.
                CmdSql = " insert into permissao_modelo values ('OFF Line' , 'NFCe', '') " +
                         " insert into permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir)  " +
                         " values(1, 'OFF Line', 'N', 'N', 'N', 'N', 'N', 'S')";
                AR.Add(CmdSql);

                // Permission pair for the account statement screen.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmContaMovimentoExtrato', '', 'R') " +
                      " insert into permissao_modelo VALUES ('Extrato Conta Corrente', 'R', 'FrmContaMovimentoExtrato')";
                AR.Add(CmdSql);

                // Permission pair, grid delete, then three grid columns for the side-dish screen:
                // the same three-step pattern as the guide, menu and delivery screens that follow.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAcompanhamento', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Acompanhamento', 'R', 'FrmAcompanhamento')";
                AR.Add(CmdSql);

                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmAcompanhamento' ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmAcompanhamento', 'Id', '100', '', '', 'x', '', 'A.acompanhamento_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmAcompanhamento', 'Descrição', '100', '', '', 'x', '', 'A.nome_acompanhamento', 2)	" +
                    " INSERT INTO formata_grade VALUES ('FrmAcompanhamento', 'Grupo', '100', '', '', 'x', '','G.nome_grupo' , 3)  ";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmGuia', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Guia', 'R', 'FrmGuia')";
                AR.Add(CmdSql);

                // Clears the guide grid before its four columns are inserted.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmGuia' ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmGuia', 'Id', '100', '', '', 'x', '', 'guia_id', 1) " +
                     "     INSERT INTO formata_grade VALUES ('FrmGuia', 'Descrição', '100', '', '', 'x', '', 'nome', 2)	" +
                     " INSERT INTO formata_grade VALUES ('FrmGuia', 'Telefone', '100', '', '', 'x', '','telefone' , 3)   " +
                     " INSERT INTO formata_grade VALUES ('FrmGuia', 'Comissão', '100', '', '', 'x', '','comissao' , 4)";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCardapio', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Cardápio', 'R', 'FrmCardapio')";
                AR.Add(CmdSql);

                // Clears the menu grid before its nine columns are inserted.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmCardapio' ";
                AR.Add(CmdSql);

                // Nine columns. 'Altera Preço Venda' and 'Tamanho' both carry order 7 and 'Preço
                // Venda' carries 8, so how the two order-7 rows sort relative to each other
                // depends on the code that reads the grid.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Id', '100', '', '', 'x', '', 'C.cardapio_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmCardapio', 'EAN', '100', '', '', 'x', '', 'C.ean', 2)	" +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Descrição', '200', '', '', 'x', '','C.nome_cardapio' , 3)   " +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'UN', '100', '', '', 'x', '','UN.nome_unidade_medida' , 4) " +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Grupo', '100', '', '', 'x', '','G.nome_grupo' , 5) " +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Paga Comissão Guia', '100', '', '', 'x', '','C.paga_comissao_guia' , 6) " +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Altera Preço Venda', '100', '', '', 'x', '','C.permite_alteracao_preco_venda' , 7 ) " +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Tamanho', '100', '', '', 'x', '','C.tamanho' , 7 ) " +
                    " INSERT INTO formata_grade VALUES ('FrmCardapio', 'Preço Venda', '100', '', '', 'x', '','C.preco_venda' , 8 )";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmEntregador', '', 'R') " +
                   " insert into permissao_modelo VALUES ('Entregador', 'R', 'FrmEntregador') ";
                AR.Add(CmdSql);

                // Clears the delivery-person grid before its six columns go in.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmEntregador' ";
                AR.Add(CmdSql);

                // Six columns joining person (P.), contact (PC./pc.) and document (PD.) fields.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmEntregador', 'Id. Pessoa', '100', '', '', 'x', '', 'P.pessoa_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmEntregador', 'Nome', '100', '', '', 'x', '', 'P.nome_pessoa', 2)	" +
                    " INSERT INTO formata_grade VALUES ('FrmEntregador', 'Telefone', '200', '', '', 'x', '','PC.telefone_residencial' , 3)   " +
                    " INSERT INTO formata_grade VALUES ('FrmEntregador', 'Celular', '100', '', '', 'x', '','pc.telefone_celular' , 4) " +
                    " INSERT INTO formata_grade VALUES ('FrmEntregador', 'CPF/CNPJ', '100', '', '', 'x', '','PD.cpfcnpj' , 5) " +
                    " INSERT INTO formata_grade VALUES ('FrmEntregador', 'RG', '100', '', '', 'x', '','PD.rg' , 6)";
                AR.Add(CmdSql);

                // Moves the stored NF-e manual version to 'pl_008h' only where it was '5.0A'. The
                // next batch does the same for empty values. A NULL matches neither condition, so
                // it stays NULL.
                CmdSql = "UPDATE EMPRESA SET NFE_VERSAOMANUAL = 'pl_008h' WHERE NFE_VERSAOMANUAL = '5.0A'";
                AR.Add(CmdSql);

                // Covers the empty-string case separately, because '5.0A' and '' cannot both be
                // matched by one equality test.
                CmdSql = "UPDATE EMPRESA SET NFE_VERSAOMANUAL = 'pl_008h' WHERE NFE_VERSAOMANUAL = ''";
                AR.Add(CmdSql);

                // Eighth column for the shift-reprint grid, after the seventh added earlier in
                // this block.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmReimprimeFechamentoTurno', 'Conf.', '40', '', '', 'x', '', 'C.conferido', 8) ";
                AR.Add(CmdSql);

                // Permission pairs for cash conference, card sales, card reconciliation, histories
                // and document types, one batch each.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCaixaFechamento', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Conferência de Caixa', 'R', 'FrmCaixaFechamento')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasCartao', '', 'R') " +
                   " insert into permissao_modelo VALUES ('Vendas - Cartão', 'R', 'FrmVendasCartao')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConciliacaoVendaCartao', '', 'R') " +
                   " insert into permissao_modelo VALUES ('Conciliação - Cartão', 'R', 'FrmConciliacaoVendaCartao')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmHistorico', '', 'R') " +
                         " insert into permissao_modelo VALUES ('Historicos', 'R', 'FrmHistorico')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmTipoDocumento', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Tipo de Documentos', 'R', 'FrmTipoDocumento')";
                AR.Add(CmdSql);

                // Six named-column rows for the PIS/COFINS credit grid, ordered '1' to '6'. The
                // second row's field C.cod_cred is deleted and replaced further down in this same
                // block.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                    "values('FrmCreditoPisCofins', 'Id.', '80', 'x', 'T.tipo_credito_pis_cofins_id', '1', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                    "values('FrmCreditoPisCofins', 'Cód. Crédito', '120', 'x', 'C.cod_cred', '2', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmCreditoPisCofins', 'Data Competência', '120', 'x', 'T.data_competencia', '3', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmCreditoPisCofins', 'Descrição', '120', 'x', 'T.descricao', '4', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                "values('FrmCreditoPisCofins', 'Valor Pis', '120', 'x', 'T.valor_pis', '5', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmCreditoPisCofins', 'Valor Cofins', '120', 'x', 'T.valor_cofins', '6', '', '', '') ";
                AR.Add(CmdSql);

                // Permission pair for the PIS/COFINS credit screen.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCreditoPisCofins', '', 'R')" +
                        " insert into permissao_modelo VALUES ('Crédito PIS/COFINS', 'R', 'FrmCreditoPisCofins')";
                AR.Add(CmdSql);

                // Payment, touch-screen and commission defaults. The commission type is 'P' and
                // the payment mode is 'V'. These letters are stored as given.
                CmdSql = "INSERT INTO config VALUES ('receberconta1para1','S',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('touch_screem','S',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('guia','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('garcon','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('tipo_comissao','P',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('tipo_comissao_pagamento','V',1) ";
                AR.Add(CmdSql);

                // Permission pair for product commissions. Two empty terminal-path settings
                // follow.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendasComissaoPoduto', '', 'R') " +
                   " insert into permissao_modelo VALUES ('Comissão - Produto', 'R', 'FrmVendasComissaoPoduto')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_terminal_gertec','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('caminho_terminal_elgin','',1) ";
                AR.Add(CmdSql);

                // Permission pair for seller commissions, then the internal-note flag 'S'.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComissaoVendedor', '', 'R') " +
                  " insert into permissao_modelo VALUES ('Comissão - Vendedor', 'R', 'FrmComissaoVendedor')";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('gera_nota_interno','S',1) ";
                AR.Add(CmdSql);

                // Adds a Status column at order 7 to the quote grid and another at order 9 to the
                // pre-sale grid. Both are named-column inserts with width '30', and no delete runs
                // before either.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                   "values('FrmOrcamento', 'Status', '30', 'x', 'O.status_orcamento', '7', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmPreVenda', 'Status', '30', 'x', 'O.status_pre_venda', '9', '', '', '') ";
                AR.Add(CmdSql);

                // Empty last-update value, then '15' days and 'N'. All three are stored as text.
                CmdSql = "INSERT INTO config VALUES ('data_hora_atualizacao_pdv','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('qtde_dias_carga_produtos_alterados','15',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('baixar_cheque_recebido1para1','N',1) ";
                AR.Add(CmdSql);

                // The C# escapes \n become real newline characters inside the SQL literal, so the
                // stored letter text keeps its line breaks. The whole text is the value of
                // parameter carta_cobranca, and the trailing 1 follows it as in every config
                // insert.
                CmdSql = " INSERT INTO config VALUES ('carta_cobranca', " +
                    "'Venho atraves desta informar que em nossos registros constam titulos em aberto, \nconforme relação abaixo. \n " +
                    "Solicitamos V. Sa. que compareça no nosso estabelecimento para efetuar a regularização \ndestas pendencias. " +
                    "Caso V. sa. nao compareça no prazo de (05) dias, estaremos encaminhando \nestes documentos ao " +
                    "Departamento de Cobrança Judicial (SPC/SERASA).',1) ";
                AR.Add(CmdSql);

                // Four product and panel settings, each created with an empty value or 'N'.
                CmdSql = " INSERT INTO config VALUES ('painel_comanda_mostrar_produtos_com_impressora', 'N',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('produto_id_telecominicacao', '',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('produto_id_agua', '',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('produto_id_energia', '',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('usar_tabela_ean','N',1) ";
                AR.Add(CmdSql);

                // NFCe 'Balanço' permission and its grant to login 1. Because it runs after the
                // NFCe delete, it is kept.
                CmdSql = " insert into permissao_modelo values ('Balanço' , 'NFCe', '') " +
                     " insert into permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir)  " +
                     " values(1, 'Balanço', 'N', 'N', 'N', 'N', 'N', 'S')";
                AR.Add(CmdSql);

                // Permission pair for importing a branch SPED PIS/COFINS file.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImportaArquivoFilialSpedPisCofins', '', 'R') " +
                       " insert into permissao_modelo VALUES ('Importação Sped Pis/Cofins (Filial)', 'R', 'FrmImportaArquivoFilialSpedPisCofins')";
                AR.Add(CmdSql);

                // Renames natureza_operacao row 8 in place. Only the name changes, and rows
                // referring to id 8 keep pointing to it.
                CmdSql = " UPDATE natureza_operacao SET nome_natureza = 'COMPRA DE ENERGIA ELÉTRICA/ÁGUA/TELECOMUNICAÇÕES' WHERE natureza_operacao_id = 8 ";
                AR.Add(CmdSql);

                // Permission pairs for the seller and presumed-stock-credit screens.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVendedor', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Vendedor', 'R', 'FrmVendedor')";
                AR.Add(CmdSql);

                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCreditoPressumidoEstoque', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Crédito Pressumido Estoque', 'R', 'FrmCreditoPressumidoEstoque')";
                AR.Add(CmdSql);

                // Nine named-column rows, ordered '1' to '9', for the presumed stock credit grid,
                // each as a separate batch. The first column is '30' wide, and the rest are '100'
                // or '120'.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmCreditoPressumidoEstoque', 'Id. Crédito', '30', 'x', 'credito_pressumido_estoque_id', '1', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                    "values('FrmCreditoPressumidoEstoque', 'Data Crédito', '100', 'x', 'data_credito', '2', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmCreditoPressumidoEstoque', 'Total Estoque', '100', 'x', 'valor_total_estoque', '3', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                    "values('FrmCreditoPressumidoEstoque', 'Base Crédito', '100', 'x', 'base_calculo_credito', '4', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                   "values('FrmCreditoPressumidoEstoque', 'Base Crédito Mensal', '120', 'x', 'base_calculo_credito_mensal', '5', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                  "values('FrmCreditoPressumidoEstoque', 'Alíquota PIS', '100', 'x', 'aliquota_pis', '6', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmCreditoPressumidoEstoque', 'Valor PIS', '100', 'x', 'valor_credito_pis', '7', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmCreditoPressumidoEstoque', 'Alíquota COFINS', '100', 'x', 'aliquota_cofins', '8', '', '', '') ";
                AR.Add(CmdSql);

                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                "values('FrmCreditoPressumidoEstoque', 'Valor COFINS', '100', 'x', 'valor_credito_cofins', '9', '', '', '') ";
                AR.Add(CmdSql);

                // Permission pair for the SPED reprocessing screen.
                CmdSql = "insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReprocessaSped', '', 'R') " +
                       " insert into permissao_modelo VALUES ('Reprocessa Sped', 'R', 'FrmReprocessaSped')";
                AR.Add(CmdSql);

                // Three pizza-size menu ids with empty values, then a CMV account '0' and a DRE
                // tax-display flag 'S'.
                CmdSql = " INSERT INTO config VALUES ('cardapio_id_pizza_pequena', '',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('cardapio_id_pizza_media', '',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('cardapio_id_pizza_grande', '',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('plano_conta_cmv', '0',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('exibir_impostos_dre', 'S',1) ";
                AR.Add(CmdSql);

                // Permission pairs for the DRE and cash-flow reports.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmDRE', '', 'R') " +
                         " insert into permissao_modelo VALUES ('DRE', 'R', 'FrmDRE')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmFluxoCaixa', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Fluxo de Caixa', 'R', 'FrmFluxoCaixa')";
                AR.Add(CmdSql);

                // Clears the task-scheduler grid before its five columns go in.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmAgendadorTarefa' ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmAgendadorTarefa', 'Id', '100', '', '', 'x', '', 'agendador_tarefa_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmAgendadorTarefa', 'Nome', '300', '', '', 'x', '', 'nome_tarefa', 2)	" +
                    " INSERT INTO formata_grade VALUES ('FrmAgendadorTarefa', 'comando', '200', '', '', 'x', '','comando' , 3)   " +
                    " INSERT INTO formata_grade VALUES ('FrmAgendadorTarefa', 'data Tarefa', '100', '', '', 'x', '','data_tarefa' , 4) " +
                    " INSERT INTO formata_grade VALUES ('FrmAgendadorTarefa', 'hora Tarefa', '100', '', '', 'x', '','hora_tarefa' , 5)";
                AR.Add(CmdSql);

                // Permission pair for the scheduler, then the scheduled-full-load flag 'N'.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmAgendadorTarefa', '', 'R') " +
                       " insert into permissao_modelo VALUES ('Agendador de Tarefas', 'R', 'FrmAgendadorTarefa')";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('carga_completa_programada', 'N',1) ";
                AR.Add(CmdSql);

                // Discount defaults for pre-sales and quotes: type '1' and a maximum of '5', both
                // stored as text.
                CmdSql = " INSERT INTO config VALUES ('tipo_desconto_pre_venda_orcamento', '1',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('desconto_maximo_pre_venda_orcamento', '5',1) ";
                AR.Add(CmdSql);

                // Permission pairs for zeroing stock, manual recount and TXT sales import, one
                // batch each.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmZeraEstoqueBalanco', '', 'R') " +
                      " insert into permissao_modelo VALUES ('Zerar Estoque', 'R', 'FrmZeraEstoqueBalanco')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoRecontagemEstoque', '', 'R') " +
                     " insert into permissao_modelo VALUES ('Recontagem de Estoque - Manual', 'R', 'FrmProdutoRecontagemEstoque')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmImportarVendasTxt', '', 'R') " +
                     " insert into permissao_modelo VALUES ('Importar Vendas TXT', 'R', 'FrmImportarVendasTxt')";
                AR.Add(CmdSql);

                // Removes the C.cod_cred column inserted for FrmCreditoPisCofins earlier in this
                // block. The next batch puts a C.tipo_credito_pis_cofins column back at order '2'.
                // After both run, position 2 shows the credit type field under the same caption.
                CmdSql = " delete from formata_grade where nome_form = 'FrmCreditoPisCofins' and nome_campo = 'C.cod_cred'  ";
                AR.Add(CmdSql);

                CmdSql = " insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                   "values('FrmCreditoPisCofins', 'Cód. Crédito', '120', 'x', 'C.tipo_credito_pis_cofins', '2', '', '', '') ";
                AR.Add(CmdSql);

                // Permission pairs for the person report, quote stock reservation and production.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPessoaRelatorio', '', 'R') " +
                     " insert into permissao_modelo VALUES ('Pessoa', 'R', 'FrmPessoaRelatorio')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmReservaEstoqueOrcamento', '', 'R') " +
                    " insert into permissao_modelo VALUES ('Reserva de Estoque - Orçamento', 'R', 'FrmReservaEstoqueOrcamento')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProducao', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Produção', 'R', 'FrmProducao')";
                AR.Add(CmdSql);

                // Clears the production grid before its four columns go in.
                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmProducao' ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmProducao', 'Id', '100', '', '', 'x', '', 'producao_id', 1) " +
                       "     INSERT INTO formata_grade VALUES ('FrmProducao', 'Data Produção', '100', '', '', 'x', '', 'data_producao', 2)	" +
                         " INSERT INTO formata_grade VALUES ('FrmProducao', 'Observação', '300', '', '', 'x', '','observacao' , 3)   " +
                         " INSERT INTO formata_grade VALUES ('FrmProducao', 'Status', '100', '', '', 'x', '','status_producao' , 4)";
                AR.Add(CmdSql);

                // Thirty codigo_anp/nome_anp rows in one batch. Codes are quoted, so they stay
                // text, and any space inside the quotes is part of the value sent.
                CmdSql = " INSERT INTO anp(codigo_anp , nome_anp) VALUES ('320101001' , 'GASOLINA A COMUM') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('320101003 ', 'GASOLINA A FORA DE ESPECIFICAÇÃO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('320101002', 'GASOLINA A PREMIUM') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('320102002 ', 'GASOLINA C ADITIVADA') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('320102001', 'GASOLINA C COMUM')  " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('740101005', 'ADITIVOS PARA BIODIESEL') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('740101004 ', 'ADITIVOS PARA ETANOL HIDRATADO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('740101001', 'ADITIVOS PARA GASOLINA') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('740101006 ', 'ADITIVOS PARA LUBRIFICANTES') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('740101002', 'ADITIVOS PARA ÓLEO DIESEL') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101004', 'DIESEL B10') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101005 ', 'DIESEL B15') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101007 ', 'DIESEL B2 INTERIOR ADITIVADO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101002', 'DIESEL B2 INTERIOR COMUM') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101007', 'DIESEL B10') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101002 ', 'DIESEL B15') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101028 ', 'DIESEL B2 INTERIOR ADITIVADO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101029', 'DIESEL B2 INTERIOR COMUM') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810102001', 'ETANOL ANIDRO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810102004 ', 'ETANOL ANIDRO COM CORANTE') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810102002 ', 'ETANOL ANIDRO FORA DE ESPECIFICAÇÃO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('130201002', 'ETANOL ANIDRO INSUMO PARA BIODIESEL') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810102003', 'ETANOL ANIDRO PADRÃO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810101002 ', 'ETANOL HIDRATADO ADITIVADO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810101001 ', 'ETANOL HIDRATADO COMUM') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('810101003', 'ETANOL HIDRATADO FORA DE ESPECIFICAÇÃO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101033 ', 'ÓLEO DIESEL B S10 -ADITIVADO') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('820101034 ', 'ÓLEO DIESEL B S10 -COMUM') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('210203001 ', 'GLP') " +
                         " INSERT INTO anp(codigo_anp, nome_anp) VALUES('420106001', 'ÓLEO DIESEL B S10 AMD 10')";
                AR.Add(CmdSql);

                // NFCe 'Desconto Excedido' permission and its grant. It comes after the NFCe
                // delete, so it is kept.
                CmdSql = " insert into permissao_modelo values ('Desconto Excedido' , 'NFCe', '') " +
                         " insert into permissoes (login_id, nome_forma, insere, atualiza, deleta, consulta, relatorio, permitir)  " +
                         " values(1, 'Desconto Excedido', 'N', 'N', 'N', 'N', 'N', 'S')";
                AR.Add(CmdSql);

                // Quick-load count '5' and three sales flags. The two sale-related flags default
                // to 'S'.
                CmdSql = " INSERT INTO config VALUES ('qtde_notas_carga_rapida', '5',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('gera_boleto_nota_saida', 'N',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('permitir_trocar_forma_pagamento', 'S',1) ";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('imprimir_pre_venda_fechar', 'S',1) ";
                AR.Add(CmdSql);

                // Points the pre-sale grid's person column at O.nome_cliente. It is queued before
                // the Vendedor insert below, so during this run the update cannot touch that new
                // P.nome_pessoa row.
                CmdSql = " UPDATE formata_grade SET nome_campo = 'O.nome_cliente' WHERE nome_form = 'FrmPreVenda' AND nome_campo = 'P.NOME_PESSOA' ";
                AR.Add(CmdSql);

                // Permission pair, two grid columns and a 'C' default for romaneio. No delete
                // precedes the grid rows.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRomaneio', '', 'R') " +
                     " insert into permissao_modelo VALUES ('Romaneio', 'R', 'FrmRomaneio')";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO formata_grade VALUES ('FrmRomaneio', 'Id', '100', '', '', 'x', '', 'romaneio_id', 1) " +
                      "     INSERT INTO formata_grade VALUES ('FrmRomaneio', 'Data Romaneio', '100', '', '', 'x', '', 'data_cadastro', 2)	";
                AR.Add(CmdSql);

                CmdSql = " INSERT INTO config VALUES ('tipo_romaneio', 'C',1) ";
                AR.Add(CmdSql);

                // Permission pairs for mobile load and seller commission by order.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmCargaMobile', '', 'R') " +
                 " insert into permissao_modelo VALUES ('Carga Móbile', 'R', 'FrmCargaMobile')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmComissaoVendedorPedido', '', 'R') " +
                     " insert into permissao_modelo VALUES ('Comissão Vendeor - Pedido', 'R', 'FrmComissaoVendedorPedido')";
                AR.Add(CmdSql);

                // Adds the Vendedor column at order '10' to the pre-sale grid, after the Status
                // column at order '9' added earlier.
                CmdSql = "insert into formata_grade(nome_form, NomeColuna, TamanhoColuna, TravarColuna, nome_campo, ordem, FormatoColuna, InvisivelColuna, AlinharColuna) " +
                 "values('FrmPreVenda', 'Vendedor', '100', 'x', 'P.nome_pessoa', '10', '', '', '') ";
                AR.Add(CmdSql);

                // Permission pairs for the pre-sale report, the mobile concentrator and XML
                // archiving.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmRelatorioPreVenda', '', 'R') " +
                  " insert into permissao_modelo VALUES ('Pré-Venda', 'R', 'FrmRelatorioPreVenda')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConcentradorMobile', '', 'R') " +
              " insert into permissao_modelo VALUES ('Concentrador - Mobile', 'R', 'FrmConcentradorMobile')";
                AR.Add(CmdSql);

                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmArquivarXML', '', 'R') " +
            " insert into permissao_modelo VALUES ('Arquivar XML', 'R', 'FrmArquivarXML')";
                AR.Add(CmdSql);

                // Loads tabela_gs1 prefix ranges in one batch. The numbers are unquoted, so a
                // literal like 019 is read as 19 and leading zeros are not kept. A prefix such as
                // 790 lies inside the row 789–790. The ind_esp column is 0 or 1 as written.
                // tabela_gs1_id is not given, so ids come from the table's own numbering, which
                // the unconditional delete at the end of the list relies on.
                CmdSql = " INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(000, 019, 0, 'GS1 US') " +
                     "  INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(020, 029, 1, 'Números de circulação restrita dentro da região') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(030, 039, 0, 'GS1 US') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(040, 049, 1, 'GS1 Números de circulação restrita dentro da empresa') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(050, 059, 1, 'GS1 US reserved for future use') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(060, 139, 0, 'GS1 US') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(200, 299, 1, 'GS1 Números de circulação restrita dentro da região') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(300, 379, 0, 'GS1 France') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(380, 380, 0, 'GS1 Bulgaria') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(383, 383, 0, 'GS1 Slovenija') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(385, 385, 0, 'GS1 Croatia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(387, 387, 0, 'GS1 BIH (Bosnia-Herzegovina') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(389, 389, 0, 'GS1 Montenegro') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(400, 440, 0, 'GS1 Germany') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(450, 459, 0, 'GS1 Japan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(490, 499, 0, 'GS1 Japan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(460, 469, 0, 'GS1 Russia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(470, 470, 0, 'GS1 Kyrgyzstan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(471, 471, 0, 'GS1 Taiwan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(474, 474, 0, 'GS1 Estonia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(475, 475, 0, 'GS1 Latvia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(476, 476, 0, 'GS1 Azerbaijan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(477, 477, 0, 'GS1 Lithuania') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(479, 479, 0, 'GS1 Sri Lanka') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(480, 480, 0, 'GS1 Philippines') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(481, 481, 0, 'GS1 Belarus') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(482, 482, 0, 'GS1 Ukraine') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(483, 483, 0, 'GS1 Turkmenistan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(484, 484, 0, 'GS1 Moldova') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(485, 485, 0, 'GS1 Armenia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(486, 486, 0, 'GS1 Georgia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(487, 487, 0, 'GS1 Kazakstan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(488, 488, 0, 'GS1 Tajikistan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(489, 489, 0, 'GS1 Hong Kong') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(500, 509, 0, 'GS1 UK') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(520, 521, 0, 'GS1 Association Greece') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(528, 528, 0, 'GS1 Lebanon') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(529, 529, 0, 'GS1 Cyprus') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(530, 530, 0, 'GS1 Albania') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(531, 531, 0, 'GS1 Macedonia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(535, 535, 0, 'GS1 Malta') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(539, 539, 0, 'GS1 Ireland') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(540, 549, 0, 'GS1 Belgium & Luxembourg') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(560, 560, 0, 'GS1 Portugal') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(569, 569, 0, 'GS1 Iceland') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(570, 579, 0, 'GS1 Denmark') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(590, 590, 0, 'GS1 Poland') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(594, 594, 0, 'GS1 Romania') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(599, 599, 0, 'GS1 Hungary') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(600, 601, 0, 'GS1 South Africa') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(603, 603, 0, 'GS1 Ghana') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(604, 604, 0, 'GS1 Senegal') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(608, 608, 0, 'GS1 Bahrain') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(609, 609, 0, 'GS1 Mauritius') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(611, 611, 0, 'GS1 Morocco') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(613, 613, 0, 'GS1 Algeria') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(615, 615, 0, 'GS1 Nigeria') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(616, 616, 0, 'GS1 Kenya') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(618, 618, 0, 'GS1 Ivory Coast') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(619, 619, 0, 'GS1 Tunisia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(620, 620, 0, 'GS1 Tanzania') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(621, 621, 0, 'GS1 Syria') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(622, 622, 0, 'GS1 Egypt') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(623, 623, 0, 'GS1 Brunei') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(624, 624, 0, 'GS1 Libya') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(625, 625, 0, 'GS1 Jordan') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(626, 626, 0, 'GS1 Iran') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(627, 627, 0, 'GS1 Kuwait') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(628, 628, 0, 'GS1 Saudi Arabia') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(629, 629, 0, 'GS1 Emirates') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(640, 649, 0, 'GS1 Finland') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(690, 699, 0, 'GS1 China') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(700, 709, 0, 'GS1 Norway') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(729, 729, 0, 'GS1 Israel') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(730, 739, 0, 'GS1 Sweden') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(740, 740, 0, 'GS1 Guatemala') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(741, 741, 0, 'GS1 El Salvador') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(742, 742, 0, 'GS1 Honduras') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(743, 743, 0, 'GS1 Nicaragua') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(744, 744, 0, 'GS1 Costa Rica') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(745, 745, 0, 'GS1 Panama') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(746, 746, 0, 'GS1 Republica Dominicana') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(750, 750, 0, 'GS1 Mexico') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(754, 755, 0, 'GS1 Canada') " +
                     "   INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(759, 759, 0, 'GS1 Venezuela') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(760, 769, 0, 'GS1 Schweiz, Suisse, Svizzera') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(770, 771, 0, 'GS1 Colombia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(773, 773, 0, 'GS1 Uruguay') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(775, 775, 0, 'GS1 Peru') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(777, 777, 0, 'GS1 Bolivia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(778, 779, 0, 'GS1 Argentina') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(780, 780, 0, 'GS1 Chile') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(784, 784, 0, 'GS1 Paraguay') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(786, 786, 0, 'GS1 Ecuador') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(789, 790, 0, 'GS1 Brasil') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(800, 839, 0, 'GS1 Italy') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(840, 849, 0, 'GS1 Spain') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(850, 850, 0, 'GS1 Cuba') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(858, 858, 0, 'GS1 Slovakia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(859, 859, 0, 'GS1 Czech') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(860, 860, 0, 'GS1 Serbia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(865, 865, 0, 'GS1 Mongolia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(867, 867, 0, 'GS1 North Korea') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(868, 869, 0, 'GS1 Turkey') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(880, 880, 0, 'GS1 South Korea') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(884, 884, 0, 'GS1 Cambodia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(885, 885, 0, 'GS1 Thailand') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(888, 888, 0, 'GS1 Singapore') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(890, 890, 0, 'GS1 India') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(893, 893, 0, 'GS1 Vietnam') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(896, 896, 0, 'GS1 Pakistan') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(899, 899, 0, 'GS1 Indonesia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(900, 919, 0, 'GS1 Austria') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(930, 939, 0, 'GS1 Australia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(940, 949, 0, 'GS1 New Zealand') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(950, 950, 1, 'GS1 Global Office') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(951, 951, 1, 'Numera‡Æo para EPC Tag Data Standard') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(955, 955, 0, 'GS1 Malaysia') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(   958, 958, 0, 'GS1 Macau') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(  960, 969, 1, 'Global Office (GTIN-8s)') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(977, 977, 1, 'Serial publications (ISSN)') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(980, 980, 1, 'Refund receipts') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(981, 984, 1, 'GS1 Coupon identification for common currency areas') " +
                     "    INSERT INTO tabela_gs1(prefixo_inicial, prefixo_final, ind_esp, pais) VALUES(  990, 999, 1, 'GS1 Coupon identification') ";
                AR.Add(CmdSql);

                // Permission pair for freight bills, followed by a grid delete and an
                // eleven-column rebuild.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmConhecimentoFrete', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Conhecimento de Frete', 'R', 'FrmConhecimentoFrete')";
                AR.Add(CmdSql);

                CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmConhecimentoFrete' ";
                AR.Add(CmdSql);

                // Eleven columns ordered 1 to 10 and 11. The aliases are F. for the freight rows
                // and T. for the carrier.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Id', '100', '', '', 'x', '', 'F.nf_entrada_conhecimento_frete_id', 1) " +
                    "     INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Nº Nota', '100', '', '', 'x', '', 'F.numero_nota', 2)	" +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Série', '50', '', '', 'x', '','F.serie' , 3)   " +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Sub Série', '50', '', '', 'x', '','F.subserie' , 4) " +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Modelo', '50', '', '', 'x', '',' F.modelo' , 5) " +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Chave', '150', '', '', 'x', '','F.chavenfe' , 6) " +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Emissão', '100', '', '', 'x', '', 'F.data_emissao', 7) " +
                    "     INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Entrada', '100', '', '', 'x', '', 'F.data_entrada', 8)	" +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Transportadora', '300', '', '', 'x', '','T.razao_social' , 9)   " +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'CFOP', '60', '', '', 'x', '','F.cfop' ,10) " +
                    " INSERT INTO formata_grade VALUES ('FrmConhecimentoFrete', 'Valor', '100', '', '', 'x', '', 'F.valor_nf', 11)	";
                AR.Add(CmdSql);

                // Permission pair for the training-video screen, whose rows are rebuilt just
                // below.
                CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmVideoAula', '', 'R') " +
                        " insert into permissao_modelo VALUES ('Video Aulas - Treinamento', 'R', 'FrmVideoAula')";
                AR.Add(CmdSql);

                // Two flags ('N') that control whether pre-sales and quotes list every company.
                CmdSql = "INSERT INTO config VALUES ('pre_venda_mostrar_todas_empresas','N',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('orcamento_mostrar_todas_empresas','N',1) ";
                AR.Add(CmdSql);

                // Empties video_aula so the fixed ids 1–16 in the next batch can be inserted again
                // without clashing with existing rows.
                CmdSql = "DELETE FROM video_aula";
                AR.Add(CmdSql);

                // Sixteen rows with explicit ids 1–16 between IDENTITY_INSERT ON and OFF, all in
                // one batch.
                CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(1, 'CADASTRO DE USUARIOS/FUNCIONARIOS', 'https://www.youtube.com/watch?v=1yLzhf3cjAI') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(2, 'CADASTRO DE SUB-GRUPOS', 'https://www.youtube.com/watch?v=RiNcKNmRa-s') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(3, 'CADASTRO DE CARGOS ', 'https://www.youtube.com/watch?v=hRnwOW_qfII') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(4, 'CADASTRO DE UNIDADES DE MEDIDAS ', 'https://www.youtube.com/watch?v=9mvn7wy6E5o&index=5&list=UUKMmQikSf9R24BXrz6tp-WA') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(5, 'CADASTRO DE LOCALIZACAO DE PRODUTOS', 'https://www.youtube.com/watch?v=kI1hhhmBX1U&list=UUKMmQikSf9R24BXrz6tp-WA&index=3') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(6, 'CADASTRO DE PROMOÇÃO - PARTE 1', 'https://www.youtube.com/watch?v=rRdJFNIyDGY') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(7, 'CADASTRO DE PROMOÇÃO - PARTE 2', 'https://www.youtube.com/watch?v=rRdJFNIyDGY&index=2&list=UUKMmQikSf9R24BXrz6tp-WA') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(8, 'CARGA DE PREÇOS ', 'https://www.youtube.com/watch?v=xAC71COETjQ') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(9, 'CARGA PARA BALANÇA ', 'https://www.youtube.com/watch?v=2hoR0JSV524') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(10, 'ENTRADAS DE NOTAS - PARTE 1 - MANIFESTAÇÃO/DONWLOAD XML', 'https://www.youtube.com/watch?v=e1C-pWaru5M&list=UUKMmQikSf9R24BXrz6tp-WA&index=11') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(11, 'ENTRADAS DE NOTAS - PARTE 2 - PRE-LANÇAMENTO', 'https://www.youtube.com/watch?v=JnsRoIqnXOg&index=9&list=UUKMmQikSf9R24BXrz6tp-WA') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(12, 'ENTRADAS DE NOTAS - PARTE 3 - REPASSAR ITENS', 'https://www.youtube.com/watch?v=gy1BF8vEO4M&list=UUKMmQikSf9R24BXrz6tp-WA&index=34') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(13, 'ENTRADAS DE NOTAS - PARTE 4 - FECHAMENTO', 'https://www.youtube.com/watch?v=cJxVB5SykVI&index=7&list=UUKMmQikSf9R24BXrz6tp-WA') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(14, 'CADASTRO DE PRODUTOS - PARTE 1 ', 'https://www.youtube.com/watch?v=8liaJOkP37E') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(15, 'CADASTRO DE PRODUTOS - PARTE 2 ', 'https://www.youtube.com/watch?v=2A0U2tXREOc&t=18s') INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(16, 'CADASTRO DE PRODUTOS - PARTE 3 ', 'https://www.youtube.com/watch?v=h8jrhjkG294&t=47s') SET IDENTITY_INSERT[dbo].[video_aula] OFF";
                AR.Add(CmdSql);

                // Ids 17, 18 and 19 are inserted one per batch, each switching IDENTITY_INSERT on
                // for video_aula first, because explicit identity values are refused without it.
                CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(17, 'TREINAMENTO Diamante NFCe - PARTE 1 ', 'https://www.youtube.com/watch?v=7lU3_c4MP8M') ";
                AR.Add(CmdSql);

                CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(18, 'TREINAMENTO Diamante NFCe - PARTE 2 ', 'https://www.youtube.com/watch?v=MxjyqyhTuBE') ";
                AR.Add(CmdSql);

                CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(19, 'TREINAMENTO Diamante PDV - PARTE 1 ', 'https://www.youtube.com/watch?v=2OUJBnhvAzg') ";
                AR.Add(CmdSql);

                // Empty credential settings for a payment integration. The values have to be
                // filled in later.
                CmdSql = "INSERT INTO config VALUES ('id_cliente_gerencia_net','',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('secret_cliente_gerencia_net','',1) ";
                AR.Add(CmdSql);

                // Adds six entry-note grid columns at orders 25–30 without deleting first. Earlier
                // columns for FrmNfEntrada are left as they are.
                CmdSql = " INSERT INTO formata_grade VALUES ('FrmNfEntrada', 'Frete Não Incluso', '120', '', '', 'x', '', 'E.frete_naoincluso_nf', 25) " +
                    "     INSERT INTO formata_grade VALUES ('FrmNfEntrada', 'ST. Não Incluso', '120', '', '', 'x', '', 'E.substituicao_tributacao_nao_incluso_nf', 26)	" +
                         " INSERT INTO formata_grade VALUES ('FrmNfEntrada', 'Despesa. Não Incluso', '120', '', '', 'x', '','E.despesa_naoincluso_nf' , 27)   " +
                         " INSERT INTO formata_grade VALUES ('FrmNfEntrada', 'Seguro. Não Incluso', '120', '', '', 'x', '','E.seguro_naoincluso_nf' , 28) " +
                         " INSERT INTO formata_grade VALUES ('FrmNfEntrada', 'FCP', '120', '', '', 'x', '','E.VALOR_FCP_ST' , 29)   " +
                         " INSERT INTO formata_grade VALUES ('FrmNfEntrada', 'ICMS. Des.', '120', '', '', 'x', '','E.valor_icms_desonerado' , 30)";
                AR.Add(CmdSql);

                // Instalment interval '30' and manifestation download time '15000', both stored as
                // text.
                CmdSql = "INSERT INTO config VALUES ('prazo_parcelas_nfce','30',1) ";
                AR.Add(CmdSql);

                CmdSql = "INSERT INTO config VALUES ('tempo_download_manifestacao','15000',1) ";
                AR.Add(CmdSql);

            }

            // From here on, batches are queued on every call, whatever the module and version.
            // Inserts that succeeded on an earlier run meet existing rows again; if a unique key
            // rejects them, the catch logs the failure and moves on.
            CmdSql = "INSERT INTO config VALUES ('desconto_forma_pagamento','N',1) ";
            AR.Add(CmdSql);

            // Clears the discount-card customer grid first, so rerunning this unconditional
            // section rebuilds the four columns instead of adding more each time.
            CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmPessoaCartao' ";
            AR.Add(CmdSql);

            // Four columns ordered 1–4, joining person (P.), WhatsApp contact (PC2.) and card
            // (PC.) fields.
            CmdSql = " INSERT INTO formata_grade VALUES ('FrmPessoaCartao', 'Id', '80', '', '', 'x', '', 'P.pessoa_id', 1) " +
                "     INSERT INTO formata_grade VALUES ('FrmPessoaCartao', 'Nome', '300', '', '', 'x', '', 'P.nome_pessoa', 2)	" +
                " INSERT INTO formata_grade VALUES ('FrmPessoaCartao', 'WhatsApp', '100', '', '', 'x', '','PC2.WHATSAPP' , 3)   " +
                " INSERT INTO formata_grade VALUES ('FrmPessoaCartao', 'Codígo Cartão', '150', '', '', 'x', '','PC.codigo_cartao' , 4)";
            AR.Add(CmdSql);

            // Permission pair for the discount-card screen. It has no delete before it, so on each
            // run it meets whatever rows earlier runs left.
            CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmPessoaCartao', '', 'R') " +
                " insert into permissao_modelo VALUES ('Cartão de Desconto', 'R', 'FrmPessoaCartao')";
            AR.Add(CmdSql);

            // Clears the discount-card product grid before its five columns are inserted.
            CmdSql = "DELETE FROM formata_grade WHERE NOME_FORM = 'FrmProdutoCartaoDesconto' ";
            AR.Add(CmdSql);

            CmdSql = " INSERT INTO formata_grade VALUES ('FrmProdutoCartaoDesconto', 'Id', '80', '', '', 'x', '', 'PP.produto_cartao_desconto_id', 1) " +
                "     INSERT INTO formata_grade VALUES ('FrmProdutoCartaoDesconto', 'ProdutoId', '100', '', '', 'x', '', 'PP.produto_id', 2)	" +
                " INSERT INTO formata_grade VALUES ('FrmProdutoCartaoDesconto', 'Nome Produto', '300', '', '', 'x', '','p.nome_produto' , 3)   " +
                " INSERT INTO formata_grade VALUES ('FrmProdutoCartaoDesconto', 'Qte Max.', '100', '', '', 'x', '','PP.quantidade_maxima' , 4) " +
                " INSERT INTO formata_grade VALUES ('FrmProdutoCartaoDesconto', 'Desconto %', '100', '', '', 'x', '','pp.percentual_desconto' , 5)";
            AR.Add(CmdSql);

            // Permission pair for discount-card products. It runs every call, like the screen pair
            // above.
            CmdSql = " insert into menu_permissao VALUES (1 , 'S', 'S', 'S', 'S', 'S', 'S', 'FrmProdutoCartaoDesconto', '', 'R') " +
                " insert into permissao_modelo VALUES ('Cartão de Desconto - Produtos', 'R', 'FrmProdutoCartaoDesconto')";
            AR.Add(CmdSql);

            // XML polling time '5', and 'SERVIDOR' as the default terminal for both the
            // concentrator and the XML search.
            CmdSql = "INSERT INTO config VALUES ('tempo_busca_xml','5',1) ";
            AR.Add(CmdSql);

            CmdSql = "INSERT INTO config VALUES ('terminal_concentrador','SERVIDOR',1) ";
            AR.Add(CmdSql);

            CmdSql = "INSERT INTO config VALUES ('terminal_busca_xml','SERVIDOR',1) ";
            AR.Add(CmdSql);

            // Turns the terminal grid's order-3 field into a CASE expression. The doubled quotes
            // become single quotes in the stored text. A terminal with tipo_terminal 2 shows
            // 'PRE-VENDA', and a value outside 0–2 shows NULL. The update rewrites the same text
            // each call, so repeating it leaves the row unchanged.
            CmdSql = "UPDATE formata_grade SET nome_campo = 'TipoTermiNaL = CASE tipo_terminal  WHEN 0 THEN ''PDV'' WHEN 1 THEN ''NFEC'' WHEN 2 THEN ''PRE-VENDA''  END'" +
                     "  WHERE nome_form = 'FrmTerminal' and Ordem = '3'";
            AR.Add(CmdSql);

            // Training videos 20–26, one per batch, each enabling IDENTITY_INSERT for its explicit
            // id. After the first successful run these ids exist, so what later runs do depends on
            // the table's keys.
            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(20, 'Devolução de Nota de Fiscal de Entrada - Completa', 'https://youtu.be/DqerGgQnXYg') ";
            AR.Add(CmdSql);

            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(21, 'Devolução de Nota de Fiscal de Entrada - Parcial', 'https://youtu.be/cN5JrGVV5vQ') ";
            AR.Add(CmdSql);

            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(22, 'Despesas, Frete, Seguro e Substituição Tributária não Inclusa na Nota Fiscal de Entrada', 'https://youtu.be/dyfBnTt3o3w') ";
            AR.Add(CmdSql);

            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(23, 'Como Emitir uma Nota Fiscal de Saída - NFe', 'https://youtu.be/eniM2TeOGhM') ";
            AR.Add(CmdSql);

            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(24, 'Contas a Receber', 'https://youtu.be/VdKA_wXnSqY') ";
            AR.Add(CmdSql);

            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(25, 'Contas a Pagar', 'https://youtu.be/VdKA_wXnSqY') ";
            AR.Add(CmdSql);

            CmdSql = "SET IDENTITY_INSERT[dbo].[video_aula] ON INSERT[dbo].[video_aula]([video_aula_id], [descricao], [link]) VALUES(26, 'Cheques Emitidos', 'https://youtu.be/_2Nexoflrg4') ";
            AR.Add(CmdSql);

            // Margin flag 'N', queued here so it is attempted on every call and not only inside
            // the versioned block.
            CmdSql = "INSERT INTO config VALUES ('nf_entrada_permitir_margem_difente','N',1) ";
            AR.Add(CmdSql);

            // Concentrator poll time '30000' and an empty PDV terminal name.
            CmdSql = "INSERT INTO config VALUES ('tempoconsultaconcentradorpdv','30000',1) ";
            AR.Add(CmdSql);

            CmdSql = "INSERT INTO config VALUES ('terminal_pdv','',1) ";
            AR.Add(CmdSql);

            // Deletes tabela_gs1 rows with ids 124 and 106 on every call. T-SQL accepts DELETE
            // without FROM. Once those rows are gone, the statement affects nothing.
            CmdSql = " DELETE tabela_gs1 WHERE tabela_gs1_id IN (124,106) ";
            AR.Add(CmdSql);

            // Two pre-sale printing flags, both 'N', queued as the last two batches before
            // execution.
            CmdSql = "INSERT INTO config VALUES ('imprimir_segunda_via_pre_venda','N',1) ";
            AR.Add(CmdSql);


            CmdSql = "INSERT INTO config VALUES ('perguntar_impressao_pre_venda','N',1) ";
            AR.Add(CmdSql);


            // Runs the batches in insertion order. Each element comes out of the ArrayList as
            // object and is cast to string by the foreach.
            foreach (string var in AR)
            {
                // One try per batch: a failure in any element never stops the elements after it.
                try
                {
                    // Sends the whole batch text to UteisDB.ExecutaComandoSQl. A string holding
                    // several INSERTs reaches the database as a single command.
                    UteisDB.ExecutaComandoSQl(var.ToString());
                }
                catch (Exception Ex)
                {
                    // Only the exception message is logged, with the method name in front. The
                    // failing SQL text is not included, so a log line does not say which batch
                    // failed.
                    UteisForms.ArquivoLog(Tlog, "ExecutarInsert_Update_Registros : " + Ex.Message);
                }
            }


            // Runs after every batch above, so it sees their effects. It counts products whose
            // cfop_entrada is the empty string; NULL values do not satisfy = '' and are not
            // counted. NOLOCK reads without waiting for locks. This call is outside the try, so an
            // exception here reaches the caller.
            if (UteisForms.RetornaTotalRegistros("SELECT COUNT(*) as tReg from produto (NOLOCK) WHERE cfop_entrada = ''") > 0)
            {
                // Called only when at least one product has an empty cfop_entrada. With a count of
                // 0, the method ends without reprocessing.
                UteisReprocessa.reprocessa_produtos_cfop_cst_vasio();
            }

        }

    }
}
