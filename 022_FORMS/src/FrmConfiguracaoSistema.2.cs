/*
 * Fills a settings form from stored key/value records. It opens a SQL Server connection, asks
 * ConfiguracaoSistemaDAO for the records of the current company, and walks them in the order they
 * come back. For each record, Parametro is compared with a long run of literal keys, and a match
 * copies ValorParametro into one control: Checked for flags, Text for free values, and
 * SelectedValue or SelectedIndex for lookups. The only state is the form's controls, so a key with
 * no record, or a value the code ignores, leaves the control as it was before the call. Any
 * exception ends the walk and is shown in a message box.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using DB;
using DAO;
using POJOS;
using UTEIS;

namespace FORMS
{
    public partial class FrmConfiguracaoSistema : Form
    {
        /// <summary>
        /// Loads every stored setting into its control in one pass. It returns nothing and reports
        /// failure only through the message box in the catch. The combo boxes that receive ids or
        /// indexes must already hold their items when this runs, because the code assigns
        /// SelectedValue and SelectedIndex directly and never adds items.
        /// </summary>
        private void carregaConfiguracaoSistema()
        {
            // A single try covers the connection, the query and every assignment below. A failure
            // at record 40 of 200, such as a bad number in Convert.ToInt32, skips the other 160
            // records. Controls already filled keep their new values, and the rest keep their
            // earlier state.
            try
            {
                // ConexaoSql is created fresh for each load, and its Open result is the only
                // connection used here. Nothing is cached between calls, so each reload reads
                // current data.
                ConexaoSql con = new ConexaoSql();
                // The using block disposes the SqlConnection when control leaves it, including
                // when an exception jumps to the catch. Disposal still happens if con.Close below
                // is skipped.
                using (SqlConnection conn = con.Open())
                {
                    // The DAO gets the open connection rather than opening its own. It has to be
                    // created and enumerated inside this using block, while conn is still open.
                    ConfiguracaoSistemaDAO configuracaoSistemaDAO = new ConfiguracaoSistemaDAO(conn);

                    foreach (ConfiguracaoSistema configuracaoSistema in configuracaoSistemaDAO.TodosRegistros(UteisEmpresa.IdEmpresa))
                    {
                        // This is the first of the two-branch flag blocks. Exactly "S" checks the
                        // box, and any other value unchecks it, including "", "N", "s" and null.
                        // So a stored flag always overrides the designer default for these keys.
                        if (configuracaoSistema.Parametro == "preco_minimo_igual_preco_custo")
                        {
                            // String == here is an ordinal, case-sensitive comparison that does
                            // not throw on null. A null ValorParametro fails the test and goes to
                            // the else branch, which unchecks the box.
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_preco_minimo_igual_preco_custo.Checked = true;
                            else
                                ctl_preco_minimo_igual_preco_custo.Checked = false;
                        }

                        // Same two-branch rule. A value stored as "S " with a trailing space is
                        // not "S", so it unchecks the box.
                        if (configuracaoSistema.Parametro == "calcular_custo_medio_ponderado")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_calcular_custo_medio_ponderado.Checked = true;
                            else
                                ctl_calcular_custo_medio_ponderado.Checked = false;
                        }

                        // Same two-branch flag. Only the exact one-letter "S" turns it on.
                        if (configuracaoSistema.Parametro == "verifica_estoque_pre_venda_aberta")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_verifica_estoque_pre_venda_aberta.Checked = true;
                            else
                                ctl_verifica_estoque_pre_venda_aberta.Checked = false;
                        }

                        // This is the first plain text copy. The stored string goes into Text
                        // unchanged, with no trimming or validation. A null value leaves the box
                        // empty, because setting a Control's Text to null yields an empty string.
                        if (configuracaoSistema.Parametro == "url_mercafacil_pdv")
                        {
                            ctl_url_mercafacil_pdv.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy into a text box. An empty stored value clears whatever the
                        // box showed before.
                        if (configuracaoSistema.Parametro == "url_delivery_north")
                        {
                            ctl_url_delivery_north.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy. The value is shown exactly as stored, with no masking or
                        // conversion here.
                        if (configuracaoSistema.Parametro == "token_integracao_pdv_mercafacil")
                        {
                            ctl_token_integracao_pdv_mercafacil.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy. This and the five keys after it share the "pix_" prefix,
                        // and each fills its own text box.
                        if (configuracaoSistema.Parametro == "pix_integradora")
                        {
                            ctl_pix_integradora.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy into its own text box, independent of the previous key.
                        if (configuracaoSistema.Parametro == "pix_token")
                        {
                            ctl_pix_token.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy. The key differs from the previous one only by its "basic"
                        // suffix, and each must match exactly.
                        if (configuracaoSistema.Parametro == "pix_tokenbasic")
                        {
                            ctl_pix_tokenbasic.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy into the text box for this key.
                        if (configuracaoSistema.Parametro == "pix_chave")
                        {
                            ctl_pix_chave.Text = configuracaoSistema.ValorParametro;
                        }

                        // The value is copied as text with no numeric check here. A stored "abc"
                        // appears as "abc", and a stored "30" appears as "30".
                        if (configuracaoSistema.Parametro == "pix_timeout")
                        {
                            ctl_pix_timeout.Text = configuracaoSistema.ValorParametro;
                        }

                        // Two-branch flag. "S" checks the box, and anything else clears it.
                        if (configuracaoSistema.Parametro == "imprimir_saldo_comprovante_debito")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_imprimir_saldo_comprovante_debito.Checked = true;
                            else
                                ctl_imprimir_saldo_comprovante_debito.Checked = false;
                        }

                        // Two-branch flag. It is independent of the previous key even though the
                        // names overlap, and each has its own control.
                        if (configuracaoSistema.Parametro == "imprimir_comprovante_debito_segunda_via")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_imprimir_comprovante_debito_segunda_via.Checked = true;
                            else
                                ctl_imprimir_comprovante_debito_segunda_via.Checked = false;
                        }

                        // Verbatim copy into the text box for this key.
                        if (configuracaoSistema.Parametro == "token_mercafacil")
                        {
                            ctl_token_mercafacil.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy. The stored string appears in full, unchanged.
                        if (configuracaoSistema.Parametro == "secret_key_mercafacil")
                        {
                            ctl_secret_key_mercafacil.Text = configuracaoSistema.ValorParametro;
                        }

                        // The outer if has no braces, so the inner if is its whole body. The
                        // empty-string guard is needed because Convert.ToInt32("") throws
                        // FormatException, which would end the load. An empty value leaves the
                        // combo on its current selection.
                        if (configuracaoSistema.Parametro == "natureza_operacao_baixa_insumos")
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                // Convert.ToInt32 turns "12" into the int 12, and the combo
                                // selects the item whose value matches. A null value passes the ""
                                // guard and converts to 0. A non-numeric value such as "x" throws
                                // and ends the load.
                                ctl_natureza_operacao_baixa_insumos.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                            }

                        // Same guarded id lookup as above, for a second combo box.
                        if (configuracaoSistema.Parametro == "natureza_operacao_entrada_producao")
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                // The stored text is turned into an int before it is assigned, as
                                // in the previous lookup. An empty value is skipped by the guard
                                // just above.
                                ctl_natureza_operacao_entrada_producao.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                            }

                        // The single statement under this if is its whole body, so no braces are
                        // needed. The value is copied as text.
                        if (configuracaoSistema.Parametro == "cfop_baixa_insumos")
                            ctl_cfop_baixa_insumos.Text = configuracaoSistema.ValorParametro;

                        // Text copy for the matching key, with no conversion.
                        if (configuracaoSistema.Parametro == "cfop_entrada_producao")
                            ctl_cfop_entrada_producao.Text = configuracaoSistema.ValorParametro;

                        // The value is shown as text, not parsed. A stored "2" appears as "2".
                        if (configuracaoSistema.Parametro == "quantidade_via_nota_entrega")
                            ctl_quantidade_via_nota_entrega.Text = configuracaoSistema.ValorParametro;

                        // Text copy into the terminal field for this key.
                        if (configuracaoSistema.Parametro == "terminal_concentrador_comandas")
                            ctl_terminal_concentrador_comandas.Text = configuracaoSistema.ValorParametro;

                        // Text copy. This key is written without underscores, and it must match
                        // the stored row exactly.
                        if (configuracaoSistema.Parametro == "tempoconsultaconcentradorcomandas")
                            txtTempoConsultaConcentradorComandas.Text = configuracaoSistema.ValorParametro;

                        // The blank line does not end the if. The inner if/else is the outer if's
                        // body, and the else pairs with the inner if, so records with other keys
                        // do nothing here. Adding a statement between the two ifs would break that
                        // pairing.
                        if (configuracaoSistema.Parametro == "mostrar_debito_cliente_todas_empresas")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                // Reached only when the key matched and the value is exactly "S".
                                ctl_mostrar_debito_cliente_todas_emrpesas.Checked = true;
                            }
                            else
                            {
                                // Reached only when the key matched and the value is anything
                                // other than "S", including "" or null.
                                ctl_mostrar_debito_cliente_todas_emrpesas.Checked = false;
                            }

                        // Same unbraced pattern: the key test wraps an if/else on the value. For
                        // other keys, neither branch runs.
                        if (configuracaoSistema.Parametro == "carregar_concentrador_comandas")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                // "S" turns the option on.
                                ctl_carregar_concentrador_comandas.Checked = true;
                            }
                            else
                            {
                                ctl_carregar_concentrador_comandas.Checked = false;
                            }

                        // Here the inner if follows directly with no blank line, and the behaviour
                        // is the same as in the unbraced blocks above.
                        if (configuracaoSistema.Parametro == "bloquear_campo_quantidade")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_bloquear_campo_quantidade.Checked = true;
                            }
                            else
                            {
                                ctl_bloquear_campo_quantidade.Checked = false;
                            }

                        // Two-branch flag written without outer braces. Only a matching key
                        // reaches the inner test.
                        if (configuracaoSistema.Parametro == "cadastro_cliente_app")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_cadastro_cliente_app.Checked = true;
                            }
                            else
                            {
                                ctl_cadastro_cliente_app.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box, and every other value unchecks it.
                        if (configuracaoSistema.Parametro == "consultar_base_north")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_consultar_base_north.Checked = true;
                            }
                            else
                            {
                                ctl_consultar_base_north.Checked = false;
                            }

                        // Two-branch flag. An empty stored value clears the box rather than
                        // leaving it untouched.
                        if (configuracaoSistema.Parametro == "embutir_icms_transferencia")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_embutir_icms_transferencia.Checked = true;
                            }
                            else
                            {
                                ctl_embutir_icms_transferencia.Checked = false;
                            }

                        // Two-branch flag. The control follows the stored value on each load.
                        if (configuracaoSistema.Parametro == "bloquear_cst_cfop_nf_entrada")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_bloquear_cst_cfop_nf_entrada.Checked = true;
                            }
                            else
                            {
                                ctl_bloquear_cst_cfop_nf_entrada.Checked = false;
                            }

                        // Two-branch flag. Exact, case-sensitive match on "S".
                        if (configuracaoSistema.Parametro == "controle_entregas")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_controle_entregas.Checked = true;
                            }
                            else
                            {
                                ctl_controle_entregas.Checked = false;
                            }

                        // Two-branch flag. A lowercase "s" counts as off.
                        if (configuracaoSistema.Parametro == "balanca_ler_produto_id")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_balanca_ler_produto_id.Checked = true;
                            }
                            else
                            {
                                ctl_balanca_ler_produto_id.Checked = false;
                            }

                        // Two-branch flag for the key "ativar_log".
                        if (configuracaoSistema.Parametro == "ativar_log")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_ativar_log.Checked = true;
                            }
                            else
                            {
                                ctl_ativar_log.Checked = false;
                            }

                        // A braced version of the same rule. The outer braces change nothing,
                        // because the inner if/else is still the only statement.
                        if (configuracaoSistema.Parametro == "fixar_margem_padrao")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_fixar_margem_padrao.Checked = true;
                            }
                            else
                            {
                                ctl_fixar_margem_padrao.Checked = false;
                            }
                        }

                        // Two-branch flag, unbraced again. The else belongs to the inner value
                        // test.
                        if (configuracaoSistema.Parametro == "partes_boi_calculo_pv")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_partes_boi_calculo_pv.Checked = true;
                            }
                            else
                            {
                                ctl_partes_boi_calculo_pv.Checked = false;
                            }

                        // Braced two-branch flag. "S" means checked, anything else means
                        // unchecked.
                        if (configuracaoSistema.Parametro == "alterar_fornecedor_produto")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_alterar_fornecedor_produto.Checked = true;
                            }
                            else
                            {
                                ctl_alterar_fornecedor_produto.Checked = false;
                            }
                        }

                        // Braced two-branch flag. As with the others, a missing record for this
                        // key leaves the box in its earlier state.
                        if (configuracaoSistema.Parametro == "preco_promocao_direto")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_preco_promocao_direto.Checked = true;
                            }
                            else
                            {
                                ctl_preco_promocao_direto.Checked = false;
                            }
                        }

                        // Two-branch flag. The key string must be matched exactly as written,
                        // because the comparison is ordinal.
                        if (configuracaoSistema.Parametro == "informar_nome_arquiva_venda")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_informar_nome_arquiva_venda.Checked = true;
                            }
                            else
                            {
                                ctl_informar_nome_arquiva_venda.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "notificacao_produto_validade")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_notificacao_produto_validade.Checked = true;
                            }
                            else
                            {
                                ctl_notificacao_produto_validade.Checked = false;
                            }

                        // Verbatim copy. The value goes to Text as stored, and no file or image is
                        // loaded here.
                        if (configuracaoSistema.Parametro == "imagem_fundo")
                        {
                            ctl_imagem_fundo.Text = configuracaoSistema.ValorParametro;
                        }

                        // Two-branch flag. The else pairs with the inner value test.
                        if (configuracaoSistema.Parametro == "informar_lugar")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_informar_lugar.Checked = true;
                            }
                            else
                            {
                                ctl_informar_lugar.Checked = false;
                            }

                        // The key suggests a count, but the value is read as a flag: "S" checks
                        // the box, and any other value, even "4", unchecks it.
                        if (configuracaoSistema.Parametro == "quantidade_pessoas")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_quantidade_pessoas.Checked = true;
                            }
                            else
                            {
                                ctl_quantidade_pessoas.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "modo_venda_rapido")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_modo_venda_rapido.Checked = true;
                            }
                            else
                            {
                                ctl_modo_venda_rapido.Checked = false;
                            }

                        // The value goes into Text, not Checked. A stored "S" appears as the
                        // letter S.
                        if (configuracaoSistema.Parametro == "calcular_custo_medio_com_base_ultimas_compras")
                            ctl_calcular_custo_medio_com_base_ultimas_compras.Text = configuracaoSistema.ValorParametro;

                        // Two-branch flag. Only exact "S" checks the box.
                        if (configuracaoSistema.Parametro == "calcular_preco_venda_com_base_custo_medio")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_calcular_preco_venda_com_base_custo_medio.Checked = true;
                            }
                            else
                            {
                                ctl_calcular_preco_venda_com_base_custo_medio.Checked = false;
                            }

                        // Two-branch flag for the key "unificar_precos_todas_lojas".
                        if (configuracaoSistema.Parametro == "unificar_precos_todas_lojas")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_unificar_precos_todas_lojas.Checked = true;
                            }
                            else
                            {
                                ctl_unificar_precos_todas_lojas.Checked = false;
                            }

                        // Two-branch flag. Any value other than "S" leaves the box cleared.
                        if (configuracaoSistema.Parametro == "conferencia_peso")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_conferencia_peso.Checked = true;
                            }
                            else
                            {
                                ctl_conferencia_peso.Checked = false;
                            }

                        // Text copy with no range check. A stored "0" or "-5" appears as written.
                        if (configuracaoSistema.Parametro == "quantidade_maxima_item")
                        {
                            ctl_quantidade_maxima_item.Text = configuracaoSistema.ValorParametro;
                        }

                        // The index is taken straight from the stored text, with no empty-string
                        // guard. "1" selects the second item, and "-1" clears the selection. ""
                        // throws FormatException, and a number at or past the item count throws
                        // ArgumentOutOfRangeException. Either one stops the whole load.
                        if (configuracaoSistema.Parametro == "provedor_oledb_excel")
                        {
                            ctl_provedor_oledb_excel.SelectedIndex = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Two-branch flag. The inner if follows the key test with no blank line,
                        // with the same meaning as the other unbraced blocks.
                        if (configuracaoSistema.Parametro == "calc_pv_nao_aproveitar_cred_piscofins_icms")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_calc_pv_nao_aproveitar_cred_piscofins_icms.Checked = true;
                            }
                            else
                            {
                                ctl_calc_pv_nao_aproveitar_cred_piscofins_icms.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "escolher_modelo_nfe_devolucao_pdv")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_escolher_modelo_nfe_devolucao_pdv.Checked = true;
                            }
                            else
                            {
                                ctl_escolher_modelo_nfe_devolucao_pdv.Checked = false;
                            }

                        // Two-branch flag. The key is matched exactly as spelled.
                        if (configuracaoSistema.Parametro == "gerar_conta_filha_com_data_vecimento_original")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_gerar_conta_filha_com_data_vecimento_original.Checked = true;
                            }
                            else
                            {
                                ctl_gerar_conta_filha_com_data_vecimento_original.Checked = false;
                            }

                        // Two-branch flag. Only exact "S" turns it on.
                        if (configuracaoSistema.Parametro == "fechar_pre_venda_data_anterior")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_fechar_pre_venda_data_anterior.Checked = true;
                            }
                            else
                            {
                                ctl_fechar_pre_venda_data_anterior.Checked = false;
                            }

                        // Two-branch flag. Its else runs only for this key.
                        if (configuracaoSistema.Parametro == "lancar_conta_corrente_fechamento_venda")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_lancar_conta_corrente_fechamento_venda.Checked = true;
                            }
                            else
                            {
                                ctl_lancar_conta_corrente_fechamento_venda.Checked = false;
                            }

                        // Two-branch flag for the key "tela_caixa_livre".
                        if (configuracaoSistema.Parametro == "tela_caixa_livre")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_tela_caixa_livre.Checked = true;
                            }
                            else
                            {
                                ctl_tela_caixa_livre.Checked = false;
                            }

                        // Two-branch flag. Any value other than "S" unchecks it.
                        if (configuracaoSistema.Parametro == "cubagem_automatica")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_cubagem_automatica.Checked = true;
                            }
                            else
                            {
                                ctl_cubagem_automatica.Checked = false;
                            }

                        // The stored key and the control name are spelled differently. Only the
                        // key string decides the match, so renaming either one in isolation
                        // changes nothing here.
                        if (configuracaoSistema.Parametro == "certificado_tsl")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_certificado_tls.Checked = true;
                            }
                            else
                            {
                                ctl_certificado_tls.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "bloquear_edicao_cliente")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_bloquear_edicao_cliente.Checked = true;
                            }
                            else
                            {
                                ctl_bloquear_edicao_cliente.Checked = false;
                            }

                        #region ck_acbrLib

                        // The keys in this region share the "acbr_" prefix. They fill settings
                        // that later blocks do not touch.
                        if (configuracaoSistema.Parametro == "acbr_ajustar_aut_nfe")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ckbAjustarAut_NFe.Checked = true;
                            }
                            else
                            {
                                ckbAjustarAut_NFe.Checked = false;
                            }
                        }
                        // Assigned through Text, so the stored string goes in as written rather
                        // than as a parsed number. This region's four numeric-looking keys all
                        // follow this pattern.
                        if (configuracaoSistema.Parametro == "acbr_timeout_nfe")
                        {
                            nudTimeOut_NFe.Text = configuracaoSistema.ValorParametro;
                        }
                        // Text copy. A blank stored value clears the field.
                        if (configuracaoSistema.Parametro == "acbr_aguardar_nfe")
                        {
                            nudAguardar_NFe.Text = configuracaoSistema.ValorParametro;
                        }
                        // Text copy of the stored count, not converted.
                        if (configuracaoSistema.Parametro == "acbr_tentativas_nfe")
                        {
                            nudTentativas_NFe.Text = configuracaoSistema.ValorParametro;
                        }
                        // Text copy of the stored interval.
                        if (configuracaoSistema.Parametro == "acbr_intervalo_nfe")
                        {
                            nudIntervalos_NFe.Text = configuracaoSistema.ValorParametro;
                        }
                        // The stored path is shown as text. Nothing here checks that the file
                        // exists.
                        if (configuracaoSistema.Parametro == "acbr_caminho_certificado")
                        {
                            txtCertPath.Text = configuracaoSistema.ValorParametro;
                        }
                        // Verbatim copy of the stored value into its text box.
                        if (configuracaoSistema.Parametro == "acbr_senha_certificado")
                        {
                            txtCertPassword.Text = configuracaoSistema.ValorParametro;
                        }
                        // Verbatim copy into the number field for this key.
                        if (configuracaoSistema.Parametro == "acbr_numero_certificado")
                        {
                            txtCertNumero.Text = configuracaoSistema.ValorParametro;
                        }
                        // Verbatim copy. The stored string may be long, and it is placed
                        // unchanged.
                        if (configuracaoSistema.Parametro == "acbr_dadospfx_certificado")
                        {
                            txtDadosPFX.Text = configuracaoSistema.ValorParametro;
                        }
                        // The selection is restored by assigning Text. The matching item is found
                        // by its displayed text, not by an index.
                        if (configuracaoSistema.Parametro == "acbr_cript")
                        {
                            cmbCrypt.Text = configuracaoSistema.ValorParametro;
                        }
                        // Set through Text, like the previous combo, so the stored text must equal
                        // an item's text to pick it.
                        if (configuracaoSistema.Parametro == "acbr_httplib")
                        {
                            cmbHttp.Text = configuracaoSistema.ValorParametro;
                        }
                        // Set through Text. The last key of this region.
                        if (configuracaoSistema.Parametro == "acbr_xmlsign")
                        {
                            cmbXmlSign.Text = configuracaoSistema.ValorParametro;
                        }

                        #endregion

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "separar_promocao_semanal")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_separar_promocao_semanal.Checked = true;
                            }
                            else
                            {
                                ctl_separar_promocao_semanal.Checked = false;
                            }

                        // The blank line between the key test and the assignment does not matter.
                        // The assignment is still the if's only statement.
                        if (configuracaoSistema.Parametro == "codigo_receita_sped_fiscal")

                            ctl_codigo_receita_sped_fiscal.Text = configuracaoSistema.ValorParametro;

                        // Text copy. Multi-line or long text is kept as stored.
                        if (configuracaoSistema.Parametro == "texto_rodape_orcamento")
                            ctl_texto_rodape_orcamento.Text = configuracaoSistema.ValorParametro;

                        // Two controls are set as a pair. "C" checks the first and clears the
                        // second, and any other value, including "" or null, does the reverse. So
                        // one of the two is always on after this key is read.
                        if (configuracaoSistema.Parametro == "cartao_fidelidade_tipo")
                            if (configuracaoSistema.ValorParametro == "C")
                            {
                                // Both controls are set in each branch, so neither depends on the
                                // other's earlier state.
                                ctl_tipo_cartao_fidelidade_acada.Checked = true;
                                // The partner is cleared explicitly rather than left to any
                                // automatic grouping.
                                ctl_tipo_cartao_fidelidade_acima.Checked = false;
                            }
                            else
                            {
                                // The fallback for any value other than "C". An unexpected "X"
                                // also lands here.
                                ctl_tipo_cartao_fidelidade_acima.Checked = true;
                                // The first control is cleared to keep the pair mutually
                                // exclusive.
                                ctl_tipo_cartao_fidelidade_acada.Checked = false;
                            }

                        // Two-branch flag. The else belongs to the value test.
                        if (configuracaoSistema.Parametro == "solicitar_senha_vendedor")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_solicitar_senha_vendedor.Checked = true;
                            }
                            else
                            {
                                ctl_solicitar_senha_vendedor.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "usar_caracter_coringa_pesquisa")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_usar_caracter_coringa_pesquisa.Checked = true;
                            }
                            else
                            {
                                ctl_usar_caracter_coringa_pesquisa.Checked = false;
                            }

                        // Two-branch flag for the key "vincular_forma_pagamento_tipo_venda".
                        if (configuracaoSistema.Parametro == "vincular_forma_pagamento_tipo_venda")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_vincular_forma_pagamento_tipo_venda.Checked = true;
                            }
                            else
                            {
                                ctl_vincular_forma_pagamento_tipo_venda.Checked = false;
                            }

                        // A four-way choice. "S", "C" and "P" each pick one control, and any other
                        // value picks the fourth. Every branch sets all four, so exactly one is
                        // checked. Example: "" falls through to the last branch.
                        if (configuracaoSistema.Parametro == "margem_grupo_subgrupo")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                // "S" selects this option, and the three lines after it clear the
                                // rest.
                                ctl_margem_por_subgrupo.Checked = true;
                                ctl_margem_por_grupo.Checked = false;
                                ctl_margem_por_categoria.Checked = false;
                                ctl_margem_por_produto.Checked = false;
                            }

                            else
                                if (configuracaoSistema.ValorParametro == "C")
                                {
                                    // "C" selects this option. All four are assigned, so the
                                    // outcome does not depend on what was checked before.
                                    ctl_margem_por_categoria.Checked = true;
                                    ctl_margem_por_subgrupo.Checked = false;
                                    ctl_margem_por_grupo.Checked = false;
                                    ctl_margem_por_produto.Checked = false;
                                }
                                else
                                    if (configuracaoSistema.ValorParametro == "P")
                                    {
                                        // "P" selects the last option in the list, and the others
                                        // are cleared first.
                                        ctl_margem_por_categoria.Checked = false;
                                        ctl_margem_por_subgrupo.Checked = false;
                                        ctl_margem_por_grupo.Checked = false;
                                        ctl_margem_por_produto.Checked = true;
                                    }
                                    else
                                    {
                                        // The default for every other value, such as "", "G" or
                                        // null. This is the only branch that checks this control.
                                        ctl_margem_por_grupo.Checked = true;
                                        ctl_margem_por_subgrupo.Checked = false;
                                        ctl_margem_por_categoria.Checked = false;
                                        ctl_margem_por_produto.Checked = false;
                                    }
                        }

                        // Text copy. The value is not parsed, so "120,5" and "120.5" both appear
                        // as typed.
                        if (configuracaoSistema.Parametro == "tamanho_loja_m2")
                        {
                            ctl_tamanho_loja_m2.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored count.
                        if (configuracaoSistema.Parametro == "qte_funcionarios")
                        {
                            ctl_qte_funcionarios.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy. This and the next two keys fill three separate fields with no
                        // check that they relate to each other.
                        if (configuracaoSistema.Parametro == "curva_abc_a")
                        {
                            ctl_curva_abc_a.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy for the second of the three fields.
                        if (configuracaoSistema.Parametro == "curva_abc_b")
                        {
                            ctl_curva_abc_b.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy for the third of the three fields.
                        if (configuracaoSistema.Parametro == "curva_abc_c")
                        {
                            ctl_curva_abc_c.Text = configuracaoSistema.ValorParametro;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "dre_despesas_origem_cp")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_dre_despesas_origem_cp.Checked = true;
                            else
                                ctl_dre_despesas_origem_cp.Checked = false;
                        }

                        // Two-branch flag. Its else applies only when the key matched.
                        if (configuracaoSistema.Parametro == "imprimir_recebimento_fechamento")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_recebimento_fechamento.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_recebimento_fechamento.Checked = false;
                            }

                        // The key uses the singular form and the control the plural. The key
                        // string alone decides the match.
                        if (configuracaoSistema.Parametro == "imprimir_sangria_fechamento")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_sangrias_fechamento.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_sangrias_fechamento.Checked = false;
                            }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "imprimir_fantasia_cabecalho")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_fantasia_cabecalho.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_fantasia_cabecalho.Checked = false;
                            }

                        // Two-branch flag. Only exact "S" turns it on.
                        if (configuracaoSistema.Parametro == "exibir_todas_empresas_login")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_exibir_todas_empresas_login.Checked = true;
                            }
                            else
                            {
                                ctl_exibir_todas_empresas_login.Checked = false;
                            }

                        // Two-branch flag. The key differs from the previous one only in its
                        // middle word, and each reaches its own box.
                        if (configuracaoSistema.Parametro == "exibir_fantasia_login")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_exibir_fantasia_login.Checked = true;
                            }
                            else
                            {
                                ctl_exibir_fantasia_login.Checked = false;
                            }

                        // Text copy. The blank line after the if does not detach the assignment.
                        if (configuracaoSistema.Parametro == "aviso_contingencia")

                            ctl_aviso_contingencia.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate, unparsed.
                        if (configuracaoSistema.Parametro == "aliquota_icms_interna")
                            ctl_aliquota_icms_interna.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored path, after a blank line that does not end the
                        // if.
                        if (configuracaoSistema.Parametro == "caminho_integrador_scanntech")

                            ctl_caminho_integrador_scanntech.Text = configuracaoSistema.ValorParametro;

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "carregar_integrador_scanntech")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_carregar_integrador_scanntech.Checked = true;
                            }
                            else
                            {
                                ctl_carregar_integrador_scanntech.Checked = false;
                            }

                        // This and the following keys share one prefix. Each is a text copy into
                        // its own field.
                        if (configuracaoSistema.Parametro == "scantech_codigo_local")

                            ctl_scantech_codigo_local.Text = configuracaoSistema.ValorParametro;

                        if (configuracaoSistema.Parametro == "scantech_codigo_empresa")

                            ctl_scantech_codigo_empresa.Text = configuracaoSistema.ValorParametro;

                        // Text copy. An empty stored value clears the field.
                        if (configuracaoSistema.Parametro == "scantech_login")

                            ctl_scantech_login.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored value, as is.
                        if (configuracaoSistema.Parametro == "scantech_senha")

                            ctl_scantech_senha.Text = configuracaoSistema.ValorParametro;

                        // Text copy, not converted to a number.
                        if (configuracaoSistema.Parametro == "scantech_timeout")

                            ctl_scantech_timeout.Text = configuracaoSistema.ValorParametro;

                        // Text copy. Unlike the neighbouring blocks, there is no blank line after
                        // the if, with the same result.
                        if (configuracaoSistema.Parametro == "scantech_intervalo_tempo")
                            ctl_scantech_intervalo_tempo.Text = configuracaoSistema.ValorParametro;

                        // The key ends in "_url_1" while the control ends in "url1". Only the
                        // quoted key must match the stored row.
                        if (configuracaoSistema.Parametro == "scantech_url_1")

                            ctl_scantech_url1.Text = configuracaoSistema.ValorParametro;

                        if (configuracaoSistema.Parametro == "scantech_url_2")

                            ctl_scantech_url2.Text = configuracaoSistema.ValorParametro;

                        if (configuracaoSistema.Parametro == "scantech_url_3")

                            ctl_scantech_url3.Text = configuracaoSistema.ValorParametro;

                        // The last of the four URL keys, copied into the fourth field.
                        if (configuracaoSistema.Parametro == "scantech_url_4")
                            ctl_scantech_url4.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored path.
                        if (configuracaoSistema.Parametro == "caminho_txt_pre_venda")
                            ctl_caminho_txt_pre_venda.Text = configuracaoSistema.ValorParametro;

                        // The stored key carries a "_mobile" suffix that the control's name lacks.
                        // The matching uses only the quoted key.
                        if (configuracaoSistema.Parametro == "saldo_inicial_conta_corrente_mobile")
                        {
                            ctl_saldo_inicial_conta_corrente.Text = configuracaoSistema.ValorParametro;
                        }

                        // Braced two-branch flag. "S" checks the box, and anything else clears it.
                        if (configuracaoSistema.Parametro == "pdv_mostrar_produtos_sem_estoque")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_pdv_mostrar_produtos_sem_estoque.Checked = true;
                            else
                                ctl_pdv_mostrar_produtos_sem_estoque.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "verificar_limite_lanc_item")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_verificar_limite_lanc_item.Checked = true;
                            }
                            else
                            {
                                ctl_verificar_limite_lanc_item.Checked = false;
                            }
                        }


                        // Two-branch flag. The blank lines above it do not matter.
                        if (configuracaoSistema.Parametro == "bloquear_desconto_venda_prazo")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_bloquear_desconto_venda_prazo.Checked = true;
                            }
                            else
                            {
                                ctl_bloquear_desconto_venda_prazo.Checked = false;
                            }
                        }

                        // Two-branch flag. The key is matched exactly as written.
                        if (configuracaoSistema.Parametro == "carga_smpartphone_conta_receber_todas_empresas")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_carga_smpartphone_conta_receber_todas_empresas.Checked = true;
                            }
                            else
                            {
                                ctl_carga_smpartphone_conta_receber_todas_empresas.Checked = false;
                            }
                        }

                        // Two-branch flag. It is independent of the earlier certificate flag, and
                        // each has its own key and control.
                        if (configuracaoSistema.Parametro == "certificado_ssl")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_certificado_ssl.Checked = true;
                            }
                            else
                            {
                                ctl_certificado_ssl.Checked = false;
                            }
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "imprimir_ean_bobina")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_ean_bobina.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_ean_bobina.Checked = false;
                            }
                        }

                        // Two-branch flag for the key "imprimir_localizacao".
                        if (configuracaoSistema.Parametro == "imprimir_localizacao")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_localizacao.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_localizacao.Checked = false;
                            }
                        }

                        // Two-branch flag. Any value other than "S" unchecks the box.
                        if (configuracaoSistema.Parametro == "mostrar_local_estoque_empresas")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_mostrar_local_estoque_empresas.Checked = true;
                            }
                            else
                            {
                                ctl_mostrar_local_estoque_empresas.Checked = false;
                            }
                        }

                        // The key has a "mobile_" prefix that the control's name lacks. The key
                        // string alone decides the match.
                        if (configuracaoSistema.Parametro == "mobile_vendedor_grupo_produtos")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_vendedor_grupo_produtos.Checked = true;
                            }
                            else
                            {
                                ctl_vendedor_grupo_produtos.Checked = false;
                            }
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "ativar_conta_corrente_mobile")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_ativar_conta_corrente_mobile.Checked = true;
                            }
                            else
                            {
                                ctl_ativar_conta_corrente_mobile.Checked = false;
                            }
                        }

                        // Text copy. A stored "10" appears as "10", with no percent handling here.
                        if (configuracaoSistema.Parametro == "taxa_servico")
                            ctl_taxa_servico.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored value.
                        if (configuracaoSistema.Parametro == "reducao_base_calculo_icms")
                            ctl_reducao_base_calculo_icms.Text = configuracaoSistema.ValorParametro;


                        // Text copy. It has its own key, separate from the rate just above.
                        if (configuracaoSistema.Parametro == "texto_reducao_base_calculo_icms")
                            ctl_texto_reducao_base_calculo_icms.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored justification text.
                        if (configuracaoSistema.Parametro == "contingencia_nfe_justificativa")
                            txtXjust.Text = configuracaoSistema.ValorParametro;

                        // The stored date and time is copied as text, not parsed as a DateTime, so
                        // any format stored is shown unchanged.
                        if (configuracaoSistema.Parametro == "contingencia_nfe_datahora")
                            txtDhCont.Text = configuracaoSistema.ValorParametro;


                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "fixar_vendedor")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_fixar_vendedor.Checked = true;
                            }
                            else
                            {
                                ctl_fixar_vendedor.Checked = false;
                            }

                        // Two-branch flag, paired with the previous key but independent of it.
                        if (configuracaoSistema.Parametro == "fixar_cliente")

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_fixar_cliente.Checked = true;
                            }
                            else
                            {
                                ctl_fixar_cliente.Checked = false;
                            }

                        // One-sided choice. "H" checks the first control, and any other value
                        // checks the second. Neither branch unchecks anything, so the control not
                        // picked keeps its earlier state.
                        if (configuracaoSistema.Parametro == "tipo_envio_farmacia_popular")
                        {
                            if (configuracaoSistema.ValorParametro == "H")
                            {
                                ctl_homologacao_farmacia_popular.Checked = true;
                            }
                            else
                            {
                                ctl_producao_farmacia_popular.Checked = true;
                            }
                        }


                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "envia_nfe_componente_acbr")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_envia_nfe_componente_acbr.Checked = true;
                            }
                            else
                            {
                                ctl_envia_nfe_componente_acbr.Checked = false;
                            }
                        }

                        // Two-branch flag with its own key, separate from the similar key above.
                        if (configuracaoSistema.Parametro == "envia_nfce_componente_acbr")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_envia_nfce_componente_acbr.Checked = true;
                            }
                            else
                            {
                                ctl_envia_nfce_componente_acbr.Checked = false;
                            }
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "manifestacao_nota_acbr")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_manifestacao_nota_acbr.Checked = true;
                            }
                            else
                            {
                                ctl_manifestacao_nota_acbr.Checked = false;
                            }
                        }

                        // Text copy of the stored user name.
                        if (configuracaoSistema.Parametro == "usuario_farmacia_popular")
                            ctl_usuario_farmacia_popular.Text = configuracaoSistema.ValorParametro;

                        // Verbatim copy into the text field for this key.
                        if (configuracaoSistema.Parametro == "senha_farmacia_popular")
                            ctl_senha_farmacia_popular.Text = configuracaoSistema.ValorParametro;

                        // A guarded id lookup with no braces. The second if is the first one's
                        // body, and the assignment is the second's. So an empty value is skipped,
                        // while "3" selects the item with value 3.
                        if (configuracaoSistema.Parametro == "local_pagamento_id_boleto")
                            if (configuracaoSistema.ValorParametro != "")
                                ctl_local_pagamento_id_boleto.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);

                        // Same guarded lookup. A non-numeric value would still throw
                        // FormatException and end the load.
                        if (configuracaoSistema.Parametro == "conta_bancaria_id_boleto")
                            if (configuracaoSistema.ValorParametro != "")
                                ctl_conta_bancaria_id_boleto.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);

                        // Text copy. A stored "00" keeps its leading zero, because nothing
                        // converts it to a number.
                        if (configuracaoSistema.Parametro == "cte_cst")
                            ctl_cte_cst.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "cte_aliquota_icms")
                            ctl_cte_aliquota_icms.Text = configuracaoSistema.ValorParametro;


                        // Text copy. The key is case-sensitive, so the capital T must match the
                        // stored key.
                        if (configuracaoSistema.Parametro == "sngpc_cpfTransmissor")
                            txtCPF_Transmissor.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored address.
                        if (configuracaoSistema.Parametro == "sngpc_emailTransmissor")
                            txtEmail_Transmissor.Text = configuracaoSistema.ValorParametro;

                        // Verbatim copy into the text field for this key.
                        if (configuracaoSistema.Parametro == "sngpc_senhaTransmissor")
                            txtSenhaTransmissor.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored version string.
                        if (configuracaoSistema.Parametro == "versao_cte")
                            ctl_versao_cte.Text = configuracaoSistema.ValorParametro;

                        // Text copy for the key "rntrc".
                        if (configuracaoSistema.Parametro == "rntrc")
                            ctl_rntrc.Text = configuracaoSistema.ValorParametro;

                        // Trim lets this key match a stored key that has surrounding spaces, which
                        // the plain == blocks would miss. Trim on a null Parametro throws
                        // NullReferenceException and ends the load, while the == tests before it
                        // are safe with null.
                        if (configuracaoSistema.Parametro.Trim() == "antecipacao_parcial_industria")
                            ctl_antecipacao_parcial_industria.Text = configuracaoSistema.ValorParametro;

                        // Also trimmed before the comparison. The value itself is copied
                        // untrimmed.
                        if (configuracaoSistema.Parametro.Trim() == "antecipacao_parcial_varejo")
                            ctl_antecipacao_parcial_varejo.Text = configuracaoSistema.ValorParametro;

                        // The key and the control name differ. A non-empty value is converted to
                        // int and used as the selected value.
                        if (configuracaoSistema.Parametro == "forma_pagamento_devolucao")
                            if (configuracaoSistema.ValorParametro != "")
                                ctl_forma_pagamento_id.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);

                        // Text copy of the terminal name.
                        if (configuracaoSistema.Parametro == "terminal_agendador_tarefas")
                            ctl_terminal_agendador_tarefas.Text = configuracaoSistema.ValorParametro;

                        // The S/N pattern: "S" checks, "N" unchecks, and any other value ("", "s",
                        // null) leaves the box as it was. This differs from the two-branch blocks,
                        // which clear the box for those values.
                        if (configuracaoSistema.Parametro == "carregar_agendador_tarefas")
                        {
                            // The first of two independent tests, with no else between them.
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carregar_agendador_tarefas.Checked = true;
                            // Runs as a separate test. With "N" the box is cleared, and with "X"
                            // it is left unchanged.
                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_carregar_agendador_tarefas.Checked = false;
                        }

                        // Text copy of the terminal name.
                        if (configuracaoSistema.Parametro == "terminal_gerenciador_backup")
                            ctl_terminal_gerenciador_backup.Text = configuracaoSistema.ValorParametro;

                        // S/N pattern. Values other than "S" or "N" leave the box unchanged.
                        if (configuracaoSistema.Parametro == "carregar_gerenciador_backup")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carregar_gerenciador_backup.Checked = true;
                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_carregar_gerenciador_backup.Checked = false;
                        }

                        // S/N pattern. Only the two exact letters have an effect.
                        if (configuracaoSistema.Parametro == "mudar_regime_devolucao_nota")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_mudar_regime_devolucao_nota.Checked = true;
                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_mudar_regime_devolucao_nota.Checked = false;
                        }

                        // "0" checks the first control and "1" the second. Neither value unchecks
                        // the other control, so what happens to the unselected one depends on the
                        // controls themselves.
                        if (configuracaoSistema.Parametro == "configura_IPI_ou_IPIDevol")
                        {
                            // "0" selects this option.
                            if (configuracaoSistema.ValorParametro == "0")
                                ctl_vIPI.Checked = true;
                            // "1" selects the alternative. Other values, such as "2" or "", leave
                            // both controls unchanged.
                            if (configuracaoSistema.ValorParametro == "1")
                                ctl_vIPIDevol.Checked = true;
                        }

                        // S/N pattern. An empty value keeps the current state.
                        if (configuracaoSistema.Parametro == "imprimir_espelho_nf_saida")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_imprimir_espelho_nf_saida.Checked = true;
                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_imprimir_espelho_nf_saida.Checked = false;
                        }

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "permite_nome_produto_duplicado")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_permite_nome_produto_duplicado.Checked = true;
                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_permite_nome_produto_duplicado.Checked = false;
                        }

                        // S/N pattern. The key contains digits and must match exactly.
                        if (configuracaoSistema.Parametro == "registro_1600_manual")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_registro_1600_manual.Checked = true;
                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_registro_1600_manual.Checked = false;
                        }

                        // S/N pattern. The key is a prefix of the earlier "cubagem_automatica"
                        // key, but == requires the full string, so each reaches only its own box.
                        if (configuracaoSistema.Parametro == "cubagem")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_cubagem.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_cubagem.Checked = false;
                        }

                        // S/N pattern for the key "cte". Unlike the keys starting with "cte_",
                        // this one needs an exact match.
                        if (configuracaoSistema.Parametro == "cte")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_cte.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_cte.Checked = false;
                        }

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "carregar_concentrador_nfe")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carregar_concentrador_nfe.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_carregar_concentrador_nfe.Checked = false;
                        }

                        // S/N pattern. Other values are ignored.
                        if (configuracaoSistema.Parametro == "carregar_busca_xml")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carregar_busca_xml.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_carregar_busca_xml.Checked = false;
                        }

                        // S/N pattern. It is independent of the other two loader flags above.
                        if (configuracaoSistema.Parametro == "carregar_concentrador_pdv")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carregar_concentrador_pdv.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_carregar_concentrador_pdv.Checked = false;
                        }

                        // S/N pattern. It is checked before the shorter key "cartao_desconto", but
                        // the order does not matter because == needs a full match.
                        if (configuracaoSistema.Parametro == "cartao_desconto_todos_clientes")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_cartao_desconto_todos_clientes.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_cartao_desconto_todos_clientes.Checked = false;

                        }

                        // S/N pattern. This key matches only its exact text, not the longer key
                        // above.
                        if (configuracaoSistema.Parametro == "cartao_desconto")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_cartao_desconto.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_cartao_desconto.Checked = false;
                        }
                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "gerar_ean_automatico")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_gerar_ean_automatico.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_gerar_ean_automatico.Checked = false;
                        }

                        // S/N pattern. Other values leave the box as it was.
                        if (configuracaoSistema.Parametro == "transferencias_pdv")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_transferencias_pdv.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_transferencias_pdv.Checked = false;
                        }

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "imprimir_natureza_venda_consumidor")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_imprimir_natureza_venda_consumidor.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_imprimir_natureza_venda_consumidor.Checked = false;
                        }

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "permitir_adicionar_itens_pre_venda")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_permitir_adicionar_itens_pre_venda.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_permitir_adicionar_itens_pre_venda.Checked = false;
                        }

                        // S/N pattern for the key "informar_vendedor".
                        if (configuracaoSistema.Parametro == "informar_vendedor")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_informar_vendedor.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_informar_vendedor.Checked = false;
                        }

                        // This is a two-branch flag, not the S/N pattern, so an empty value here
                        // clears the box.
                        if (configuracaoSistema.Parametro == "cartao_fidelidade_habilitar")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_cartao_fidelidade_habilitar.Checked = true;
                            }
                            else
                            {
                                ctl_cartao_fidelidade_habilitar.Checked = false;
                            }
                        }

                        // Text copy. The count is not parsed, so it appears as stored.
                        if (configuracaoSistema.Parametro == "cartao_fidelidade_quantidade_minima_pontos_resgate")
                        {
                            ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored amount.
                        if (configuracaoSistema.Parametro == "cartao_fidelidade_valor_compra")
                            ctl_cartao_fidelidade_valor_compra.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored value.
                        if (configuracaoSistema.Parametro == "cartao_fidelidade_valor_ponto")
                            ctl_cartao_fidelidade_valor_ponto.Text = configuracaoSistema.ValorParametro;

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "alterar_preco_venda_nfce")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_alterar_preco_venda_nfce.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_alterar_preco_venda_nfce.Checked = false;
                        }

                        // S/N pattern. Only the two exact letters have an effect.
                        if (configuracaoSistema.Parametro == "importar_pre_venda_fechada")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_importar_pre_venda_fechada.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_importar_pre_venda_fechada.Checked = false;
                        }

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "imprimir_segunda_via_pre_venda")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_imprimir_segunda_via_pre_venda.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_imprimir_segunda_via_pre_venda.Checked = false;
                        }

                        // S/N pattern. An unexpected value keeps the earlier state.
                        if (configuracaoSistema.Parametro == "perguntar_impressao_pre_venda")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_perguntar_impressao_pre_venda.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_perguntar_impressao_pre_venda.Checked = false;
                        }

                        // Text copy. The key has no underscores and must match exactly.
                        if (configuracaoSistema.Parametro == "tempoconsultaconcentradorpdv")
                            ctl_tempoconsultaconcentradorpdv.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the terminal name.
                        if (configuracaoSistema.Parametro == "terminal_pdv")
                            ctl_terminal_pdv.Text = configuracaoSistema.ValorParametro;

                        // The key "tempo_busca_xml" feeds a control whose name differs slightly.
                        // It is a text copy.
                        if (configuracaoSistema.Parametro == "tempo_busca_xml")
                            ctl_tempo_buscaxml.Text = configuracaoSistema.ValorParametro;

                        // Text copy into the terminal name field.
                        if (configuracaoSistema.Parametro == "terminal_concentrador")
                            ctl_nome_terminal_concentrador.Text = configuracaoSistema.ValorParametro;

                        // Text copy into the second terminal name field.
                        if (configuracaoSistema.Parametro == "terminal_busca_xml")
                            ctl_nome_terminal_buscaxml.Text = configuracaoSistema.ValorParametro;

                        // "C" checks the first control and "R" the second. Neither branch
                        // unchecks, and other values do nothing.
                        if (configuracaoSistema.Parametro == "tipo_romaneio")
                        {
                            if (configuracaoSistema.ValorParametro == "C")
                                ctl_rota_cliente.Checked = true;

                            // This "R" test runs even after "C" matched, but one string cannot
                            // equal both, so at most one branch runs.
                            if (configuracaoSistema.ValorParametro == "R")
                                ctl_rota_romaneio.Checked = true;
                        }

                        // Text copy of the stored time value.
                        if (configuracaoSistema.Parametro == "tempo_download_manifestacao")
                            ctl_tempo_download_manifestacao.Text = configuracaoSistema.ValorParametro;


                        // Two-branch flag. "S" checks the box, and any other value clears it.
                        if (configuracaoSistema.Parametro == "imprimir_pre_venda_fechar")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_imprimir_pre_venda_fechar.Checked = true;
                            else
                                ctl_imprimir_pre_venda_fechar.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "pre_venda_mostrar_todas_empresas")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_pre_venda_mostrar_todas_empresas.Checked = true;
                            else
                                ctl_pre_venda_mostrar_todas_empresas.Checked = false;
                        }

                        // Two-branch flag, parallel to the previous key, each with its own box.
                        if (configuracaoSistema.Parametro == "orcamento_mostrar_todas_empresas")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_orcamento_mostrar_todas_empresas.Checked = true;
                            else
                                ctl_orcamento_mostrar_todas_empresas.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "permitir_trocar_forma_pagamento")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_permitir_trocar_forma_pagamento.Checked = true;
                            else
                                ctl_permitir_trocar_forma_pagamento.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "gera_boleto_nfce")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_gera_boleto_nfce.Checked = true;
                            else
                                ctl_gera_boleto_nfce.Checked = false;
                        }

                        // Two-branch flag, independent of the similar key above.
                        if (configuracaoSistema.Parametro == "gera_boleto_nota_saida")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_gera_boleto_nota_saida.Checked = true;
                            else
                                ctl_gera_boleto_nota_saida.Checked = false;
                        }

                        // Text copy of the stored quantity.
                        if (configuracaoSistema.Parametro == "qtde_notas_carga_rapida")
                            ctl_qtde_notas_carga_rapida.Text = configuracaoSistema.ValorParametro;

                        // Text copy. The value is not split or parsed here.
                        if (configuracaoSistema.Parametro == "prazo_parcelas_nfce")
                        {
                            ctl_prazo_parcelas_nfce.Text = configuracaoSistema.ValorParametro;
                        }

                        // A three-way choice. "2" and "3" pick their options, and any other value,
                        // including "1", "" or null, picks the subtotal option. Only the chosen
                        // control is set, and the others are not cleared here.
                        if (configuracaoSistema.Parametro == "tipo_desconto_pre_venda_orcamento")
                        {
                            if (configuracaoSistema.ValorParametro == "2")
                                ctl_tipo_desconto_produto.Checked = true;
                            else if (configuracaoSistema.ValorParametro == "3")
                                ctl_tipo_desconto_forma_pagamento.Checked = true;
                            else
                                ctl_tipo_desconto_subtotal.Checked = true;
                        }

                        // Text copy of the stored maximum.
                        if (configuracaoSistema.Parametro == "desconto_maximo_pre_venda_orcamento")
                        {
                            ctl_desconto_maximo_subtotal.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored default.
                        if (configuracaoSistema.Parametro == "desconto_padrao_pre_venda_orcamento")
                        {
                            ctl_desconto_padrao_subtotal.Text = configuracaoSistema.ValorParametro;
                        }

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "carga_completa_programada")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carga_completa_programada.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_carga_completa_programada.Checked = false;
                        }


                        // Two-branch flag. Any value other than "S" clears the box.
                        if (configuracaoSistema.Parametro == "imprimir_comprovante_debito")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_comprovante_debito.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_comprovante_debito.Checked = false;
                            }
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "escolher_impressora_comprovante_debito")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_escolher_impressora_comprovante_debito.Checked = true;
                            }
                            else
                            {
                                ctl_escolher_impressora_comprovante_debito.Checked = false;
                            }
                        }

                        // Two-branch flag, unbraced. The else pairs with the inner value test.
                        if (configuracaoSistema.Parametro == "imprimir_pre_venda_modelo_01")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprimir_pre_venda_modelo_01.Checked = true;
                            }
                            else
                            {
                                ctl_imprimir_pre_venda_modelo_01.Checked = false;
                            }

                        // Text copy. The id stays as text, so a value like "07" keeps its leading
                        // zero.
                        if (configuracaoSistema.Parametro == "cardapio_id_pizza_pequena")
                            ctl_caradapio_id_pequena.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the second id.
                        if (configuracaoSistema.Parametro == "cardapio_id_pizza_media")
                            ctl_caradapio_id_media.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the third id.
                        if (configuracaoSistema.Parametro == "cardapio_id_pizza_grande")
                            ctl_caradapio_id_grande.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored product id.
                        if (configuracaoSistema.Parametro == "produto_id_energia")
                            ctl_produto_id_energia.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored product id.
                        if (configuracaoSistema.Parametro == "produto_id_agua")
                            ctl_produto_id_agua.Text = configuracaoSistema.ValorParametro;

                        // Text copy. The key's spelling must match the stored row.
                        if (configuracaoSistema.Parametro == "produto_id_telecominicacao")
                            ctl_produto_id_telecominicacao.Text = configuracaoSistema.ValorParametro;

                        // S/N pattern. "S" checks and "N" unchecks.
                        if (configuracaoSistema.Parametro == "painel_comanda_mostrar_produtos_com_impressora")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_painel_comanda_mostrar_produtos_com_impressora.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_painel_comanda_mostrar_produtos_com_impressora.Checked = false;
                        }

                        // Text copy of the stored day count.
                        if (configuracaoSistema.Parametro == "qtde_dias_carga_produtos_alterados")
                        {
                            ctl_qtde_dias_carga_produtos_alterados.Text = configuracaoSistema.ValorParametro;
                        }

                        // S/N pattern. Other values leave the box unchanged.
                        if (configuracaoSistema.Parametro == "gera_nota_interno")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_gera_nota_interno.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_gera_nota_interno.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "exibir_impostos_dre")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_exibir_impostos_dre.Checked = true;
                            }
                            else
                            {
                                ctl_exibir_impostos_dre.Checked = false;
                            }
                        }

                        // S/N pattern. The control name differs from the key.
                        if (configuracaoSistema.Parametro == "usar_tabela_ean")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_tabela_ean.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_tabela_ean.Checked = false;
                        }

                        // "V" checks the first control and "R" the second. Neither branch clears
                        // the other control, and any other value does nothing.
                        if (configuracaoSistema.Parametro == "tipo_comissao_pagamento")
                        {
                            if (configuracaoSistema.ValorParametro == "V")
                            {
                                ctl_tipo_pagamento_comissao_venda.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "R")
                            {
                                ctl_tipo_pagamento_comissao_recebimento.Checked = true;
                            }
                        }

                        // A four-way choice: "P", "V", "G" and "F" each check one control, and
                        // nothing is unchecked here. "X" or "" leaves all four as they were.
                        // Lowercase letters do not match.
                        if (configuracaoSistema.Parametro == "tipo_comissao")
                        {
                            if (configuracaoSistema.ValorParametro == "P")
                            {
                                ctl_tipo_comissao_produto.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "V")
                            {
                                ctl_tipo_comissao_vendedor.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "G")
                            {
                                ctl_tipo_comissao_grupo.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "F")
                            {
                                ctl_tipo_comissao_forma_pagamento.Checked = true;
                            }
                        }

                        // Two-branch flag for the key "guia".
                        if (configuracaoSistema.Parametro == "guia")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_guia.Checked = true;
                            }
                            else
                            {
                                ctl_guia.Checked = false;
                            }
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "garcon")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_garcon.Checked = true;
                            }
                            else
                            {
                                ctl_garcon.Checked = false;
                            }
                        }

                        // The key is spelled "touch_screem" while the control ends in "screen".
                        // Only the key string decides the match.
                        if (configuracaoSistema.Parametro == "touch_screem")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_touch_screen.Checked = true;
                            }
                            else
                            {
                                ctl_touch_screen.Checked = false;
                            }

                        }

                        // Two-branch flag. The control's name is shorter than the key's.
                        if (configuracaoSistema.Parametro == "imprime_conta_fechamento_restaurante")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprime_conta_fechamento.Checked = true;
                            }
                            else
                            {
                                ctl_imprime_conta_fechamento.Checked = false;
                            }
                        }


                        // Text copy. The key is mixed-case, so case must match exactly.
                        if (configuracaoSistema.Parametro == "TotalMaximoRegistroPesquisa")
                        {
                            txtRegistroPesqPadrao.Text = configuracaoSistema.ValorParametro;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "mostrar_todos_registros_cadastropadrao")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_mostrar_todos_registros_cadastropadrao.Checked = true;
                            }
                            else
                            {
                                ctl_mostrar_todos_registros_cadastropadrao.Checked = false;
                            }
                        }

                        // The key is mixed-case and spelled as quoted, while the control name
                        // differs. It is a two-branch flag.
                        if (configuracaoSistema.Parametro == "PesquisaInstanea")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_pesquisa_instantanea.Checked = true;
                            }
                            else
                            {
                                ctl_pesquisa_instantanea.Checked = false;
                            }
                        }



                        // Text copy. The capital M in the key must match the stored row.
                        if (configuracaoSistema.Parametro == "codigo_receita_registro_M205")
                            ctl_codigo_receita_registro_M205.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the second code, with its own key.
                        if (configuracaoSistema.Parametro == "codigo_receita_registro_M605")
                            ctl_codigo_receita_registro_M605.Text = configuracaoSistema.ValorParametro;

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "preco_venda_quatro_casas_decimais")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_preco_venda_quatro_casas_decimais.Checked = true;
                            else
                                ctl_preco_venda_quatro_casas_decimais.Checked = false;
                        }

                        // Maps stored codes to list positions: "1" selects index 0, "2" index 1,
                        // and "3" index 2. Any other non-empty value, and "", leaves the selection
                        // unchanged. No Convert call is made, so nothing here can throw.
                        if (configuracaoSistema.Parametro == "cod_inc_trib_pis_cofins")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                if (configuracaoSistema.ValorParametro == "1")
                                    ctl_cod_inc_trib_pis_cofins.SelectedIndex = 0;

                                if (configuracaoSistema.ValorParametro == "2")
                                    ctl_cod_inc_trib_pis_cofins.SelectedIndex = 1;

                                if (configuracaoSistema.ValorParametro == "3")
                                    ctl_cod_inc_trib_pis_cofins.SelectedIndex = 2;
                            }
                        }

                        // Two codes: "1" selects index 0, and "2" index 1. Other values are
                        // ignored.
                        if (configuracaoSistema.Parametro == "ind_apro_cred_pis_cofins")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                if (configuracaoSistema.ValorParametro == "1")
                                    ctl_ind_apro_cred_pis_cofins.SelectedIndex = 0;

                                if (configuracaoSistema.ValorParametro == "2")
                                    ctl_ind_apro_cred_pis_cofins.SelectedIndex = 1;
                            }
                        }

                        // Same two-code mapping for another combo box.
                        if (configuracaoSistema.Parametro == "cod_tipo_cont_pis_cofins")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                if (configuracaoSistema.ValorParametro == "1")
                                    ctl_cod_tipo_cont_pis_cofins.SelectedIndex = 0;

                                if (configuracaoSistema.ValorParametro == "2")
                                    ctl_cod_tipo_cont_pis_cofins.SelectedIndex = 1;
                            }
                        }

                        // Three codes, two of which share a position: "1" gives index 0, while
                        // both "2" and "9" give index 1.
                        if (configuracaoSistema.Parametro == "ind_reg_cum_pis_cofins")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                if (configuracaoSistema.ValorParametro == "1")
                                    ctl_ind_reg_cum_pis_cofins.SelectedIndex = 0;

                                if (configuracaoSistema.ValorParametro == "2")
                                    ctl_ind_reg_cum_pis_cofins.SelectedIndex = 1;

                                // "9" is mapped to index 1, the same position as "2", so reading
                                // either value shows the same selection.
                                if (configuracaoSistema.ValorParametro == "9")
                                    ctl_ind_reg_cum_pis_cofins.SelectedIndex = 1;
                            }
                        }

                        // Text copy of the stored version.
                        if (configuracaoSistema.Parametro == "versao_sped_pis_cofins")
                            ctl_versao_sped_pis_cofins.Text = configuracaoSistema.ValorParametro;

                        // The stored number is used directly as the list position, guarded against
                        // "". "0" selects the first item, and a value past the last item throws
                        // ArgumentOutOfRangeException and ends the load.
                        if (configuracaoSistema.Parametro == "codigo_natureza_sintegra")
                            if (configuracaoSistema.ValorParametro != "")
                                ctl_codigo_natureza_sintegra.SelectedIndex = Convert.ToInt32(configuracaoSistema.ValorParametro);

                        // Same guarded index assignment for the second combo box.
                        if (configuracaoSistema.Parametro == "codigo_estrutura_sintegra")
                            if (configuracaoSistema.ValorParametro != "")
                                ctl_codigo_estrutura_sintegra.SelectedIndex = Convert.ToInt32(configuracaoSistema.ValorParametro);

                        // Text copy of the stored folder path.
                        if (configuracaoSistema.Parametro == "caminhotabelassped")
                            ctl_caminhotabelassped.Text = configuracaoSistema.ValorParametro;

                        // A guarded id lookup. The stored number is converted to int and matched
                        // against the combo's values.
                        if (configuracaoSistema.Parametro == "contas_sped_inventario")
                            if (configuracaoSistema.ValorParametro != "")
                                ctl_contas_sped_inventario_id.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);

                        // Text copy of the stored id.
                        if (configuracaoSistema.Parametro == "id_cliente_fenretec")
                            ctl_id_cliente_fenretec.Text = configuracaoSistema.ValorParametro;

                        // Verbatim copy into the text field for this key.
                        if (configuracaoSistema.Parametro == "token_cliente_fenretec")
                            ctl_token_cliente_fenretec.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the printer name.
                        if (configuracaoSistema.Parametro == "impressora_gondola")
                            ctl_impressora_gondola.Text = configuracaoSistema.ValorParametro;

                        // A guarded id lookup using a local copy of the value. An empty value
                        // leaves the combo as it was, and "4" selects the item with value 4.
                        if (configuracaoSistema.Parametro == "etiqueta_padrao")
                        {
                            string aux = configuracaoSistema.ValorParametro;

                            // The guard keeps Convert.ToInt32 from throwing on "". A null value
                            // would pass and convert to 0.
                            if (aux != "")
                                ctl_modelo_etiqueta.SelectedValue = Convert.ToInt32(aux);
                        }

                        // The key and the control name differ. S/N pattern: "S" checks and "N"
                        // unchecks.
                        if (configuracaoSistema.Parametro == "verificar_venda_nfce_produto_negativo")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_autorizar_venda_produto_negativo.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_autorizar_venda_produto_negativo.Checked = false;
                        }

                        // S/N pattern. Other values leave the box as it was.
                        if (configuracaoSistema.Parametro == "verificar_estoque_venda_nfce")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_verificar_estoque_venda_nfce.Checked = true;

                            if (configuracaoSistema.ValorParametro == "N")
                                ctl_verificar_estoque_venda_nfce.Checked = false;
                        }

                        // Four exact strings each check one control, and nothing is unchecked
                        // here. "ppla" in lowercase matches none of them, so all four keep their
                        // state.
                        if (configuracaoSistema.Parametro == "impressora_gondola_liguagem")
                        {
                            if (configuracaoSistema.ValorParametro == "PPLA")
                            {
                                ctl_ppla.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "PPLB")
                            {
                                ctl_pplb.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "EZPL")
                            {
                                ctl_EZPL.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "ZPL")
                            {
                                ctl_ZPL.Checked = true;
                            }
                        }

                        // Text copy of the stored file path.
                        if (configuracaoSistema.Parametro == "caminho_balanca")
                            ctl_caminho_balanca_txt.Text = configuracaoSistema.ValorParametro;


                        // Text copy of the second path.
                        if (configuracaoSistema.Parametro == "caminho_balanca_toledo")
                            ctl_caminho_balanca_toledo_txt.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the third path.
                        if (configuracaoSistema.Parametro == "caminho_balanca_ramuza")
                            ctl_caminho_balanca_ramuza_txt.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the fourth path.
                        if (configuracaoSistema.Parametro == "caminho_balanca_micheletti")
                            ctl_caminho_balanca_micheletti_txt.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored path.
                        if (configuracaoSistema.Parametro == "caminho_terminal_gertec")
                            ctl_terminal_gertec.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the second terminal path.
                        if (configuracaoSistema.Parametro == "caminho_terminal_elgin")
                            ctl_terminal_elgin.Text = configuracaoSistema.ValorParametro;

                        // "1" to "4" each check one control, with no unchecking. "0", "5" or ""
                        // leave all four unchanged.
                        if (configuracaoSistema.Parametro == "modelo_balanca")
                        {
                            if (configuracaoSistema.ValorParametro == "1")
                            {
                                ctl_toledo.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "2")
                            {
                                ctl_filizola.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "3")
                            {
                                ctl_ramuza.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "4")
                            {
                                ctl_micheletti.Checked = true;
                            }
                        }

                        // An unguarded index assignment. "1" selects the second item. An empty
                        // value throws FormatException, and an index outside the list throws
                        // ArgumentOutOfRangeException. Either ends the load.
                        if (configuracaoSistema.Parametro == "tipo_emissao_nfe")
                        {
                            ctl_tpEmis.SelectedIndex = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Text copy of the stored path.
                        if (configuracaoSistema.Parametro == "caminho_server_xml")
                        {
                            ctl_caminho_server_xml.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored path.
                        if (configuracaoSistema.Parametro == "caminho_balanco")
                            ctl_caminho_balanco.Text = configuracaoSistema.ValorParametro;

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "nf_entrada_alterar_preco_venda")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_nf_entrada_alterar_preco_venda.Checked = true;
                            else
                                ctl_nf_entrada_alterar_preco_venda.Checked = false;
                        }

                        // Two-branch flag. The key is matched with the spelling shown.
                        if (configuracaoSistema.Parametro == "nf_entrada_permitir_margem_difente")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_nf_entrada_permitir_margem_difente.Checked = true;
                            else
                                ctl_nf_entrada_permitir_margem_difente.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "teclado_smak")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_teclado_smak.Checked = true;
                            else
                                ctl_teclado_smak.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "nf_entrada_exibir_custos")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_nf_entrada_exibir_custos.Checked = true;
                            else
                                ctl_nf_entrada_exibir_custos.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "nf_entrada_exibir_pis_cofins")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_nf_entrada_exibir_pis_cofins.Checked = true;
                            else
                                ctl_nf_entrada_exibir_pis_cofins.Checked = false;
                        }

                        // Two-branch flag. It is the third of three flags with the same prefix,
                        // each with its own box.
                        if (configuracaoSistema.Parametro == "nf_entrada_exibir_margens")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_nf_entrada_exibir_margens.Checked = true;
                            else
                                ctl_nf_entrada_exibir_margens.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "promocao_combo")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_promocao_combo.Checked = true;
                            else
                                ctl_promocao_combo.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "venda_parcelada")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_venda_parcelada.Checked = true;
                            else
                                ctl_venda_parcelada.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "tecla_enter_forma_pagamento")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_tecla_enter_forma_pagamento.Checked = true;
                            else
                                ctl_tecla_enter_forma_pagamento.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "carga_produto_automatica")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_carga_produto_automatica.Checked = true;
                            else
                                ctl_carga_produto_automatica.Checked = false;
                        }

                        // The key and the control name differ slightly. It is a text copy.
                        if (configuracaoSistema.Parametro == "tempo_carga_produtos")
                            ctl_tempo_carga_produto.Text = configuracaoSistema.ValorParametro;

                        // "A" checks the first control, and any other value checks the second.
                        // Neither branch clears the other control, and an empty value picks the
                        // second.
                        if (configuracaoSistema.Parametro == "tipo_envio_nfce")
                        {
                            if (configuracaoSistema.ValorParametro == "A")
                                ctl_assincrono.Checked = true;
                            else
                                ctl_sincrono.Checked = true;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "cheque_recebidos_vencidas_vencer")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_cheque_recebidos_vencidas_vencer.Checked = true;
                            else
                                ctl_cheque_recebidos_vencidas_vencer.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "cheque_emitidos_vencidas_vencer")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_cheque_emitidos_vencidas_vencer.Checked = true;
                            else
                                ctl_cheque_emitidos_vencidas_vencer.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "produto_estoque_minimo")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_produto_estoque_minimo.Checked = true;
                            else
                                ctl_produto_estoque_minimo.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "aniversariantes_dia")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_aniversariantes_dia.Checked = true;
                            else
                                ctl_aniversariantes_dia.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "conta_receber_vencidas_vencer")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_conta_receber_vencidas_vencer.Checked = true;
                            else
                                ctl_conta_receber_vencidas_vencer.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "conta_pagar_vencidas_vencer")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_conta_pagar_vencidas_vencer.Checked = true;
                            else
                                ctl_conta_pagar_vencidas_vencer.Checked = false;
                        }

                        // Text copy. The key's abbreviation differs from the control name.
                        if (configuracaoSistema.Parametro == "cod_ver_sped_fiscal")
                        {
                            ctl_versao_sped_fiscal.Text = configuracaoSistema.ValorParametro;
                        }

                        // The stored string is assigned to SelectedValue as is, with no
                        // Convert.ToInt32 step like the earlier id lookups. So the match compares
                        // the string against the combo's item values.
                        if (configuracaoSistema.Parametro == "valefuncionarioplanoconta")
                        {
                            ctl_plano_conta_id.SelectedValue = configuracaoSistema.ValorParametro;
                        }

                        // Same raw-string assignment to SelectedValue. There is no empty-string
                        // guard, but no conversion runs, so "" cannot throw FormatException here.
                        if (configuracaoSistema.Parametro == "plano_conta_cmv")
                        {
                            ctl_plano_contas_cmv.SelectedValue = configuracaoSistema.ValorParametro;
                        }

                        // A non-empty value is assigned as a string, and an empty one assigns the
                        // int -1. The two branches pass values of different types to
                        // SelectedValue.
                        if (configuracaoSistema.Parametro == "plano_conta_conferencia_caixa")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                ctl_plano_conta_conferenciacaixa.SelectedValue = configuracaoSistema.ValorParametro;
                            }
                            else
                            {
                                // Used only for an empty stored value. The int -1 is assigned in
                                // place of a string.
                                ctl_plano_conta_conferenciacaixa.SelectedValue = -1;
                            }
                        }

                        // Same shape as the block above: a string for a non-empty value, and -1
                        // for "".
                        if (configuracaoSistema.Parametro == "conta_bancaria_conferencia_caixa")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                ctl_conta_bancaria_conferenciacaixa.SelectedValue = configuracaoSistema.ValorParametro;
                            }
                            else
                            {
                                ctl_conta_bancaria_conferenciacaixa.SelectedValue = -1;
                            }
                        }

                        // The third block with this shape. It is applied to the revenue combo for
                        // the key "centro_receita_conferencia_caixa".
                        if (configuracaoSistema.Parametro == "centro_receita_conferencia_caixa")
                        {
                            if (configuracaoSistema.ValorParametro != "")
                            {
                                ctl_centro_receita_conferenciacaixa.SelectedValue = configuracaoSistema.ValorParametro;
                            }
                            else
                            {
                                ctl_centro_receita_conferenciacaixa.SelectedValue = -1;
                            }
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "alterar_valor_conferencia_caixa")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_alterar_valor_conferenciacaixa.Checked = true;
                            }
                            else
                            {
                                ctl_alterar_valor_conferenciacaixa.Checked = false;
                            }
                        }

                        // A raw string is assigned to SelectedValue, unguarded and unconverted.
                        if (configuracaoSistema.Parametro == "valefuncionariocentroreceita")
                        {
                            ctl_centro_receita_id.SelectedValue = configuracaoSistema.ValorParametro;
                        }

                        // Raw-string selection, as in the blocks above.
                        if (configuracaoSistema.Parametro == "valefuncionariodepartamento")
                        {
                            ctl_departamento_id.SelectedValue = configuracaoSistema.ValorParametro;
                        }

                        // Raw-string selection, as in the blocks above.
                        if (configuracaoSistema.Parametro == "valefuncionariotipodocumento")
                        {
                            ctl_tipo_documento_id.SelectedValue = configuracaoSistema.ValorParametro;
                        }

                        // Text copy. The amount is not parsed, so any decimal separator appears as
                        // stored.
                        if (configuracaoSistema.Parametro == "valorvendasemcpf")
                        {
                            ctl_valor_venda_sem_cpf.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored value.
                        if (configuracaoSistema.Parametro == "aviso_sangria")
                            ctl_aviso_sangria.Text = configuracaoSistema.ValorParametro;

                        // An unguarded index assignment: "" or a value out of range throws and
                        // ends the load.
                        if (configuracaoSistema.Parametro == "tipoimpressaoorcamentoprevenda")
                        {
                            ctl_tipo_impressao_orcamento.SelectedIndex = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // The key says "quantidade" while the control uses "qtde". It is a
                        // two-branch flag.
                        if (configuracaoSistema.Parametro == "digitar_quantidade_venda_nfce")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_digitar_qtde_venda_nfce.Checked = true;
                            else
                                ctl_digitar_qtde_venda_nfce.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "pesquisar_produto_nfce")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_pesquisar_produto_venda_nfce.Checked = true;
                            else
                                ctl_pesquisar_produto_venda_nfce.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "validade_produto")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_validade_produto.Checked = true;
                            else
                                ctl_validade_produto.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "modulo_farmacia")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_farmacia.Checked = true;
                            else
                                ctl_farmacia.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "modulo_restaurante")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_restaurante.Checked = true;
                            else
                                ctl_restaurante.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "modulo_supermercado")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_supermercado.Checked = true;
                            else
                                ctl_supermercado.Checked = false;
                        }

                        // Two-branch flag. "S" checks the box.
                        if (configuracaoSistema.Parametro == "modulo_estoquegrade")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_estoquegrade.Checked = true;
                            else
                                ctl_estoquegrade.Checked = false;
                        }

                        // Uses else-if, but with the same effect as the S/N pattern: "S" checks,
                        // "N" unchecks, and anything else leaves the box alone.
                        if (configuracaoSistema.Parametro == "geradadoscartao")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                                ctl_gera_dados_cartao.Checked = true;
                            else if (configuracaoSistema.ValorParametro == "N")
                                ctl_gera_dados_cartao.Checked = false;
                        }

                        // Text copy of the stored maximum.
                        if (configuracaoSistema.Parametro == "valormaximovendanfce")
                            ctl_valor_maximo_venda_nfce.Text = configuracaoSistema.ValorParametro;

                        // An unguarded index assignment. An empty value throws FormatException and
                        // ends the load.
                        if (configuracaoSistema.Parametro == "modeloprevendaorcamento")
                        {
                            ctl_modelo_pre_venda_orcamento.SelectedIndex = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Text copy of the export path.
                        if (configuracaoSistema.Parametro == "caminhoexportacaoxml")
                            txtCaminhoExportacaoXml.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored interval.
                        if (configuracaoSistema.Parametro == "tempoconsultaconcentradornfce")
                            txtTempoConsultaConcentrador.Text = configuracaoSistema.ValorParametro;

                        // Three codes each pick an option and then call that option's Click
                        // handler directly, so the handler's effects follow the load. "2", "0" and
                        // "1" are handled, and any other value does nothing.
                        if (configuracaoSistema.Parametro == "tipoempresa")
                        {
                            if (configuracaoSistema.ValorParametro == "2")
                            {
                                // Checked is set before the handler call, so the handler sees the
                                // new state.
                                txtSimples.Checked = true;
                                // Only the "2" branch enables this field. The other two branches
                                // leave its Enabled state to whatever their handlers or the
                                // designer set.
                                txtSimplesNacional.Enabled = true;
                                // The handler is called directly with null sender and event args,
                                // not raised by a user click.
                                txtSimples_Click(null, null);
                            }

                            if (configuracaoSistema.ValorParametro == "0")
                            {
                                // "0" checks this option before its handler runs.
                                txtLucroPressumido.Checked = true;
                                // Direct handler call with null arguments, after Checked is set.
                                txtLucroPressumido_Click(null, null);
                            }

                            if (configuracaoSistema.ValorParametro == "1")
                            {
                                // "1" checks this option before its handler runs.
                                txtLucroReal.Checked = true;
                                // Direct handler call, mirroring the two branches above.
                                txtLucroReal_Click(null, null);
                            }
                        }

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "piscredito")
                            txtPisCredito.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "cofinscredito")
                            txtCofinsCredito.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "pisdebito")
                            txtPisDebito.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "cofinsdebito")
                            txtCofinsDebito.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "irdebito")
                            txtIr.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored rate.
                        if (configuracaoSistema.Parametro == "contribuicaosocial")
                            txtContribuicaoSocial.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored value.
                        if (configuracaoSistema.Parametro == "despesaoperacional")
                            txtDespesaOperacional.Text = configuracaoSistema.ValorParametro;

                        // Text copy. This fills the field that the "2" branch above enables.
                        // Because each record is handled whole before the next, the order of
                        // records decides which of the two happens first.
                        if (configuracaoSistema.Parametro == "simplesnacional")
                            txtSimplesNacional.Text = configuracaoSistema.ValorParametro;

                        // The key is trimmed before comparing, so stored keys with padding still
                        // match. Its text goes into the rate field.
                        if (configuracaoSistema.Parametro.Trim() == "aliquotaicmssimplesnacional")
                            txtAliqSimplesNacional.Text = configuracaoSistema.ValorParametro;


                        // "1" and "2" each check one option and clear the other. Any other value
                        // leaves both as they were.
                        if (configuracaoSistema.Parametro == "tipomargemlucro")
                        {
                            if (configuracaoSistema.ValorParametro == "1")
                            {
                                txtTipoMargemLucro1.Checked = true;
                                txtTipoMargemLucro2.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "2")
                            {
                                txtTipoMargemLucro2.Checked = true;
                                txtTipoMargemLucro1.Checked = false;
                            }
                        }

                        // Text copy of the stored letter text.
                        if (configuracaoSistema.Parametro == "carta_cobranca")
                            ctl_carta_cobranca.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored note text.
                        if (configuracaoSistema.Parametro == "info_complementar_nfe")
                            ctl_info_complementar_nfe.Text = configuracaoSistema.ValorParametro;

                        // S/N pattern written as two separate ifs. Other values leave the box
                        // unchanged.
                        if (configuracaoSistema.Parametro == "pagarconta1para1")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtPagarConta.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtPagarConta.Checked = false;
                            }
                        }

                        // S/N pattern for the receiving side, parallel to the previous key.
                        if (configuracaoSistema.Parametro == "receberconta1para1")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtReceberConta.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtReceberConta.Checked = false;
                            }
                        }

                        // Two-branch flag, unbraced. Any value other than "S" clears the box.
                        if (configuracaoSistema.Parametro == "baixar_cheque_recebido1para1")
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_baixa_cheque_recebidos_1_1.Checked = true;
                            }
                            else
                            {
                                ctl_baixa_cheque_recebidos_1_1.Checked = false;
                            }

                        // Trimmed key comparison. The value is copied as text.
                        if (configuracaoSistema.Parametro.Trim() == "puforigem")
                            txtUfOrigem.Text = configuracaoSistema.ValorParametro;

                        // Trimmed key comparison, paired with the key above.
                        if (configuracaoSistema.Parametro.Trim() == "pufdestino")
                            txtUfDestino.Text = configuracaoSistema.ValorParametro;

                        // Trimmed key comparison. The rate is copied as text.
                        if (configuracaoSistema.Parametro.Trim() == "aliquotainterestadual")
                            txtAliquotaInterEstadual.Text = configuracaoSistema.ValorParametro;

                        // Trimmed key comparison. The rate is copied as text.
                        if (configuracaoSistema.Parametro.Trim() == "taxajuros")
                            txtTaxaJuros.Text = configuracaoSistema.ValorParametro;

                        // Text copy. The four keys from here differ only by their final digit, 2
                        // to 5, and each fills its own field.
                        if (configuracaoSistema.Parametro == "percentualprecovenda2")
                        {
                            txtPrecoVenda2.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy for the third percentage field.
                        if (configuracaoSistema.Parametro == "percentualprecovenda3")
                        {
                            txtPrecoVenda3.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy for the fourth percentage field.
                        if (configuracaoSistema.Parametro == "percentualprecovenda4")
                        {
                            txtPrecoVenda4.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy for the fifth percentage field.
                        if (configuracaoSistema.Parametro == "percentualprecovenda5")
                        {
                            txtPrecoVenda5.Text = configuracaoSistema.ValorParametro;
                        }

                        // S/N pattern with the tests in reverse order. "N" unchecks, "S" checks,
                        // and other values are ignored.
                        if (configuracaoSistema.Parametro == "prevendaprodutosemestoque")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtProdutoSemEstoquePreVenda.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtProdutoSemEstoquePreVenda.Checked = true;
                            }
                        }

                        // Same reversed S/N pattern, for the other stock option.
                        if (configuracaoSistema.Parametro == "orcamentoprodutosemestoque")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtProdutoSemEstoque.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtProdutoSemEstoque.Checked = true;
                            }
                        }

                        // An unguarded id lookup. An empty value throws FormatException, and null
                        // converts to 0. The four keys from here share this shape.
                        if (configuracaoSistema.Parametro == "localestoqueorcamento")
                        {
                            txtLocalEstoqueOrcamento.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Unguarded conversion, as above. An empty value ends the load.
                        if (configuracaoSistema.Parametro == "localestoqueentrada")
                        {
                            txtLocalEstoqueEntrada.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Unguarded conversion, as above. An empty value ends the load.
                        if (configuracaoSistema.Parametro == "localestoquesaida")
                        {
                            txtLocalEstoqueSaida.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Unguarded conversion, as above. An empty value ends the load.
                        if (configuracaoSistema.Parametro == "localestoqueprevenda")
                        {
                            txtLocalEstoquePreVenda.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }


                        // Text copy of the stored value.
                        if (configuracaoSistema.Parametro == "previsaoentrega")
                        {
                            txtPrevisaoEntrega.Text = configuracaoSistema.ValorParametro;
                        }

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "permitiralterarprecovenda")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtPermiteAlterarPrecoVenda.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtPermiteAlterarPrecoVenda.Checked = true;
                            }
                        }

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "permitirvenderabaixoprecominimo")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtPermitirVendaAbaixoPrecoMinimo.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtPermitirVendaAbaixoPrecoMinimo.Checked = true;
                            }
                        }

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "permitirvendaacimadescontomaximoitem")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtPermitirVendaAcimaDescontoMaximoItem.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtPermitirVendaAcimaDescontoMaximoItem.Checked = true;
                            }
                        }

                        // Text copy. The resolution string is not parsed.
                        if (configuracaoSistema.Parametro == "resolucaoretaguarda")
                        {
                            txtResolucaoRetaguarda.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy for the second resolution field.
                        if (configuracaoSistema.Parametro == "resolucaofrentecaixa")
                        {
                            txtResolucaoFrente.Text = configuracaoSistema.ValorParametro;
                        }

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "exibevaloresfechamentocaixa")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtExibeValoresFechamentoCaixa.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtExibeValoresFechamentoCaixa.Checked = true;
                            }
                        }

                        // Reversed S/N pattern, parallel to the key above.
                        if (configuracaoSistema.Parametro == "exibevaloresfechamentoturno")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtExibeValoresFechamentoTurno.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtExibeValoresFechamentoTurno.Checked = true;
                            }
                        }

                        // The key starts with capitals, unlike its lowercase neighbour. The match
                        // is case-sensitive.
                        if (configuracaoSistema.Parametro == "MotivoCancelamentoNfce")
                        {
                            txtMotivo.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored reason text.
                        if (configuracaoSistema.Parametro == "motivoinutilizacaonfce")
                        {
                            txtInutilizacao.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the server name.
                        if (configuracaoSistema.Parametro == "servidoremail")
                        {
                            txtServidorEmail.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the user name.
                        if (configuracaoSistema.Parametro == "usuarioemail")
                        {
                            txtUsuarioEmail.Text = configuracaoSistema.ValorParametro;
                        }

                        // The port is copied as text, not converted to a number.
                        if (configuracaoSistema.Parametro == "portaemail")
                        {
                            txtPortaEmail.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy into the text field for this key.
                        if (configuracaoSistema.Parametro == "senhaemail")
                        {
                            txtSenhaEmail.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored id.
                        if (configuracaoSistema.Parametro == "idloja")
                        {
                            txtIdLoja.Text = configuracaoSistema.ValorParametro;
                        }

                        // Text copy of the stored address.
                        if (configuracaoSistema.Parametro == "ipservidortef")
                        {
                            txtIpServidorTef.Text = configuracaoSistema.ValorParametro;
                        }

                        // S/N pattern written with else-if. Other values leave the box unchanged.
                        if (configuracaoSistema.Parametro == "geralogvenda")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtGeraLogVenda.Checked = true;
                            }
                            else if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtGeraLogVenda.Checked = false;
                            }
                        }

                        // S/N pattern. Only "S" and "N" have an effect.
                        if (configuracaoSistema.Parametro == "permitesaque")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtSaque.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtSaque.Checked = false;
                            }

                        }

                        // S/N pattern. Only "S" and "N" have an effect.
                        if (configuracaoSistema.Parametro == "permitetaxaservico")
                        {
                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtTaxaServico.Checked = true;
                            }

                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtTaxaServico.Checked = false;
                            }
                        }

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "verificalimitecliente")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                txtVerificarLimite.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                txtVerificarLimite.Checked = true;
                            }
                        }

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "verificar_permissao_limite_ultrapassado")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                ctl_verificar_permissao_limite_ultrapassado.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_verificar_permissao_limite_ultrapassado.Checked = true;
                            }
                        }

                        // Text copy of the stored day count.
                        if (configuracaoSistema.Parametro == "quantidadediasematraso")
                        {
                            txtQuantidadeDiasAtraso.Text = configuracaoSistema.ValorParametro;
                        }

                        // An unguarded id lookup. An empty value throws FormatException and ends
                        // the load.
                        if (configuracaoSistema.Parametro == "localpagamentorecebimento")
                        {
                            txtLocalPagamento.SelectedValue = Convert.ToInt32(configuracaoSistema.ValorParametro);
                        }

                        // Text copy of the stored note.
                        if (configuracaoSistema.Parametro == "observacaorecebimento")
                        {
                            txtObservacaoRecebimento.Text = configuracaoSistema.ValorParametro;
                        }

                        // Verbatim copy into the text field for this key, the first of three keys
                        // sharing one suffix.
                        if (configuracaoSistema.Parametro == "token_cresce_vendas")
                            ctl_token_cresceVendas.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the stored address.
                        if (configuracaoSistema.Parametro == "email_cresce_vendas")
                            ctl_email_cresceVendas.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the base URL.
                        if (configuracaoSistema.Parametro == "url_base_cresce_vendas")
                            ctl_urlBase_cresceVendas.Text = configuracaoSistema.ValorParametro;

                        // Reversed S/N pattern. Only "N" and "S" change the box.
                        if (configuracaoSistema.Parametro == "imprime_via_estabelecimento_tef")
                        {
                            if (configuracaoSistema.ValorParametro == "N")
                            {
                                ctl_imprime_via_estabelecimento_tef.Checked = false;
                            }

                            if (configuracaoSistema.ValorParametro == "S")
                            {
                                ctl_imprime_via_estabelecimento_tef.Checked = true;
                            }
                        }

                        // Verbatim copy into the text field for this key, the first of the last
                        // two keys.
                        if (configuracaoSistema.Parametro == "token_mix_fiscal")
                            ctl_token_mix_fiscal.Text = configuracaoSistema.ValorParametro;

                        // Text copy of the base URL. This is the last key checked for each record.
                        if (configuracaoSistema.Parametro == "url_base_mix_fiscal")
                            ctl_url_base_mix_fiscal.Text = configuracaoSistema.ValorParametro;
                    }
                    // Runs after every record has been read, and only when no exception was
                    // thrown. The using block then disposes the SqlConnection either way.
                    con.Close();
                }
            }
            catch (Exception erro)
            {
                // Exception.ToString gives the exception type, message and stack trace. The user
                // sees all of it, and the method then returns with the form only partly filled.
                MessageBox.Show(erro.ToString());
            }
        }
    }
}
