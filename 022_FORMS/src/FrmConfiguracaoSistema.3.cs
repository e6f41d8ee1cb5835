/*
 * Saves the system-settings screen for the current company. After a Yes/No confirmation it opens a
 * database connection and loads every configuration row for UteisEmpresa.IdEmpresa through
 * ConfiguracaoSistemaDAO. For each row it finds the control whose value belongs to that row's
 * Parametro name and passes the name and a string value to Atualiza. Checked controls become "S"
 * or "N", option groups become one-letter or digit codes, text boxes pass their Text, numeric
 * controls their Value, and lists pass either SelectedValue or SelectedIndex. Only rows in the
 * loaded set are written, so a control with no matching row is never read. Any exception ends the
 * pass and is shown with the name of the row being handled.
 */
using System;
using System.Windows.Forms;
using UTEIS;

namespace FORMS
{
    public partial class FrmConfiguracaoSistema : Form
    {
        private void SalvarConfiguracoes()
        {
            // Any answer other than Yes skips the whole body, so no connection is opened and no
            // row is touched.
            if (MessageBox.Show("Deseja salvar as informações? ", "Salvar informações!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Shared by the blocks near the end that build their value in a variable before a
                // single Atualiza call. It is declared outside the loop, so it is not reset from
                // one row to the next. Each such block assigns it in its own branches before using
                // it.
                var resp1 = "";
                // Holds the name of the row being handled so the catch block can report it. It
                // stays "" if the failure happens while opening the connection or loading the
                // rows, because no row has been reached yet.
                var parametro = "";

                // The try covers opening the connection, loading the rows and every write. One
                // exception ends the whole pass: rows after the failing one keep their stored
                // values, and Atualiza calls already made for earlier rows are not undone in this
                // method.
                try
                {
                    // The using block disposes the connection when the loop finishes or when an
                    // exception leaves the block. Atualiza is given neither conn nor cp, so it
                    // does not get this connection through its arguments.
                    using (var conn = new DB.ConexaoSql().Open())
                    {
                        // cp is used only to list the rows for the company; every write in the
                        // loop goes through Atualiza with a name and a string.
                        var cp = new DAO.ConfiguracaoSistemaDAO(conn);

                        foreach (POJOS.ConfiguracaoSistema c in cp.TodosRegistros(UteisEmpresa.IdEmpresa))
                        {
                            // Set before any test on this row, so if a block below throws, the
                            // catch message names this row.
                            parametro = c.Parametro;

                            // Every name test is an exact, case-sensitive string comparison, so
                            // each name is spelt as its config row stores it; a few tests call Trim.
                            if (c.Parametro == "preco_minimo_igual_preco_custo")
                            {
                                // The two separate ifs cover both states of the control, so
                                // exactly one of "S" (checked) or "N" (unchecked) is sent. The
                                // if/else form used further down gives the same single write.
                                if (ctl_preco_minimo_igual_preco_custo.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_preco_minimo_igual_preco_custo.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The same "S"/"N" rule applies. The write happens only when the
                            // loaded rows include this exact name, so if the row is missing the
                            // control's state is ignored.
                            if (c.Parametro == "calcular_custo_medio_ponderado")
                            {
                                if (ctl_calcular_custo_medio_ponderado.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_calcular_custo_medio_ponderado.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // A checked control stores "S" and an unchecked one stores "N".
                            // Nothing here compares this setting with the two above; each row is
                            // written on its own.
                            if (c.Parametro == "verifica_estoque_pre_venda_aberta")
                            {
                                if (ctl_verifica_estoque_pre_venda_aberta.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_verifica_estoque_pre_venda_aberta.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Text is passed as typed, with no trimming or format check here. An
                            // empty box stores an empty value, and leading or trailing spaces stay
                            // part of the address.
                            if (c.Parametro == "url_mercafacil_pdv")
                            {
                                Atualiza(c.Parametro, ctl_url_mercafacil_pdv.Text);
                            }                           

                            // Works like the row above: the address box is copied straight
                            // through. A blank box writes an empty string instead of keeping the
                            // stored value.
                            if (c.Parametro == "url_delivery_north")
                            {
                                Atualiza(c.Parametro, ctl_url_delivery_north.Text);
                            }

                            // The credential is saved as typed from the text box. Nothing here
                            // checks its length or format before the write.
                            if (c.Parametro == "token_integracao_pdv_mercafacil")
                            {
                                Atualiza(c.Parametro, ctl_token_integracao_pdv_mercafacil.Text);
                            }

                            // This and the next few rows each copy one text box straight through.
                            // None of them is validated here, and a blank box overwrites the
                            // stored value with "".
                            if (c.Parametro == "pix_integradora")
                            {
                                Atualiza(c.Parametro, ctl_pix_integradora.Text);
                            }
                                                        

                            // Copied as typed. Unlike the combo rows further down, a text row has
                            // no guard for empty text.
                            if (c.Parametro == "pix_token")
                            {
                                Atualiza(c.Parametro, ctl_pix_token.Text);
                            }

                            // Copied as typed, the same as the token row above; the two boxes are
                            // independent and nothing here checks them against each other.
                            if (c.Parametro == "pix_tokenbasic")
                            {
                                Atualiza(c.Parametro, ctl_pix_tokenbasic.Text);
                            }

                            // The key text is passed unchanged, so any formatting the user types
                            // (spaces, punctuation) is kept.
                            if (c.Parametro == "pix_chave")
                            {
                                Atualiza(c.Parametro, ctl_pix_chave.Text);
                            }

                            // Stored as text, not parsed. A non-numeric entry is written
                            // unchanged, and any conversion happens wherever the value is read.
                            if (c.Parametro == "pix_timeout")
                            {
                                Atualiza(c.Parametro, ctl_pix_timeout.Text);
                            }
                                            
                            // A checked control stores "S" and an unchecked one "N". The two
                            // separate tests read Checked twice, but both see the same state
                            // within this pass.
                            if (c.Parametro == "imprimir_saldo_comprovante_debito")
                            {
                                if (ctl_imprimir_saldo_comprovante_debito.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_saldo_comprovante_debito.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The same "S"/"N" mapping. This row is independent of the
                            // balance-printing row above; both may be "S".
                            if (c.Parametro == "imprimir_comprovante_debito_segunda_via")
                            {
                                if (ctl_imprimir_comprovante_debito_segunda_via.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_comprovante_debito_segunda_via.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }
                            
                            // One of two credential rows copied straight from text boxes; like the
                            // other text rows, a blank box sends "".
                            if (c.Parametro == "token_mercafacil")
                            {
                                Atualiza(c.Parametro, ctl_token_mercafacil.Text);
                            }

                            // The secret is sent exactly as typed in its box, in the same form as
                            // every other text row.
                            if (c.Parametro == "secret_key_mercafacil")
                            {
                                Atualiza(c.Parametro, ctl_secret_key_mercafacil.Text);
                            }

                            // The guard on the combo's Text means a blank combo skips the write,
                            // so the row keeps its stored value. Otherwise the bound key from
                            // SelectedValue is saved, not the text the combo displays.
                            if ((c.Parametro == "natureza_operacao_baixa_insumos") && (ctl_natureza_operacao_baixa_insumos.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_natureza_operacao_baixa_insumos.SelectedValue.ToString());
                            }

                            // Same rule as the row above: blank display text means no call for
                            // this row in this pass, and a selection saves the bound key.
                            if ((c.Parametro == "natureza_operacao_entrada_producao") && (ctl_natureza_operacao_entrada_producao.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_natureza_operacao_entrada_producao.SelectedValue.ToString());
                            }

                            // A plain text row with no guard, unlike the paired combo row above. A
                            // blank box writes "".
                            if (c.Parametro == "cfop_baixa_insumos")
                            {
                                Atualiza(c.Parametro, ctl_cfop_baixa_insumos.Text);
                            }

                            // Copied as typed, pairing with the entry-side combo above. Nothing
                            // here checks the two against each other.
                            if (c.Parametro == "cfop_entrada_producao")
                            {
                                Atualiza(c.Parametro, ctl_cfop_entrada_producao.Text);
                            }

                            // A count typed as text. No integer or range check happens before the
                            // write, so "0" or a negative entry is stored as given.
                            if (c.Parametro == "quantidade_via_nota_entrega")
                            {
                                Atualiza(c.Parametro, ctl_quantidade_via_nota_entrega.Text);
                            }

                            // The terminal name is copied as typed. Here a blank box writes "",
                            // while the terminal rows further down with a Text guard keep their
                            // stored value when blank.
                            if (c.Parametro == "terminal_concentrador_comandas")
                            {
                                Atualiza(c.Parametro, ctl_terminal_concentrador_comandas.Text);
                            }

                            // The value comes from txtTempoConsultaConcentradorComandas. It is
                            // stored as raw text, so units and parsing are left to the reader of
                            // the setting.
                            if (c.Parametro == "tempoconsultaconcentradorcomandas")
                            {
                                Atualiza(c.Parametro, txtTempoConsultaConcentradorComandas.Text);
                            }

                            // The row name ends in todas_empresas, while the control read is
                            // ctl_mostrar_debito_cliente_todas_emrpesas. Renaming either side must
                            // keep this pairing, or the block stops compiling or stops matching.
                            if (c.Parametro == "mostrar_debito_cliente_todas_empresas")
                            {
                                if (ctl_mostrar_debito_cliente_todas_emrpesas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_mostrar_debito_cliente_todas_emrpesas.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S" and unchecked stores "N". This is a separate flag
                            // from the terminal name and polling-time rows above, which are
                            // written whatever this box's state.
                            if (c.Parametro == "carregar_concentrador_comandas")
                            {
                                if (ctl_carregar_concentrador_comandas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_concentrador_comandas.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }

                            }

                            // From here many blocks use if/else instead of two opposite ifs. Both
                            // forms produce exactly one Atualiza call per matching row.
                            if (c.Parametro == "bloquear_campo_quantidade")
                            {
                                if (ctl_bloquear_campo_quantidade.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }


                            // The "S"/"N" mapping again. Nothing in this method links this flag to
                            // any other setting.
                            if (c.Parametro == "cadastro_cliente_app")
                            {
                                if (ctl_cadastro_cliente_app.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // A checked control stores "S", otherwise "N". The address row for the
                            // same integration is written separately, whatever this box's state.
                            if (c.Parametro == "consultar_base_north")
                            {
                                if (ctl_consultar_base_north.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The flag is stored as "S" or "N". Any tax calculation that depends
                            // on it happens wherever the setting is read, not here.
                            if (c.Parametro == "embutir_icms_transferencia")
                            {
                                if (ctl_embutir_icms_transferencia.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding. An unchecked control always overwrites a
                            // stored "S" with "N".
                            if (c.Parametro == "bloquear_cst_cfop_nf_entrada")
                            {
                                if (ctl_bloquear_cst_cfop_nf_entrada.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S" when checked and "N" when not, following the if/else
                            // form.
                            if (c.Parametro == "controle_entregas")
                            {
                                if (ctl_controle_entregas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }


                            // Same encoding. Only the flag is saved here; there is no related
                            // numeric setting in this block.
                            if (c.Parametro == "balanca_ler_produto_id")
                            {
                                if (ctl_balanca_ler_produto_id.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }


                            // Stored as "S"/"N". The change is only written to storage here;
                            // nothing in this method applies it to the running session.
                            if (c.Parametro == "ativar_log")
                            {
                                if (ctl_ativar_log.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // "S" when checked, "N" otherwise. It does not depend on the
                            // margin-type rows written elsewhere in the loop.
                            if (c.Parametro == "fixar_margem_padrao")
                            {
                                if (ctl_fixar_margem_padrao.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value mapping, written once per pass when the row is
                            // present.
                            if (c.Parametro == "partes_boi_calculo_pv")
                            {
                                if (ctl_partes_boi_calculo_pv.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "alterar_fornecedor_produto")
                            {
                                if (ctl_alterar_fornecedor_produto.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S" and unchecked stores "N", in the if/else form.
                            if (c.Parametro == "preco_promocao_direto")
                            {
                                if (ctl_preco_promocao_direto.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N". The row name is matched exactly as spelt here.
                            if (c.Parametro == "informar_nome_arquiva_venda")
                            {
                                if (ctl_informar_nome_arquiva_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding; the flag is independent of the product-validity row
                            // near the end of the loop.
                            if (c.Parametro == "notificacao_produto_validade")
                            {
                                if (ctl_notificacao_produto_validade.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The image path is copied as text. The file's existence is not
                            // checked here, so a path to a missing file is stored unchanged.
                            if (c.Parametro == "imagem_fundo")
                            {
                                Atualiza(c.Parametro, ctl_imagem_fundo.Text);
                            }

                            // Both this flag and the next one use the "S"/"N" encoding and are
                            // written independently.
                            if (c.Parametro == "informar_lugar")
                            {
                                if (ctl_informar_lugar.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }
                            
                            // Despite the row name, only a checked state is read here, stored as
                            // "S" or "N"; no number is saved.
                            if (c.Parametro == "quantidade_pessoas")
                            {
                                if (ctl_quantidade_pessoas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value mapping in the if/else form.
                            if (c.Parametro == "modo_venda_rapido")
                            {
                                if (ctl_modo_venda_rapido.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Text that UteisForms.IsInteiro accepts is saved as typed. Anything
                            // it rejects, including a blank box if the helper rejects that, is
                            // replaced by "3". For example, "6" is stored as "6", while a rejected
                            // entry stores "3".
                            if (c.Parametro == "calcular_custo_medio_com_base_ultimas_compras")
                            {
                                if (UteisForms.IsInteiro(ctl_calcular_custo_medio_com_base_ultimas_compras.Text))
                                {
                                    Atualiza(c.Parametro, ctl_calcular_custo_medio_com_base_ultimas_compras.Text);
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "3");
                                }
                            }

                            // Stored as "S" or "N". It is saved independently of the average-cost
                            // row just above.
                            if (c.Parametro == "calcular_preco_venda_com_base_custo_medio")
                            {
                                if (ctl_calcular_preco_venda_com_base_custo_medio.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding; an unchecked control stores "N".
                            if (c.Parametro == "unificar_precos_todas_lojas")
                            {
                                if (ctl_unificar_precos_todas_lojas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "conferencia_peso")
                            {
                                if (ctl_conferencia_peso.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The maximum is kept as text with no numeric check here, so a blank
                            // box writes "".
                            if (c.Parametro == "quantidade_maxima_item")
                            {
                                Atualiza(c.Parametro, ctl_quantidade_maxima_item.Text);
                            }

                            // Saves the list position, not an item's text. Reordering the list
                            // items changes what each stored number means. For a list control with
                            // no selection, SelectedIndex is -1 and "-1" is written.
                            if (c.Parametro == "provedor_oledb_excel")
                            {
                                Atualiza(c.Parametro, ctl_provedor_oledb_excel.SelectedIndex.ToString());
                            }

                            // Stored as "S"/"N". Any pricing effect comes from whatever reads the
                            // setting.
                            if (c.Parametro == "calc_pv_nao_aproveitar_cred_piscofins_icms")
                            {
                                if (ctl_calc_pv_nao_aproveitar_cred_piscofins_icms.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding in the if/else form.
                            if (c.Parametro == "escolher_modelo_nfe_devolucao_pdv")
                            {
                                if (ctl_escolher_modelo_nfe_devolucao_pdv.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "gerar_conta_filha_com_data_vecimento_original")
                            {
                                if (ctl_gerar_conta_filha_com_data_vecimento_original.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same "S"/"N" mapping.
                            if (c.Parametro == "fechar_pre_venda_data_anterior")
                            {
                                if (ctl_fechar_pre_venda_data_anterior.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "lancar_conta_corrente_fechamento_venda")
                            {
                                if (ctl_lancar_conta_corrente_fechamento_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N". It is independent of the "cubagem" row further
                            // down, which has its own control.
                            if (c.Parametro == "tela_caixa_livre")
                            {
                                if (ctl_tela_caixa_livre.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // This flag has its own control and row, separate from the "cubagem"
                            // row later in the loop.
                            if (c.Parametro == "cubagem_automatica")
                            {
                                if (ctl_cubagem_automatica.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "bloquear_edicao_cliente")
                            {
                                if (ctl_bloquear_edicao_cliente.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row name tested is "certificado_tsl", but the control read is
                            // ctl_certificado_tls. The string must match the stored row name
                            // exactly, whatever the control is called.
                            if (c.Parametro == "certificado_tsl")
                            {
                                if (ctl_certificado_tls.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Each checked option writes its own code:
                            // ctl_tipo_cartao_fidelidade_acada gives "C" and
                            // ctl_tipo_cartao_fidelidade_acima gives "A". If neither is checked,
                            // no call is made and the stored value stays. If both are checked,
                            // Atualiza is called twice, "C" first.
                            if (c.Parametro == "cartao_fidelidade_tipo")
                            {
                                if (ctl_tipo_cartao_fidelidade_acada.Checked)
                                {
                                    Atualiza(c.Parametro, "C");
                                }
                                if (ctl_tipo_cartao_fidelidade_acima.Checked)
                                {
                                    Atualiza(c.Parametro, "A");
                                }
                            }

                            // The checkbox ckbAjustarAut_NFe maps to "S" or "N". The rows that
                            // follow come from controls with txt, nud and cmb prefixes instead of
                            // ctl_.
                            if (c.Parametro == "acbr_ajustar_aut_nfe")
                            {
                                if (ckbAjustarAut_NFe.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ckbAjustarAut_NFe.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Taken from the control's Text rather than a numeric Value, so the
                            // string is stored in whatever form the control displays it.
                            if (c.Parametro == "acbr_timeout_nfe")
                            {
                                Atualiza(c.Parametro, nudTimeOut_NFe.Text);
                            }

                            // Like the timeout above, read from Text, so the displayed form is
                            // what gets stored.
                            if (c.Parametro == "acbr_aguardar_nfe")
                            {
                                Atualiza(c.Parametro, nudAguardar_NFe.Text);
                            }

                            // Stored from Text like its neighbours. No range check happens here.
                            if (c.Parametro == "acbr_tentativas_nfe")
                            {
                                Atualiza(c.Parametro, nudTentativas_NFe.Text);
                            }

                            // The interval is read from Text; it is stored in the same form as the
                            // other three numbers in this group.
                            if (c.Parametro == "acbr_intervalo_nfe")
                            {
                                Atualiza(c.Parametro, nudIntervalos_NFe.Text);
                            }

                            // The certificate path is copied as typed. The file is not opened or
                            // checked for existence here.
                            if (c.Parametro == "acbr_caminho_certificado")
                            {
                                Atualiza(c.Parametro, txtCertPath.Text);
                            }

                            // The password text is passed to Atualiza unchanged, exactly like any
                            // other text row.
                            if (c.Parametro == "acbr_senha_certificado")
                            {
                                Atualiza(c.Parametro, txtCertPassword.Text);
                            }

                            // Copied as typed from txtCertNumero; no format check is made.
                            if (c.Parametro == "acbr_numero_certificado")
                            {
                                Atualiza(c.Parametro, txtCertNumero.Text);
                            }

                            // The content of txtDadosPFX is stored as text, unchanged.
                            if (c.Parametro == "acbr_dadospfx_certificado")
                            {
                                Atualiza(c.Parametro, txtDadosPFX.Text);
                            }

                            // The bound key of the selected item is saved. This row and the next
                            // two have no empty or null guard before calling ToString on
                            // SelectedValue.
                            if (c.Parametro == "acbr_cript")
                            {
                                Atualiza(c.Parametro, cmbCrypt.SelectedValue.ToString());
                            }

                            // Same SelectedValue-to-string rule as the crypt option above.
                            if (c.Parametro == "acbr_httplib")
                            {
                                Atualiza(c.Parametro, cmbHttp.SelectedValue.ToString());
                            }

                            // Same rule: the selected item's bound value is converted to text and
                            // stored.
                            if (c.Parametro == "acbr_xmlsign")
                            {
                                Atualiza(c.Parametro, cmbXmlSign.SelectedValue.ToString());
                            }

                            // Stored as "S" or "N" using two opposite tests.
                            if (c.Parametro == "separar_promocao_semanal")
                            {
                                if (ctl_separar_promocao_semanal.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_separar_promocao_semanal.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // ToString on a string returns the same text, so this stores exactly
                            // what the box shows.
                            if (c.Parametro == "codigo_receita_sped_fiscal")
                            {
                                Atualiza(c.Parametro, ctl_codigo_receita_sped_fiscal.Text.ToString());
                            }

                            // The footer text is stored whole. Any line breaks the box allows stay
                            // in the saved value.
                            if (c.Parametro == "texto_rodape_orcamento")
                            {
                                Atualiza(c.Parametro, ctl_texto_rodape_orcamento.Text.ToString());
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "solicitar_senha_vendedor")
                            {
                                if (ctl_solicitar_senha_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_solicitar_senha_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "usar_caracter_coringa_pesquisa")
                            {
                                if (ctl_usar_caracter_coringa_pesquisa.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_usar_caracter_coringa_pesquisa.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same "S"/"N" mapping.
                            if (c.Parametro == "vincular_forma_pagamento_tipo_venda")
                            {
                                if (ctl_vincular_forma_pagamento_tipo_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_vincular_forma_pagamento_tipo_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Each checked option writes a code: grupo gives "G", subgrupo "S",
                            // categoria "C", produto "P". No option checked means no call, so the
                            // stored value stays. More than one checked means one call per checked
                            // option, in this order.
                            if (c.Parametro == "margem_grupo_subgrupo")
                            {
                                if (ctl_margem_por_grupo.Checked)
                                {
                                    Atualiza(c.Parametro, "G");
                                }
                                if (ctl_margem_por_subgrupo.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                if (ctl_margem_por_categoria.Checked)
                                {
                                    Atualiza(c.Parametro, "C");
                                }
                                if (ctl_margem_por_produto.Checked)
                                {
                                    Atualiza(c.Parametro, "P");
                                }
                            }

                            // The store size is stored as text with no numeric check here.
                            if (c.Parametro == "tamanho_loja_m2")
                            {
                                Atualiza(c.Parametro, ctl_tamanho_loja_m2.Text.ToString());
                            }

                            // The employee count is copied as typed and is not parsed.
                            if (c.Parametro == "qte_funcionarios")
                            {
                                Atualiza(c.Parametro, ctl_qte_funcionarios.Text.ToString());
                            }

                            // The three curve values are stored as typed. Nothing here checks that
                            // they are numbers or that they add up to any total.
                            if (c.Parametro == "curva_abc_a")
                            {
                                Atualiza(c.Parametro, ctl_curva_abc_a.Text.ToString());
                            }

                            // Second of the three curve values, copied straight from its box.
                            if (c.Parametro == "curva_abc_b")
                            {
                                Atualiza(c.Parametro, ctl_curva_abc_b.Text.ToString());
                            }

                            // Last curve value. A blank box writes "", just like the other two.
                            if (c.Parametro == "curva_abc_c")
                            {
                                Atualiza(c.Parametro, ctl_curva_abc_c.Text.ToString());
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "dre_despesas_origem_cp")
                            {
                                if (ctl_dre_despesas_origem_cp.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_dre_despesas_origem_cp.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "imprimir_recebimento_fechamento")
                            {
                                if (ctl_imprimir_recebimento_fechamento.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_recebimento_fechamento.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row name uses "sangria" while the control is
                            // ctl_imprimir_sangrias_fechamento; the pairing must be kept if either
                            // is renamed.
                            if (c.Parametro == "imprimir_sangria_fechamento")
                            {
                                if (ctl_imprimir_sangrias_fechamento.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_sangrias_fechamento.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "imprimir_fantasia_cabecalho")
                            {
                                if (ctl_imprimir_fantasia_cabecalho.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_fantasia_cabecalho.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S" or "N". This is a separate flag from the trade-name
                            // login row below.
                            if (c.Parametro == "exibir_todas_empresas_login")
                            {
                                if (ctl_exibir_todas_empresas_login.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_exibir_todas_empresas_login.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "exibir_fantasia_login")
                            {
                                if (ctl_exibir_fantasia_login.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_exibir_fantasia_login.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The warning text is copied as typed.
                            if (c.Parametro == "aviso_contingencia")
                            {
                                Atualiza(c.Parametro, ctl_aviso_contingencia.Text.ToString());
                            }

                            // The rate is taken from Text, not from a numeric Value, so it keeps
                            // whatever decimal separator the user typed.
                            if (c.Parametro == "aliquota_icms_interna")
                            {
                                Atualiza(c.Parametro, ctl_aliquota_icms_interna.Text.ToString());
                            }

                            // The path is stored unchanged; no existence check is made here.
                            if (c.Parametro == "caminho_integrador_scanntech")
                            {
                                Atualiza(c.Parametro, ctl_caminho_integrador_scanntech.Text.ToString());
                            }

                            // Checked stores "S", unchecked stores "N". The path row above is
                            // saved whatever this flag is.
                            if (c.Parametro == "carregar_integrador_scanntech")
                            {
                                if (ctl_carregar_integrador_scanntech.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_integrador_scanntech.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // This and the following rows copy one text box each straight to
                            // Atualiza: codes, login, password, timing values and four addresses.
                            // None is checked, and a blank box writes "".
                            if (c.Parametro == "scantech_codigo_local")
                            {
                                Atualiza(c.Parametro, ctl_scantech_codigo_local.Text.ToString());
                            }

                            if (c.Parametro == "scantech_codigo_empresa")
                            {
                                Atualiza(c.Parametro, ctl_scantech_codigo_empresa.Text.ToString());
                            }
                                                        
                            if (c.Parametro == "scantech_login")
                            {
                                Atualiza(c.Parametro, ctl_scantech_login.Text.ToString());
                            }

                            if (c.Parametro == "scantech_senha")
                            {
                                Atualiza(c.Parametro, ctl_scantech_senha.Text.ToString());
                            }

                            // The timeout is stored as text. Unlike the rows read through
                            // UteisForms helpers elsewhere, it has no numeric check or default.
                            if (c.Parametro == "scantech_timeout")
                            {
                                Atualiza(c.Parametro, ctl_scantech_timeout.Text.ToString());
                            }

                            if (c.Parametro == "scantech_intervalo_tempo")
                            {
                                Atualiza(c.Parametro, ctl_scantech_intervalo_tempo.Text.ToString());
                            }

                            // The four numbered address rows each read their own box:
                            // scantech_url_1 through scantech_url_4 map to ctl_scantech_url1
                            // through ctl_scantech_url4.
                            if (c.Parametro == "scantech_url_1")
                            {
                                Atualiza(c.Parametro, ctl_scantech_url1.Text.ToString());
                            }

                            if (c.Parametro == "scantech_url_2")
                            {
                                Atualiza(c.Parametro, ctl_scantech_url2.Text.ToString());
                            }

                            if (c.Parametro == "scantech_url_3")
                            {
                                Atualiza(c.Parametro, ctl_scantech_url3.Text.ToString());
                            }

                            if (c.Parametro == "scantech_url_4")
                            {
                                Atualiza(c.Parametro, ctl_scantech_url4.Text.ToString());
                            }

                            // The file path is copied unchanged.
                            if (c.Parametro == "caminho_txt_pre_venda")
                            {
                                Atualiza(c.Parametro, ctl_caminho_txt_pre_venda.Text.ToString());
                            }

                            // Value.ToString() uses the current culture's number format, so the
                            // decimal separator in the stored text depends on the machine's
                            // regional settings. For example, 10.5 is written as "10,5" under a
                            // culture that uses a comma.
                            if (c.Parametro == "saldo_inicial_conta_corrente_mobile")
                            {                                                               
                                Atualiza(c.Parametro, ctl_saldo_inicial_conta_corrente.Value.ToString());
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "pdv_mostrar_produtos_sem_estoque")
                            {
                                if (ctl_pdv_mostrar_produtos_sem_estoque.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_pdv_mostrar_produtos_sem_estoque.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "verificar_limite_lanc_item")
                            {
                                if (ctl_verificar_limite_lanc_item.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_verificar_limite_lanc_item.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "bloquear_desconto_venda_prazo")
                            {
                                if (ctl_bloquear_desconto_venda_prazo.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_bloquear_desconto_venda_prazo.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row name is spelt "smpartphone"; that exact string is what must
                            // match the stored row.
                            if (c.Parametro == "carga_smpartphone_conta_receber_todas_empresas")
                            {
                                if (ctl_carga_smpartphone_conta_receber_todas_empresas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carga_smpartphone_conta_receber_todas_empresas.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // A separate flag from the "certificado_tsl" row above, with its own
                            // control ctl_certificado_ssl.
                            if (c.Parametro == "certificado_ssl")
                            {
                                if (ctl_certificado_ssl.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_certificado_ssl.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "imprimir_ean_bobina")
                            {
                                if (ctl_imprimir_ean_bobina.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_ean_bobina.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "imprimir_localizacao")
                            {
                                if (ctl_imprimir_localizacao.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_localizacao.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "mostrar_local_estoque_empresas")
                            {
                                if (ctl_mostrar_local_estoque_empresas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_mostrar_local_estoque_empresas.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row name starts with "mobile_", but the control read is
                            // ctl_vendedor_grupo_produtos.
                            if(c.Parametro == "mobile_vendedor_grupo_produtos")
                            {
                                if (ctl_vendedor_grupo_produtos.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_vendedor_grupo_produtos.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N". The opening-balance row above is written from its
                            // own numeric control, whatever this flag is.
                            if (c.Parametro == "ativar_conta_corrente_mobile")
                            {
                                if (ctl_ativar_conta_corrente_mobile.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_ativar_conta_corrente_mobile.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The rate comes from Value, so it is formatted by the current culture
                            // like the other Value rows.
                            if (c.Parametro == "taxa_servico")
                            {
                                Atualiza(c.Parametro, ctl_taxa_servico.Value.ToString());
                            }

                            // Same culture-dependent Value formatting as the service rate.
                            if (c.Parametro == "reducao_base_calculo_icms")
                            {
                                Atualiza(c.Parametro, ctl_reducao_base_calculo_icms.Value.ToString());
                            }

                            // The free text is copied as typed.
                            if (c.Parametro == "texto_reducao_base_calculo_icms")
                            {
                                Atualiza(c.Parametro, ctl_texto_reducao_base_calculo_icms.Text.ToString());
                            }

                            // txtXjust is stored unchanged; no minimum length is enforced here.
                            if (c.Parametro == "contingencia_nfe_justificativa")
                            {
                                Atualiza(c.Parametro, txtXjust.Text.ToString());
                            }

                            // The date and time are stored as the text box shows them. No date
                            // parsing or validation happens here.
                            if (c.Parametro == "contingencia_nfe_datahora")
                            {
                                Atualiza(c.Parametro, txtDhCont.Text.ToString());
                            }

                            // Starts from "" and is overwritten by each checked option, so a
                            // checked production option wins over homologation. If neither is
                            // checked, "" is still written, which clears the stored value. That
                            // differs from the other option groups, which skip the write.
                            if (c.Parametro == "tipo_envio_farmacia_popular")
                            {
                                var tipoEnvio = "";
                                if (ctl_homologacao_farmacia_popular.Checked)
                                {
                                    tipoEnvio = "H";
                                }
                                if (ctl_producao_farmacia_popular.Checked)
                                {
                                    tipoEnvio = "P";
                                }
                                Atualiza(c.Parametro, tipoEnvio);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "transferencias_pdv")
                            {
                                if (ctl_transferencias_pdv.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_transferencias_pdv.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "imprimir_natureza_venda_consumidor")
                            {
                                if (ctl_imprimir_natureza_venda_consumidor.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_natureza_venda_consumidor.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "permitir_adicionar_itens_pre_venda")
                            {
                                if (ctl_permitir_adicionar_itens_pre_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_permitir_adicionar_itens_pre_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "gerar_ean_automatico")
                            {
                                if (ctl_gerar_ean_automatico.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_gerar_ean_automatico.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "informar_vendedor")
                            {
                                if (ctl_informar_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_informar_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N". The three numeric card
                            // rows that follow are written whatever this flag is.
                            if (c.Parametro == "cartao_fidelidade_habilitar")
                            {
                                if (ctl_cartao_fidelidade_habilitar.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_cartao_fidelidade_habilitar.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The minimum points value is stored as typed text.
                            if (c.Parametro == "cartao_fidelidade_quantidade_minima_pontos_resgate")
                            {
                                Atualiza(c.Parametro, ctl_cartao_fidelidade_quantidade_minima_pontos_resgate.Text);
                            }

                            // The purchase value per point is taken from Text, so it keeps the
                            // typed decimal separator.
                            if (c.Parametro == "cartao_fidelidade_valor_compra")
                            {
                                Atualiza(c.Parametro, ctl_cartao_fidelidade_valor_compra.Text);
                            }

                            // The point value is stored as text, in the same form as the purchase
                            // value above.
                            if (c.Parametro == "cartao_fidelidade_valor_ponto")
                            {
                                Atualiza(c.Parametro, ctl_cartao_fidelidade_valor_ponto.Text);
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "alterar_preco_venda_nfce")
                            {
                                if (ctl_alterar_preco_venda_nfce.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_alterar_preco_venda_nfce.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "importar_pre_venda_fechada")
                            {
                                if (ctl_importar_pre_venda_fechada.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_importar_pre_venda_fechada.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N". This is separate from the
                            // seller row below.
                            if (c.Parametro == "fixar_cliente")
                            {
                                if (ctl_fixar_cliente.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_fixar_cliente.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "fixar_vendedor")
                            {
                                if (ctl_fixar_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_fixar_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "mudar_regime_devolucao_nota")
                            {
                                if (ctl_mudar_regime_devolucao_nota.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_mudar_regime_devolucao_nota.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // ctl_vIPI gives "0" and ctl_vIPIDevol gives "1". If neither is
                            // checked, nothing is written. If both are checked, two calls are
                            // made, "0" first.
                            if (c.Parametro == "configura_IPI_ou_IPIDevol")
                            {
                                if (ctl_vIPI.Checked)
                                {
                                    Atualiza(c.Parametro, "0");
                                }

                                if (ctl_vIPIDevol.Checked)
                                {
                                    Atualiza(c.Parametro, "1");
                                }                                
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "imprimir_espelho_nf_saida")
                            {
                                if (ctl_imprimir_espelho_nf_saida.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_espelho_nf_saida.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }


                            // The value defaults to "N" and becomes "S" only when checked, so
                            // there is exactly one call with a defined value.
                            if (c.Parametro == "envia_nfe_componente_acbr")
                            {
                                var text_componente = "N";

                                if (ctl_envia_nfe_componente_acbr.Checked)
                                {
                                    text_componente = "S";
                                }                             

                                Atualiza(c.Parametro, text_componente);                                
                            }

                            // Same default-then-override pattern as the row above.
                            if (c.Parametro == "envia_nfce_componente_acbr")
                            {
                                var text_componente = "N";

                                if (ctl_envia_nfce_componente_acbr.Checked)
                                {
                                    text_componente = "S";
                                }

                                Atualiza(c.Parametro, text_componente);
                            }

                            // Same pattern: "N" unless the control is checked.
                            if (c.Parametro == "manifestacao_nota_acbr")
                            {
                                var text_componente = "N";

                                if (ctl_manifestacao_nota_acbr.Checked)
                                {
                                    text_componente = "S";
                                }

                                Atualiza(c.Parametro, text_componente);
                            }

                            // The password is copied as typed.
                            if (c.Parametro == "senha_farmacia_popular")
                            {
                                Atualiza(c.Parametro, ctl_senha_farmacia_popular.Text);
                            }

                            // The user name is copied as typed.
                            if (c.Parametro == "usuario_farmacia_popular")
                            {
                                Atualiza(c.Parametro, ctl_usuario_farmacia_popular.Text);
                            }

                            // A blank combo skips the write and keeps the stored value. A
                            // non-blank one saves the bound key.
                            if ((c.Parametro == "local_pagamento_id_boleto") && (ctl_local_pagamento_id_boleto.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_local_pagamento_id_boleto.SelectedValue.ToString());
                            }

                            // The same blank-text guard, then the bound key of the selected
                            // account is saved.
                            if ((c.Parametro == "conta_bancaria_id_boleto") && (ctl_conta_bancaria_id_boleto.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_conta_bancaria_id_boleto.SelectedValue.ToString());
                            }

                            // The CST text is stored unchanged.
                            if (c.Parametro == "cte_cst")
                            {
                                Atualiza(c.Parametro, ctl_cte_cst.Text);
                            }

                            // The rate comes from Value and is formatted by the current culture.
                            if (c.Parametro == "cte_aliquota_icms")
                            {
                                Atualiza(c.Parametro, ctl_cte_aliquota_icms.Value.ToString());
                            }

                            // The version is stored as text.
                            if (c.Parametro == "versao_cte")
                            {
                                Atualiza(c.Parametro, ctl_versao_cte.Text);
                            }

                            // The CPF is stored exactly as typed; no check-digit or format
                            // validation happens here.
                            if (c.Parametro == "sngpc_cpfTransmissor")
                            {
                                Atualiza(c.Parametro, txtCPF_Transmissor.Text);
                            }

                            // The e-mail text is stored unchanged.
                            if (c.Parametro == "sngpc_emailTransmissor")
                            {
                                Atualiza(c.Parametro, txtEmail_Transmissor.Text);
                            }
                            
                            // The password is copied as typed.
                            if (c.Parametro == "sngpc_senhaTransmissor")
                            {
                                Atualiza(c.Parametro, txtSenhaTransmissor.Text);
                            }

                            // This test trims the row name before comparing, so a stored name with
                            // surrounding spaces still matches. Atualiza still receives the
                            // untrimmed c.Parametro. Trim needs a non-null name.
                            if (c.Parametro.Trim() == "antecipacao_parcial_industria")
                            {
                                Atualiza(c.Parametro, ctl_antecipacao_parcial_industria.Text);
                            }

                            // Trimmed comparison, same as the row above.
                            if (c.Parametro.Trim() == "antecipacao_parcial_varejo")
                            {
                                Atualiza(c.Parametro, ctl_antecipacao_parcial_varejo.Text);
                            }

                            // The RNTRC code is stored as typed.
                            if (c.Parametro == "rntrc")
                            {
                                Atualiza(c.Parametro, ctl_rntrc.Text);
                            }

                            // The row name is forma_pagamento_devolucao, but the combo read is
                            // ctl_forma_pagamento_id. A blank combo keeps the stored value.
                            if ((c.Parametro == "forma_pagamento_devolucao") && (ctl_forma_pagamento_id.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_forma_pagamento_id.SelectedValue.ToString());
                            }

                            // Checked stores "S", unchecked stores "N". The terminal name for this
                            // task is saved separately further down.
                            if (c.Parametro == "carregar_agendador_tarefas")
                            {
                                if (ctl_carregar_agendador_tarefas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_agendador_tarefas.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding. Its terminal name row follows later in the loop.
                            if (c.Parametro == "carregar_gerenciador_backup")
                            {
                                if (ctl_carregar_gerenciador_backup.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_gerenciador_backup.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "permite_nome_produto_duplicado")
                            {
                                if (ctl_permite_nome_produto_duplicado.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_permite_nome_produto_duplicado.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }                           

                            // Same two-value encoding.
                            if (c.Parametro == "registro_1600_manual")
                            {
                                if (ctl_registro_1600_manual.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_registro_1600_manual.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // A separate flag from cubagem_automatica, with its own control
                            // ctl_cubagem.
                            if (c.Parametro == "cubagem")
                            {
                                if (ctl_cubagem.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_cubagem.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row is named just "cte". The exact match keeps it from firing
                            // for cte_cst or versao_cte.
                            if (c.Parametro == "cte")
                            {
                                if (ctl_cte.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_cte.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "carregar_concentrador_nfe")
                            {
                                if (ctl_carregar_concentrador_nfe.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_concentrador_nfe.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }

                            }

                            // Same encoding.
                            if (c.Parametro == "carregar_busca_xml")
                            {
                                if (ctl_carregar_busca_xml.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_busca_xml.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }

                            }

                            // Same two-value encoding.
                            if (c.Parametro == "carregar_concentrador_pdv")
                            {
                                if (ctl_carregar_concentrador_pdv.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_carregar_concentrador_pdv.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "imprimir_segunda_via_pre_venda")
                            {
                                if (ctl_imprimir_segunda_via_pre_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_imprimir_segunda_via_pre_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "perguntar_impressao_pre_venda")
                            {
                                if (ctl_perguntar_impressao_pre_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_perguntar_impressao_pre_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The terminal name is copied even when blank, unlike terminal_pdv
                            // just below.
                            if (c.Parametro == "terminal_gerenciador_backup")
                            {
                                Atualiza(c.Parametro, ctl_terminal_gerenciador_backup.Text);
                            }

                            // Same unguarded copy of the terminal name.
                            if (c.Parametro == "terminal_agendador_tarefas")
                            {
                                Atualiza(c.Parametro, ctl_terminal_agendador_tarefas.Text);
                            }

                            // A blank box skips the write, so the stored terminal name stays until
                            // a name is entered.
                            if ((c.Parametro == "terminal_pdv") && (ctl_terminal_pdv.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_terminal_pdv.Text);
                            }

                            // The polling interval is stored as typed.
                            if (c.Parametro == "tempoconsultaconcentradorpdv")
                            {
                                Atualiza(c.Parametro, ctl_tempoconsultaconcentradorpdv.Text);
                            }

                            // ctl_rota_cliente gives "C" and ctl_rota_romaneio gives "R". If
                            // neither is checked, no call is made. If both are checked, Atualiza
                            // is called twice, "C" first.
                            if (c.Parametro == "tipo_romaneio")
                            {
                                if (ctl_rota_cliente.Checked)
                                {
                                    Atualiza(c.Parametro, "C");
                                }

                                if (ctl_rota_romaneio.Checked)
                                {
                                    Atualiza(c.Parametro, "R");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "imprimir_pre_venda_fechar")
                            {
                                if (ctl_imprimir_pre_venda_fechar.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "pre_venda_mostrar_todas_empresas")
                            {
                                if (ctl_pre_venda_mostrar_todas_empresas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding. It is independent of the pre-sale row above.
                            if (c.Parametro == "orcamento_mostrar_todas_empresas")
                            {
                                if (ctl_orcamento_mostrar_todas_empresas.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "permitir_trocar_forma_pagamento")
                            {
                                if (ctl_permitir_trocar_forma_pagamento.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Defaults to "N" and switches to "S" when checked, so exactly one
                            // call is made.
                            if (c.Parametro == "gera_boleto_nfce")
                            {
                                string text_gerar_boleto = "N";

                                if (ctl_gera_boleto_nfce.Checked)
                                {
                                    text_gerar_boleto = "S";
                                }

                                Atualiza(c.Parametro, text_gerar_boleto);

                            }

                            // Same default-then-override pattern.
                            if (c.Parametro == "gera_boleto_nota_saida")
                            {
                                string text_gerar_boleto = "N";

                                if (ctl_gera_boleto_nota_saida.Checked)
                                {
                                    text_gerar_boleto = "S";
                                }

                                Atualiza(c.Parametro, text_gerar_boleto);
                            }

                            // A blank box falls back to "5". Any other text, even spaces, is
                            // stored as typed. For example, "" stores "5", while " " stores " ".
                            if (c.Parametro == "qtde_notas_carga_rapida")
                            {
                                string text_qtde_notas = "5";

                                if (ctl_qtde_notas_carga_rapida.Text != "")
                                {
                                    text_qtde_notas = ctl_qtde_notas_carga_rapida.Text;
                                }

                                Atualiza(c.Parametro, text_qtde_notas);
                            }

                            // A blank box falls back to "30". Otherwise the text is stored as
                            // typed.
                            if (c.Parametro == "prazo_parcelas_nfce")
                            {
                                string text_prazo_parcelas = "30";

                                if (ctl_prazo_parcelas_nfce.Text != "")
                                {
                                    text_prazo_parcelas = ctl_prazo_parcelas_nfce.Text;
                                }

                                Atualiza(c.Parametro, text_prazo_parcelas);
                            }

                            // A blank box skips the write, so the stored value stays. Unlike
                            // tempo_busca_xml below, there is no numeric check.
                            if ((c.Parametro == "tempo_download_manifestacao") && (ctl_tempo_download_manifestacao.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_tempo_download_manifestacao.Text);
                            }

                            // Blank text writes nothing. Text that UteisForms.IsNumeric accepts is
                            // stored as typed, and any other text is replaced by "10". For
                            // example, "15" stores "15", while a rejected entry stores "10".
                            if ((c.Parametro == "tempo_busca_xml") && (ctl_tempo_buscaxml.Text != ""))
                            {
                                if (UteisForms.IsNumeric(ctl_tempo_buscaxml.Text))
                                {
                                    Atualiza(c.Parametro, ctl_tempo_buscaxml.Text);
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "10");
                                }
                            }

                            // The row name is terminal_concentrador and the box is
                            // ctl_nome_terminal_concentrador. A blank box keeps the stored value.
                            if ((c.Parametro == "terminal_concentrador") && (ctl_nome_terminal_concentrador.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_nome_terminal_concentrador.Text);
                            }

                            // Same blank-skips rule.
                            if ((c.Parametro == "terminal_busca_xml") && (ctl_nome_terminal_buscaxml.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_nome_terminal_buscaxml.Text);
                            }

                            // The id is read from ctl_caradapio_id_pequena and stored as text,
                            // with no lookup to check that it exists.
                            if (c.Parametro == "cardapio_id_pizza_pequena")
                            {
                                Atualiza(c.Parametro, ctl_caradapio_id_pequena.Text);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "carga_completa_programada")
                            {
                                if (ctl_carga_completa_programada.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "imprimir_comprovante_debito")
                            {
                                if (ctl_imprimir_comprovante_debito.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "escolher_impressora_comprovante_debito")
                            {
                                if (ctl_escolher_impressora_comprovante_debito.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Stored as "S"/"N".
                            if (c.Parametro == "imprimir_pre_venda_modelo_01")
                            {
                                if (ctl_imprimir_pre_venda_modelo_01.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The else-if chain gives this group a default. Produto gives "2";
                            // otherwise forma de pagamento gives "3"; otherwise "1" is written,
                            // even when no option is checked. Produto wins if both are checked.
                            if (c.Parametro == "tipo_desconto_pre_venda_orcamento")
                            {
                                if (ctl_tipo_desconto_produto.Checked)
                                {
                                    Atualiza(c.Parametro, "2");
                                }
                                else if (ctl_tipo_desconto_forma_pagamento.Checked)
                                {
                                    Atualiza(c.Parametro, "3");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "1");
                                }
                            }

                            // The maximum discount comes from ctl_desconto_maximo_subtotal and is
                            // stored as text.
                            if (c.Parametro == "desconto_maximo_pre_venda_orcamento")
                            {
                                Atualiza(c.Parametro, ctl_desconto_maximo_subtotal.Text);
                            }

                            // The default discount is stored the same way. Nothing here compares
                            // it with the maximum above.
                            if (c.Parametro == "desconto_padrao_pre_venda_orcamento")
                            {
                                Atualiza(c.Parametro, ctl_desconto_padrao_subtotal.Text);
                            }

                            // The id is stored as text from ctl_caradapio_id_media.
                            if (c.Parametro == "cardapio_id_pizza_media")
                            {
                                Atualiza(c.Parametro, ctl_caradapio_id_media.Text);
                            }

                            // The id is stored as text from ctl_caradapio_id_grande.
                            if (c.Parametro == "cardapio_id_pizza_grande") 
                            {
                                Atualiza(c.Parametro, ctl_caradapio_id_grande.Text);
                            }

                            // The product id is stored as typed and is not looked up.
                            if (c.Parametro == "produto_id_energia")
                            {
                                Atualiza(c.Parametro, ctl_produto_id_energia.Text);
                            }

                            // Same text copy for the water product id.
                            if (c.Parametro == "produto_id_agua")
                            {
                                Atualiza(c.Parametro, ctl_produto_id_agua.Text);
                            }

                            // The row name and control both use the spelling "telecominicacao".
                            if (c.Parametro == "produto_id_telecominicacao")
                            {
                                Atualiza(c.Parametro, ctl_produto_id_telecominicacao.Text);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "painel_comanda_mostrar_produtos_com_impressora")
                            {
                                if (ctl_painel_comanda_mostrar_produtos_com_impressora.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // A blank box stores "0". Otherwise the typed text is stored. For
                            // example, "" stores "0", while "7" stores "7".
                            if (c.Parametro == "qtde_dias_carga_produtos_alterados")
                            {
                                string text_qtde_dias = "0";
                                if (ctl_qtde_dias_carga_produtos_alterados.Text != "")
                                {
                                    text_qtde_dias = ctl_qtde_dias_carga_produtos_alterados.Text;
                                }

                                Atualiza(c.Parametro, text_qtde_dias);
                            }

                            // The control ctl_tabela_ean maps to "S" or "N".
                            if (c.Parametro == "usar_tabela_ean")
                            {
                                if (ctl_tabela_ean.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "gera_nota_interno")
                            {
                                if (ctl_gera_nota_interno.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "exibir_impostos_dre")
                            {
                                if (ctl_exibir_impostos_dre.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }

                            }

                            // ctl_tipo_pagamento_comissao_venda gives "V" and
                            // ctl_tipo_pagamento_comissao_recebimento gives "R". No option checked
                            // means no write.
                            if (c.Parametro == "tipo_comissao_pagamento")
                            {
                                if (ctl_tipo_pagamento_comissao_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "V");
                                }

                                if (ctl_tipo_pagamento_comissao_recebimento.Checked)
                                {
                                    Atualiza(c.Parametro, "R");
                                }
                            }

                            // Four options map to "P", "V", "G" and "F". With none checked, the
                            // stored value is kept. With several checked, one call is made per
                            // checked option, in this order.
                            if (c.Parametro == "tipo_comissao")
                            {
                                if (ctl_tipo_comissao_produto.Checked)
                                {
                                    Atualiza(c.Parametro, "P");
                                }

                                if (ctl_tipo_comissao_vendedor.Checked)
                                {
                                    Atualiza(c.Parametro, "V");
                                }

                                if (ctl_tipo_comissao_grupo.Checked)
                                {
                                    Atualiza(c.Parametro, "G");
                                }

                                if (ctl_tipo_comissao_forma_pagamento.Checked)
                                {
                                    Atualiza(c.Parametro, "F");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "garcon")
                            {
                                if (ctl_garcon.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "guia")
                            {
                                if (ctl_guia.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row name is spelt "touch_screem" while the control is
                            // ctl_touch_screen; the string must match the stored row.
                            if (c.Parametro == "touch_screem")
                            {
                                if (ctl_touch_screen.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The control ctl_imprime_conta_fechamento maps to "S" or "N".
                            if (c.Parametro == "imprime_conta_fechamento_restaurante")
                            {
                                if (ctl_imprime_conta_fechamento.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "mostrar_todos_registros_cadastropadrao")
                            {
                                if (ctl_mostrar_todos_registros_cadastropadrao.Checked)
                                {
                                    Atualiza(c.Parametro, "S");

                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The comparison is case-sensitive, so the row must be stored as
                            // "PesquisaInstanea" with that capital P and I.
                            if (c.Parametro == "PesquisaInstanea")
                            {
                                if (ctl_pesquisa_instantanea.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // txtContribuicaoSocial is stored as typed text.
                            if (c.Parametro == "contribuicaosocial")
                            {
                                Atualiza(c.Parametro, txtContribuicaoSocial.Text);
                            }

                            // The code is stored as text.
                            if (c.Parametro == "codigo_receita_registro_M205")
                            {
                                Atualiza(c.Parametro, ctl_codigo_receita_registro_M205.Text);
                            }

                            // The code is stored as text.
                            if (c.Parametro == "codigo_receita_registro_M605")
                            {
                                Atualiza(c.Parametro, ctl_codigo_receita_registro_M605.Text);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "preco_venda_quatro_casas_decimais")
                            {
                                if (ctl_preco_venda_quatro_casas_decimais.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Only the first character of the displayed text is stored, and a
                            // blank box stores "". For example, "1 - text" stores "1". The list
                            // items must therefore begin with their one-character code.
                            if (c.Parametro == "cod_inc_trib_pis_cofins")
                            {
                                if (ctl_cod_inc_trib_pis_cofins.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_cod_inc_trib_pis_cofins.Text.Substring(0, 1));
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // Same first-character rule: non-blank text stores its first
                            // character, and blank text stores "".
                            if (c.Parametro == "ind_apro_cred_pis_cofins")
                            {
                                if (ctl_ind_apro_cred_pis_cofins.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_ind_apro_cred_pis_cofins.Text.Substring(0, 1));
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");

                                }
                            }

                            // Same first-character rule.
                            if (c.Parametro == "cod_tipo_cont_pis_cofins")
                            {
                                if (ctl_cod_tipo_cont_pis_cofins.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_cod_tipo_cont_pis_cofins.Text.Substring(0, 1));
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // Same first-character rule. A blank box clears the stored value
                            // instead of keeping it.
                            if (c.Parametro == "ind_reg_cum_pis_cofins")
                            {
                                if (ctl_ind_reg_cum_pis_cofins.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_ind_reg_cum_pis_cofins.Text.Substring(0, 1));
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // The list position is stored as text, so the item order in this list
                            // defines the stored codes. No selection gives "-1".
                            if (c.Parametro == "codigo_natureza_sintegra")
                            {
                                Atualiza(c.Parametro, ctl_codigo_natureza_sintegra.SelectedIndex.ToString());
                            }

                            // Same index-based storage, with its own list.
                            if (c.Parametro == "codigo_estrutura_sintegra")
                            {
                                Atualiza(c.Parametro, ctl_codigo_estrutura_sintegra.SelectedIndex.ToString());
                            }

                            // The folder path is stored as typed.
                            if (c.Parametro == "caminhotabelassped")
                            {
                                Atualiza(c.Parametro, ctl_caminhotabelassped.Text);
                            }

                            // A blank combo keeps the stored value. Otherwise the bound key is
                            // saved.
                            if ((c.Parametro == "contas_sped_inventario") && (ctl_contas_sped_inventario_id.Text != ""))
                            {
                                Atualiza(c.Parametro, ctl_contas_sped_inventario_id.SelectedValue.ToString());
                            }

                            // The id is copied as typed.
                            if (c.Parametro == "id_cliente_fenretec")
                            {
                                Atualiza(c.Parametro, ctl_id_cliente_fenretec.Text);
                            }

                            // The token is copied as typed.
                            if (c.Parametro == "token_cliente_fenretec")
                            {
                                Atualiza(c.Parametro, ctl_token_cliente_fenretec.Text);
                            }

                            // The printer name is stored as text.
                            if (c.Parametro == "impressora_gondola")
                            {
                                Atualiza(c.Parametro, ctl_impressora_gondola.Text);
                            }

                            // A null SelectedValue stores "", which clears the stored model. A
                            // combo with no selection therefore blanks this row rather than
                            // keeping it.
                            if (c.Parametro == "etiqueta_padrao")
                            {
                                if (ctl_modelo_etiqueta.SelectedValue != null)
                                {
                                    Atualiza(c.Parametro, ctl_modelo_etiqueta.SelectedValue.ToString());
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // The row name says verificar_venda_nfce_produto_negativo, but the
                            // control read is ctl_autorizar_venda_produto_negativo.
                            if (c.Parametro == "verificar_venda_nfce_produto_negativo")
                            {
                                if (ctl_autorizar_venda_produto_negativo.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_autorizar_venda_produto_negativo.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "verificar_estoque_venda_nfce")
                            {
                                if (ctl_verificar_estoque_venda_nfce.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_verificar_estoque_venda_nfce.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Each of the four checked controls writes its own language code. None
                            // checked means no write, and several checked means one call each, in
                            // this order.
                            if (c.Parametro == "impressora_gondola_liguagem")
                            {
                                if (ctl_ppla.Checked)
                                {
                                    Atualiza(c.Parametro, "PPLA");
                                }

                                if (ctl_pplb.Checked)
                                {
                                    Atualiza(c.Parametro, "PPLB");
                                }

                                if (ctl_EZPL.Checked)
                                {
                                    Atualiza(c.Parametro, "EZPL");
                                }

                                if (ctl_ZPL.Checked)
                                {
                                    Atualiza(c.Parametro, "ZPL");
                                }
                            }

                            // ctl_toledo, ctl_filizola, ctl_ramuza and ctl_micheletti map to "1"
                            // through "4" in that order. None checked leaves the stored model
                            // unchanged.
                            if (c.Parametro == "modelo_balanca")
                            {
                                if (ctl_toledo.Checked)
                                {
                                    Atualiza(c.Parametro, "1");
                                }

                                if (ctl_filizola.Checked)
                                {
                                    Atualiza(c.Parametro, "2");
                                }

                                if (ctl_ramuza.Checked)
                                {
                                    Atualiza(c.Parametro, "3");
                                }

                                if (ctl_micheletti.Checked)
                                {
                                    Atualiza(c.Parametro, "4");
                                }
                            }

                            // The generic scale path comes from ctl_caminho_balanca_txt. The three
                            // model-specific paths below are saved separately, whatever model is
                            // chosen.
                            if (c.Parametro == "caminho_balanca")
                            {
                                Atualiza(c.Parametro, ctl_caminho_balanca_txt.Text);
                            }

                            // Stored as typed.
                            if (c.Parametro == "caminho_balanca_toledo")
                            {
                                Atualiza(c.Parametro, ctl_caminho_balanca_toledo_txt.Text);
                            }

                            // Stored as typed.
                            if (c.Parametro == "caminho_balanca_ramuza")
                            {
                                Atualiza(c.Parametro, ctl_caminho_balanca_ramuza_txt.Text);
                            }

                            // Stored as typed.
                            if (c.Parametro == "caminho_balanca_micheletti")
                            {
                                Atualiza(c.Parametro, ctl_caminho_balanca_micheletti_txt.Text);
                            }

                            // The terminal path is copied from ctl_terminal_gertec unchanged.
                            if (c.Parametro == "caminho_terminal_gertec")
                            {
                                Atualiza(c.Parametro, ctl_terminal_gertec.Text);
                            }

                            // The terminal path is copied from ctl_terminal_elgin unchanged.
                            if (c.Parametro == "caminho_terminal_elgin")
                            {
                                Atualiza(c.Parametro, ctl_terminal_elgin.Text);
                            }

                            // Stores the list position of ctl_tpEmis as text, so the item order
                            // fixes the meaning of each number. No selection gives "-1".
                            if (c.Parametro == "tipo_emissao_nfe")
                            {
                                Atualiza(c.Parametro, ctl_tpEmis.SelectedIndex.ToString());
                            }

                            // ctl_caminho_server_xml is also written to a second row named
                            // "ctl_caminho_server_xml" near the end of the loop, so both rows
                            // receive the same text.
                            if (c.Parametro == "caminho_server_xml")
                            {
                                Atualiza(c.Parametro, ctl_caminho_server_xml.Text);
                            }

                            // The path is stored unchanged.
                            if (c.Parametro == "caminho_balanco")
                            {
                                Atualiza(c.Parametro, ctl_caminho_balanco.Text);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "teclado_smak")
                            {
                                if (ctl_teclado_smak.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }                         

                            // The row name and control both use the spelling "difente".
                            if (c.Parametro == "nf_entrada_permitir_margem_difente")
                            {
                                if (ctl_nf_entrada_permitir_margem_difente.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "nf_entrada_alterar_preco_venda")
                            {
                                if (ctl_nf_entrada_alterar_preco_venda.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "nf_entrada_exibir_custos")
                            {
                                if (ctl_nf_entrada_exibir_custos.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "nf_entrada_exibir_pis_cofins")
                            {
                                if (ctl_nf_entrada_exibir_pis_cofins.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "nf_entrada_exibir_margens")
                            {
                                if (ctl_nf_entrada_exibir_margens.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }
                            
                            // Stored as "S"/"N".
                            if (c.Parametro == "promocao_combo")
                            {
                                if (ctl_promocao_combo.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "carga_produto_automatica")
                            {
                                if (ctl_carga_produto_automatica.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "tecla_enter_forma_pagamento")
                            {
                                if (ctl_tecla_enter_forma_pagamento.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "venda_parcelada")
                            {
                                if (ctl_venda_parcelada.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The time is read from ctl_tempo_carga_produto and stored as text.
                            if (c.Parametro == "tempo_carga_produtos")
                            {
                                Atualiza(c.Parametro, ctl_tempo_carga_produto.Text);
                            }

                            // Here "S" is an option code, not a yes flag: ctl_assincrono gives "A"
                            // and ctl_sincrono gives "S". With none checked, nothing is written.
                            if (c.Parametro == "tipo_envio_nfce")
                            {
                                if (ctl_assincrono.Checked)
                                {
                                    Atualiza(c.Parametro, "A");
                                }

                                if (ctl_sincrono.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                            }

                            // The row is cod_ver_sped_fiscal but the control is
                            // ctl_versao_sped_fiscal; the text is stored as typed.
                            if (c.Parametro == "cod_ver_sped_fiscal")
                            {
                                Atualiza(c.Parametro, ctl_versao_sped_fiscal.Text);
                            }

                            // The version text is stored as typed.
                            if (c.Parametro == "versao_sped_pis_cofins")
                            {
                                Atualiza(c.Parametro, ctl_versao_sped_pis_cofins.Text);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "cheque_recebidos_vencidas_vencer")
                            {
                                if (ctl_cheque_recebidos_vencidas_vencer.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "cheque_emitidos_vencidas_vencer")
                            {
                                if (ctl_cheque_emitidos_vencidas_vencer.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same two-value encoding.
                            if (c.Parametro == "produto_estoque_minimo")
                            {
                                if (ctl_produto_estoque_minimo.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "aniversariantes_dia")
                            {
                                if (ctl_aniversariantes_dia.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }
                          
                            // Same encoding.
                            if (c.Parametro == "conta_receber_vencidas_vencer")
                            {
                                if (ctl_conta_receber_vencidas_vencer.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "conta_pagar_vencidas_vencer")
                            {
                                if (ctl_conta_pagar_vencidas_vencer.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The row name uses "quantidade" while the control is
                            // ctl_digitar_qtde_venda_nfce.
                            if (c.Parametro == "digitar_quantidade_venda_nfce")
                            {
                                if (ctl_digitar_qtde_venda_nfce.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The control read is ctl_pesquisar_produto_venda_nfce.
                            if (c.Parametro == "pesquisar_produto_nfce")
                            {
                                if (ctl_pesquisar_produto_venda_nfce.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // This second row receives the same box as "caminho_server_xml" above.
                            // Both rows end up with identical text in one pass.
                            if (c.Parametro == "ctl_caminho_server_xml")
                            {
                                Atualiza(c.Parametro, ctl_caminho_server_xml.Text);
                            }

                            // A combo with no selection (no chart of accounts yet) keeps the stored value.
                            if (c.Parametro == "valefuncionarioplanoconta" && ctl_plano_conta_id.SelectedValue != null)
                            {
                                Atualiza(c.Parametro, ctl_plano_conta_id.SelectedValue.ToString());
                            }

                            // Checks SelectedValue for null instead of checking Text for empty, so
                            // a combo with no selected item is skipped even if it shows text.
                            if (c.Parametro == "plano_conta_cmv" && ctl_plano_contas_cmv.SelectedValue != null)
                            {
                                Atualiza(c.Parametro, ctl_plano_contas_cmv.SelectedValue.ToString());
                            }

                            // Blank text stores "", which clears the account. A selection stores
                            // its bound key. This row is cleared, not kept, when blank.
                            if (c.Parametro == "plano_conta_conferencia_caixa")
                            {
                                if (ctl_plano_conta_conferenciacaixa.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_plano_conta_conferenciacaixa.SelectedValue.ToString());
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // Same clear-on-blank rule as the account row above.
                            if (c.Parametro == "conta_bancaria_conferencia_caixa")
                            {
                                if (ctl_conta_bancaria_conferenciacaixa.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_conta_bancaria_conferenciacaixa.SelectedValue.ToString());
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // Same clear-on-blank rule.
                            if (c.Parametro == "centro_receita_conferencia_caixa")
                            {
                                if (ctl_centro_receita_conferenciacaixa.Text != "")
                                {
                                    Atualiza(c.Parametro, ctl_centro_receita_conferenciacaixa.SelectedValue.ToString());
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "");
                                }
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "alterar_valor_conferencia_caixa")
                            {
                                if (ctl_alterar_valor_conferenciacaixa.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // No blank or null guard here; the selected item's bound value is
                            // converted to text and stored.
                            if (c.Parametro == "valefuncionariocentroreceita")
                            {
                                Atualiza(c.Parametro, ctl_centro_receita_id.SelectedValue.ToString());
                            }

                            // Same unguarded SelectedValue-to-string rule.
                            if (c.Parametro == "valefuncionariodepartamento")
                            {
                                Atualiza(c.Parametro, ctl_departamento_id.SelectedValue.ToString());
                            }

                            // Same unguarded SelectedValue-to-string rule.
                            if (c.Parametro == "valefuncionariotipodocumento")
                            {
                                Atualiza(c.Parametro, ctl_tipo_documento_id.SelectedValue.ToString());
                            }

                            // The amount is stored as typed text, with whatever decimal separator
                            // was entered.
                            if (c.Parametro == "valorvendasemcpf")
                            {
                                Atualiza(c.Parametro, ctl_valor_venda_sem_cpf.Text);
                            }

                            // The warning amount is stored as typed text.
                            if (c.Parametro == "aviso_sangria")
                            {
                                Atualiza(c.Parametro, ctl_aviso_sangria.Text);
                            }

                            // Stores the list position of ctl_tipo_impressao_orcamento. Reordering
                            // the list items changes the stored meaning.
                            if (c.Parametro == "tipoimpressaoorcamentoprevenda")
                            {
                                Atualiza(c.Parametro, ctl_tipo_impressao_orcamento.SelectedIndex.ToString());
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "validade_produto")
                            {
                                if (ctl_validade_produto.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Each module flag below has its own control and row and is written on
                            // its own; nothing here enforces a combination.
                            if (c.Parametro == "modulo_farmacia")
                            {
                                if (ctl_farmacia.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "modulo_restaurante")
                            {
                                if (ctl_restaurante.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "modulo_supermercado")
                            {
                                if (ctl_supermercado.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "modulo_estoquegrade")
                            {
                                if (ctl_estoquegrade.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The else-if test on the opposite state always holds when the first
                            // one fails, so this acts as a plain if/else and writes "S" or "N".
                            if (c.Parametro == "cartao_desconto_todos_clientes")
                            {
                                if (ctl_cartao_desconto_todos_clientes.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else if (!ctl_cartao_desconto_todos_clientes.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same if/else behaviour as the row above.
                            if (c.Parametro == "cartao_desconto")
                            {
                                if (ctl_cartao_desconto.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else if (!ctl_cartao_desconto.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding, with its own control ctl_gera_dados_cartao.
                            if (c.Parametro == "geradadoscartao")
                            {
                                if (ctl_gera_dados_cartao.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                                else if (!ctl_gera_dados_cartao.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The maximum is stored as typed text.
                            if (c.Parametro == "valormaximovendanfce")
                            {
                                Atualiza(c.Parametro, ctl_valor_maximo_venda_nfce.Text);
                            }

                            // The list position is stored as text, so the order of the list
                            // defines each model's number.
                            if (c.Parametro == "modeloprevendaorcamento")
                            {
                                Atualiza(c.Parametro, ctl_modelo_pre_venda_orcamento.SelectedIndex.ToString());
                            }

                            // txtSimples gives "2", txtLucroPressumido gives "0" and txtLucroReal
                            // gives "1". None checked means no write. Several checked means one
                            // call each, in this order.
                            if (c.Parametro == "tipoempresa")
                            {
                                if (txtSimples.Checked)
                                {
                                    Atualiza(c.Parametro, "2");
                                }

                                if (txtLucroPressumido.Checked)
                                {
                                    Atualiza(c.Parametro, "0");
                                }

                                if (txtLucroReal.Checked)
                                {
                                    Atualiza(c.Parametro, "1");
                                }                                
                            }

                            // This and the following rate rows store Value.ToString(), formatted
                            // by the current culture. For example, 1.65 becomes "1,65" where the
                            // decimal separator is a comma.
                            if (c.Parametro == "piscredito")
                            {
                                Atualiza(c.Parametro, txtPisCredito.Value.ToString());
                            }

                            // Same culture-dependent Value formatting.
                            if (c.Parametro == "cofinscredito")
                            {
                                Atualiza(c.Parametro, txtCofinsCredito.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "pisdebito")
                            {
                                Atualiza(c.Parametro, txtPisDebito.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "cofinsdebito")
                            {
                                Atualiza(c.Parametro, txtCofinsDebito.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "irdebito")
                            {
                                Atualiza(c.Parametro, txtIr.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "despesaoperacional")
                            {
                                Atualiza(c.Parametro, txtDespesaOperacional.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "simplesnacional")
                            {
                                Atualiza(c.Parametro, txtSimplesNacional.Value.ToString());
                            }

                            // The row name is trimmed before comparing, like the two antecipacao
                            // rows. The untrimmed name is still what Atualiza receives.
                            if (c.Parametro.Trim() == "aliquotaicmssimplesnacional")
                            {
                                Atualiza(c.Parametro, txtAliqSimplesNacional.Value.ToString());
                            }

                            // resp1 is set from the two opposite tests and then passed in one
                            // call, so this row gets "S" or "N".
                            if (c.Parametro == "prevendaprodutosemestoque")
                            {
                                if (txtProdutoSemEstoquePreVenda.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtProdutoSemEstoquePreVenda.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same resp1 pattern, read from txtProdutoSemEstoque.
                            if (c.Parametro == "orcamentoprodutosemestoque")
                            {
                                if (txtProdutoSemEstoque.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtProdutoSemEstoque.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // The text is stored whole, including any line breaks the box allows.
                            if (c.Parametro == "info_complementar_nfe")
                            {
                                Atualiza(c.Parametro, ctl_info_complementar_nfe.Text);
                            }

                            // The letter text is stored whole.
                            if (c.Parametro == "carta_cobranca")
                            {
                                Atualiza(c.Parametro, ctl_carta_cobranca.Text);
                            }

                            // Same resp1 pattern: "S" when checked, "N" when not, then one write.
                            if (c.Parametro == "pagarconta1para1")
                            {
                                if (txtPagarConta.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtPagarConta.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // The if/else form of the resp1 pattern. It is read from
                            // ctl_baixa_cheque_recebidos_1_1.
                            if (c.Parametro == "baixar_cheque_recebido1para1")
                            {
                                if (ctl_baixa_cheque_recebidos_1_1.Checked)
                                {
                                    resp1 = "S";
                                }
                                else
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same resp1 pattern, read from txtReceberConta.
                            if (c.Parametro == "receberconta1para1")
                            {
                                if (txtReceberConta.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtReceberConta.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // txtTipoMargemLucro1 gives "1"; otherwise txtTipoMargemLucro2 gives
                            // "2". The first one wins if both are checked.
                            if (c.Parametro == "tipomargemlucro")
                            {
                                if (txtTipoMargemLucro1.Checked)
                                {
                                    resp1 = "1";
                                }
                                else if (txtTipoMargemLucro2.Checked)
                                {
                                    resp1 = "2";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // This and the following Value rows use the same culture-dependent
                            // decimal formatting as the rates above.
                            if (c.Parametro == "puforigem")
                            {
                                Atualiza(c.Parametro, txtUfOrigem.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "pufdestino")
                            {
                                Atualiza(c.Parametro, txtUfDestino.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "aliquotainterestadual")
                            {
                                Atualiza(c.Parametro, txtAliquotaInterEstadual.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "taxajuros")
                            {
                                Atualiza(c.Parametro, txtTaxaJuros.Value.ToString());
                            }

                            // The four price percentages are stored independently, each from its
                            // own control's Value.
                            if (c.Parametro == "percentualprecovenda2")
                            {
                                Atualiza(c.Parametro, txtPrecoVenda2.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "percentualprecovenda3")
                            {
                                Atualiza(c.Parametro, txtPrecoVenda3.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "percentualprecovenda4")
                            {
                                Atualiza(c.Parametro, txtPrecoVenda4.Value.ToString());
                            }

                            // Same Value formatting.
                            if (c.Parametro == "percentualprecovenda5")
                            {
                                Atualiza(c.Parametro, txtPrecoVenda5.Value.ToString());
                            }

                            // The interval is stored as text from txtTempoConsultaConcentrador.
                            if (c.Parametro == "tempoconsultaconcentradornfce")
                            {
                                Atualiza(c.Parametro, txtTempoConsultaConcentrador.Text);
                            }

                            // This and the next three stock-location rows store the bound key of
                            // the selection, with no blank or null guard.
                            if (c.Parametro == "localestoqueorcamento")
                            {
                                Atualiza(c.Parametro, txtLocalEstoqueOrcamento.SelectedValue.ToString());
                            }

                            // Same SelectedValue-to-string rule.
                            if (c.Parametro == "localestoqueentrada")
                            {
                                Atualiza(c.Parametro, txtLocalEstoqueEntrada.SelectedValue.ToString());
                            }

                            // Same SelectedValue-to-string rule.
                            if (c.Parametro == "localestoquesaida")
                            {
                                Atualiza(c.Parametro, txtLocalEstoqueSaida.SelectedValue.ToString());
                            }

                            // Same SelectedValue-to-string rule.
                            if (c.Parametro == "localestoqueprevenda")
                            {
                                Atualiza(c.Parametro, txtLocalEstoquePreVenda.SelectedValue.ToString());
                            }

                            // The forecast is stored as typed text.
                            if (c.Parametro == "previsaoentrega")
                            {
                                Atualiza(c.Parametro, txtPrevisaoEntrega.Text);
                            }

                            // The unchecked test comes first, but the result is the same: "N" when
                            // unchecked and "S" when checked.
                            if (c.Parametro == "permitiralterarprecovenda")
                            {
                                if (!txtPermiteAlterarPrecoVenda.Checked)
                                {
                                    resp1 = "N";
                                }
                                else if (txtPermiteAlterarPrecoVenda.Checked)
                                {
                                    resp1 = "S";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same reversed order, with the same "S"/"N" result.
                            if (c.Parametro == "permitirvenderabaixoprecominimo")
                            {
                                if (!txtPermitirVendaAbaixoPrecoMinimo.Checked)
                                {
                                    resp1 = "N";
                                }
                                else if (txtPermitirVendaAbaixoPrecoMinimo.Checked)
                                {
                                    resp1 = "S";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same reversed order, with the same "S"/"N" result.
                            if (c.Parametro == "permitirvendaacimadescontomaximoitem")
                            {
                                if (!txtPermitirVendaAcimaDescontoMaximoItem.Checked)
                                {
                                    resp1 = "N";
                                }
                                else if (txtPermitirVendaAcimaDescontoMaximoItem.Checked)
                                {
                                    resp1 = "S";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // The resolution is stored as typed text.
                            if (c.Parametro == "resolucaoretaguarda")
                            {
                                Atualiza(c.Parametro, txtResolucaoRetaguarda.Text);
                            }

                            // Same text copy.
                            if (c.Parametro == "resolucaofrentecaixa")
                            {
                                Atualiza(c.Parametro, txtResolucaoFrente.Text);
                            }

                            // Same resp1 pattern, read from txtExibeValoresFechamentoCaixa.
                            if (c.Parametro == "exibevaloresfechamentocaixa")
                            {
                                if (txtExibeValoresFechamentoCaixa.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtExibeValoresFechamentoCaixa.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same resp1 pattern, read from txtExibeValoresFechamentoTurno.
                            if (c.Parametro == "exibevaloresfechamentoturno")
                            {
                                if (txtExibeValoresFechamentoTurno.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtExibeValoresFechamentoTurno.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // The match is case-sensitive, so the stored row must read
                            // "MotivoCancelamentoNfce" with those capitals.
                            if (c.Parametro == "MotivoCancelamentoNfce")
                            {
                                Atualiza(c.Parametro, txtMotivo.Text);
                            }

                            // The reason text is stored as typed.
                            if (c.Parametro == "motivoinutilizacaonfce")
                            {
                                Atualiza(c.Parametro, txtInutilizacao.Text);
                            }

                            // The server name is stored as typed.
                            if (c.Parametro == "servidoremail")
                            {
                                Atualiza(c.Parametro, txtServidorEmail.Text);
                            }

                            // The user name is stored as typed.
                            if (c.Parametro == "usuarioemail")
                            {
                                Atualiza(c.Parametro, txtUsuarioEmail.Text);
                            }

                            // The port is stored as text; nothing here checks that it is a number.
                            if (c.Parametro == "portaemail")
                            {
                                Atualiza(c.Parametro, txtPortaEmail.Text);
                            }

                            // The password is copied as typed.
                            if (c.Parametro == "senhaemail")
                            {
                                Atualiza(c.Parametro, txtSenhaEmail.Text);
                            }

                            // The id is stored as typed.
                            if (c.Parametro == "idloja")
                            {
                                Atualiza(c.Parametro, txtIdLoja.Text);
                            }

                            // The address text is stored unchanged; no format check is made here.
                            if (c.Parametro == "ipservidortef")
                            {
                                Atualiza(c.Parametro, txtIpServidorTef.Text);
                            }

                            // Same resp1 pattern.
                            if (c.Parametro == "geralogvenda")
                            {
                                if (txtGeraLogVenda.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtGeraLogVenda.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same resp1 pattern.
                            if (c.Parametro == "permitesaque")
                            {
                                if (txtSaque.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtSaque.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // Same resp1 pattern, read from txtTaxaServico. It is separate from
                            // the numeric ctl_taxa_servico row earlier.
                            if (c.Parametro == "permitetaxaservico")
                            {
                                if (txtTaxaServico.Checked)
                                {
                                    resp1 = "S";
                                }

                                if (!txtTaxaServico.Checked)
                                {
                                    resp1 = "N";
                                }

                                Atualiza(c.Parametro, resp1);
                            }

                            // The match is case-sensitive, so the stored row must read
                            // "TotalMaximoRegistroPesquisa". The limit is stored as typed text.
                            if (c.Parametro == "TotalMaximoRegistroPesquisa")
                            {
                                Atualiza(c.Parametro, txtRegistroPesqPadrao.Text);
                            }

                            // Checked stores "S", unchecked stores "N".
                            if (c.Parametro == "verificalimitecliente")
                            {
                                if (txtVerificarLimite.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!txtVerificarLimite.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // Same encoding.
                            if (c.Parametro == "verificar_permissao_limite_ultrapassado")
                            {
                                if (ctl_verificar_permissao_limite_ultrapassado.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }

                                if (!ctl_verificar_permissao_limite_ultrapassado.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                            }

                            // The day count is stored as typed text.
                            if (c.Parametro == "quantidadediasematraso")
                            {
                                Atualiza(c.Parametro, txtQuantidadeDiasAtraso.Text);
                            }

                            // An empty string from SelectedValue is written as "0"; any other
                            // value is stored as given. For example, "" stores "0", while "4"
                            // stores "4".
                            if (c.Parametro == "localpagamentorecebimento")
                            {
                                if (txtLocalPagamento.SelectedValue.ToString() == "")
                                {
                                    Atualiza(c.Parametro, "0");
                                }
                                else
                                {
                                    Atualiza(c.Parametro, txtLocalPagamento.SelectedValue.ToString());
                                }
                            }

                            // The note is stored as typed.
                            if (c.Parametro == "observacaorecebimento")
                            {
                                Atualiza(c.Parametro, txtObservacaoRecebimento.Text);
                            }

                            // The export path is stored unchanged.
                            if (c.Parametro == "caminhoexportacaoxml")
                            {
                                Atualiza(c.Parametro, txtCaminhoExportacaoXml.Text);
                            }

                            // The token is copied as typed.
                            if (c.Parametro == "token_cresce_vendas")
                            {
                                Atualiza(c.Parametro, ctl_token_cresceVendas.Text);
                            }

                            // The e-mail text is copied as typed.
                            if (c.Parametro == "email_cresce_vendas")
                            {
                                Atualiza(c.Parametro, ctl_email_cresceVendas.Text);
                            }

                            // The address is copied as typed.
                            if (c.Parametro == "url_base_cresce_vendas")
                            {
                                Atualiza(c.Parametro, ctl_urlBase_cresceVendas.Text);
                            }

                            // The "N" test comes first here, but exactly one of "N" or "S" is
                            // written.
                            if (c.Parametro == "imprime_via_estabelecimento_tef")
                            {
                                if (!ctl_imprime_via_estabelecimento_tef.Checked)
                                {
                                    Atualiza(c.Parametro, "N");
                                }
                                if (ctl_imprime_via_estabelecimento_tef.Checked)
                                {
                                    Atualiza(c.Parametro, "S");
                                }
                            }

                            // The token is copied as typed.
                            if (c.Parametro == "token_mix_fiscal")
                            {
                                Atualiza(c.Parametro, ctl_token_mix_fiscal.Text);
                            }

                            // The address is copied as typed; the last check in the loop.
                            if (c.Parametro == "url_base_mix_fiscal")
                            {
                                Atualiza(c.Parametro, ctl_url_base_mix_fiscal.Text);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Concatenating the exception calls its ToString, so the message shows the
                    // exception type, message and stack trace after the row name. The name is ""
                    // when the failure came before any row was reached.
                    MessageBox.Show("Ocorreu um erro ao Salvar o Parametro: " + parametro + "\n" + ex, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
