/*
 * Loads one product into the detail form and fills every control from the Produto record and its
 * ProdutoCusto and ProdutoMedicamento parts. It then runs the lookups, grid loads and
 * recalculations that depend on those values. LocalizarRegistro is the main path: it clears the
 * form, fetches the record through bll and copies the fields across. It then calls the tax-type
 * helpers, which overwrite some of the copied values, and re-runs several Leave and selection
 * handlers so derived fields are computed from the loaded data. The same class also deletes a
 * product after confirming it has not been sent to terminals, and validates an NCM code on Enter
 * to fill the CEST and SPED genre. The fields markup_inicial, PrecoVendaOriginal, PrecoVendaAtual
 * and EanAtual, and the Tag of ctl_produto_id, are state set here and shared with the rest of the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using POJOS;
using UTEIS;
using BLL;
using System.IO;
using System.Net.NetworkInformation;
using System.Security;

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FORMSPADRAO.FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Fills the whole form for the id in ctl_produto_id. The order matters: clear, fetch, copy
        /// fields, load tax types, load grids, then run recalculations that read the freshly filled
        /// controls. Any exception stops the load at that point and leaves the form partly filled.
        /// </summary>
        private void LocalizarRegistro()
        {
            // Tag is "0" for the whole load and is set back to "" only at the end of the try
            // block, so an exception leaves it at "0".
            ctl_produto_id.Tag = "0";
            // Reset at the start of each load, before any control below is filled and any change
            // handler can fire.
            buscaAliquotaNoClick = false;
            // Called directly with null sender and args, so the handler must not use them. It runs
            // before ctl_produto_kit is set from the record further down.
            ctl_produto_kit_CheckedChanged(null, null);
            try
            {
                
                // The id is read before the form is cleared, so the lookup uses the id that was in
                // the box when the load began. The later Int32.Parse calls read
                // ctl_produto_id.Text again after the clear.
                string strid = ctl_produto_id.Text;

                // Only the value "2" selects the ML2 label; every other value, including empty,
                // shows ML1.
                if (ConfiguracaoSistema.TipoMargemLucro == "2")
                {
                    lbl_margem_bruta_padrao.Text = "Margem Bruta (ML2)";
                }
                else
                {
                    lbl_margem_bruta_padrao.Text = "Margem Bruta (ML1)";
                }

                Produto obj = null;
                // Clearing first means a product that is not found leaves no values from the
                // previous product on screen. The lines that follow restore the defaults a blank
                // form needs: package quantity 1 and zero markup and price baselines.
                UteisForms.limparTextBoxes(this);
                txtQtdeEmb.Text = "1";
                markup_inicial = 0;
                PrecoVendaAtual = 0;
                // Runs before the product lookup, so it happens even when no product is found.
                LocalizarRegistroTabelaNutricional();
                // A null result means no product with that id for the current company, and the
                // else branch at the end handles it.
                obj = bll.LocalizarRegistro(strid, "produto_id", UteisEmpresa.IdEmpresa,false);
                if (obj != null)
                {
                    // "M" selects the minimum-quantity discount mode. Any other value, including
                    // null, selects the fixed-quantity mode, so exactly one of the two boxes is
                    // always checked.
                    if (obj.tipo_desconto_por_quantidade == "M")
                    {
                        ctl_tipo_desconto_quantidade_minima.Checked = true;
                        ctl_tipo_desconto_quantidade_fixa.Checked = false;
                    }
                    else
                    {
                        ctl_tipo_desconto_quantidade_minima.Checked = false;
                        ctl_tipo_desconto_quantidade_fixa.Checked = true;
                    }


                    lbl_dados_cadastro.Text = obj.data_cadastro + " - " + UteisForms.RetornaUsuario(obj.usuario_cadastro_id);
                    // The alteration label is written only when the date converts to non-empty
                    // text; otherwise it keeps its current text.
                    if (obj.data_ultima_alteracao.ToString() != "")
                    {
                        lbl_dados_alteracoes.Text = obj.data_ultima_alteracao + " - " + UteisForms.RetornaUsuario(obj.usuario_alteracao_id);
                    }
                    lbl_data_cadastro.Text = obj.data_cadastro.ToString();


                    ctl_cbenef.Text = obj.cbenef;
                    ctl_tamanho.Text = obj.tamanho;
                    ctl_cod_ajuste_cbenef.Text = obj.cod_ajuste_cbenef;
                    ctl_aliquota_icms_desoneracao.Text = obj.aliquota_icms_desoneracao.ToString();
                    ctl_motivo_desoneracao.Text = obj.motivo_desoneracao.ToString();
                    ctl_quantidade_maxima_por_ticket.Text = obj.quantidade_limite_desconto_por_quantidade.ToString();
                    ctl_metro_cubico.Text = obj.metro_cubico.ToString();
                    ctl_altura.Text = obj.altura.ToString();
                    ctl_largura.Text = obj.largura.ToString();
                    ctl_comprimento.Text = obj.comprimento.ToString();
                    ctl_data_validade_produto.Text = obj.data_validade.ToString();
                    ctl_registro_ms.Text = obj.ProdutoMedicamento.registro_ms;
                    // An empty class leaves no selection. Any non-empty value must convert to an
                    // integer, or Convert.ToInt32 throws and the catch at the end stops the rest
                    // of the load.
                    if (obj.ProdutoMedicamento.classe_terapeutica != "")
                    {
                        ctl_classe_terapeutica.SelectedValue = Convert.ToInt32(obj.ProdutoMedicamento.classe_terapeutica);
                    }
                    else
                    {
                        ctl_classe_terapeutica.SelectedIndex = -1;
                    }
                    ctl_laboratorio_id.SelectedValue = obj.ProdutoMedicamento.laboratorio_id;
                    txtUnidadeMedidaMed.SelectedValue = obj.ProdutoMedicamento.unidade_medida_id;
                    ctl_principio_ativo.Text = obj.ProdutoMedicamento.principio_ativo;
                    ctl_substancia_id.SelectedValue =  obj.ProdutoMedicamento.substancia_id;
                    ctl_valor_comprimido.Text = obj.ProdutoMedicamento.valor_comprimido.ToString();
                    // This raw value is immediately replaced: "2" shows "Animal" and any other
                    // value shows "Humano".
                    ctl_uso_medicamento.Text = obj.ProdutoMedicamento.uso_medicamento.ToString();
                    if (obj.ProdutoMedicamento.uso_medicamento.ToString() == "2")
                    {
                        ctl_uso_medicamento.Text = "Animal";
                    }
                    else
                    {
                        ctl_uso_medicamento.Text = "Humano";
                    }

                    //Se Farmacia Popular for 'S', ira marcar o checkbox para 'TRUE'.
                    //Se for 'N' ira marcar o chekcbox com 'FALSE'.
                    if (obj.ProdutoMedicamento.farmacia_popular == "S")
                    {
                        ctl_farmacia_popular.Checked = true;
                    }
                    // A value other than "S" or "N" leaves the checkbox as it was before the load.
                    if (obj.ProdutoMedicamento.farmacia_popular == "N")
                    {
                        ctl_farmacia_popular.Checked = false;
                    }
                    //Alterar cor do checkbox para vermelho se a string de retorno 
                    //do webservice for diferente de 'S'.
                    ctl_gtin_valido.ForeColor = Color.Red;

                    //Se o codigo do produto for valido pelo metodo do GTIN ("S") 
                    //Marcar o checkbox da tela e alterar sua cor para Preta.
                    if (obj.gtin_valido == "S")
                    {
                        // Only "S" changes Checked here. For any other value the box keeps its
                        // earlier checked state but stays red from the line above.
                        ctl_gtin_valido.Checked = true;
                        ctl_gtin_valido.ForeColor = Color.Black;
                    }


                    ctl_codigo_anp.SelectedValue = obj.codigo_anp;
                    ctl_cfop_entrada.Text = obj.cfop_entrada;
                    ctl_cst_entrada.Text = obj.cst_entrada;
                    ctl_cfop_saida_nfe.Text = obj.cfop_saida_nfe;
                    ctl_cfop_saida_nfce.Text = obj.cfop_saida_nfce;
                    ctl_cst_saida.Text = obj.cst_saida;
                    ctl_nome_produto.Text = obj.nome_produto;
                    ctl_ean_principal.Text = obj.ean_principal;
                    // Keeps the loaded main EAN in a field, separate from the textbox, so it is
                    // still available after the user edits the box.
                    EanAtual = obj.ean_principal;
                    ctl_secao_id.SelectedValue = obj.secao_id;
                    ctl_familia_preco_id.SelectedValue = obj.familia_preco_id;
                    ctl_grupo_id.SelectedValue = obj.grupo_id;
                    ctl_subgrupo_id.SelectedValue = obj.subgrupo_id;
                    ctl_categoria_id.SelectedValue = obj.categoria_id;
                    ctl_departamento_id.SelectedValue = obj.departamento_id;
                    ctl_unidade_medida_ult_compra_id.SelectedValue = obj.unidade_medida_ult_compra_id;
                    ctl_ncm_excecao.Text = obj.ncm_excecao;
                    // The product's own default margin is shown only in mode "P". Modes "G", "S"
                    // and "C" load margins from group tables further down.
                    if (ConfiguracaoSistema.margem_grupo_subgrupo == "P")
                    {
                        ctl_margem_padrao.Text = obj.margem_padrao.ToString();
                    }
                    ctl_aliquota_FCP.Text = obj.aliquota_FCP.ToString();
                    ctl_grupo_tributacao_id.SelectedValue = obj.grupo_tributacao_id;
                    ctl_ncm.Text = obj.ncm;
                    // This selection is overridden later when the NCM has more than two
                    // characters.
                    ctl_cod_genero_sped.SelectedValue = obj.cod_genero_sped;
                    ctl_cod_tipo_produto_sped.SelectedValue = obj.cod_tipo_produto_sped;
                    // Shows the numeric id of the last-purchase unit as text, while the combo
                    // above selects the same id.
                    txtUnidade.Text = obj.unidade_medida_ult_compra_id.ToString();
                    ctl_unidade_medida_id.SelectedValue = obj.unidade_medida_id;


                    ctl_referencia.Text = obj.referencia;
                    ctl_aliquota_ecf_id.SelectedValue = obj.ProdutoCusto.aliquota_ecf_id;
                    ctl_fornecedor_id.Text = obj.fornecedor_id.ToString();
                    ctl_fabricante_id.SelectedValue = obj.fabricante_id;
                    ctl_produto_localizacao_id.SelectedValue = obj.produto_localizacao_id;
                    ctl_validade_balanca.Text = obj.validade_balanca.ToString();
                    ctl_peso.Text = obj.peso.ToString();
                    ctl_tipo_piscofins_id.SelectedValue = obj.ProdutoCusto.tipo_piscofins_id;


                    ctl_cod_natureza_receita.Text = obj.ProdutoCusto.cod_natureza_receita;
                    ctl_cst_saida_pis_cofins.Text = obj.ProdutoCusto.cst_pis_cofins_saida;
                    ctl_cst_entrada_pis_cofins.Text = obj.ProdutoCusto.cst_pis_cofins_entrada;
                    ctl_quantidade_desconto.Text = obj.quantidade_desconto.ToString();
                    ctl_desconto_por_quantidade.Text = obj.desconto_por_quantidade.ToString();
                    txtEstoqueMinimo.Text = obj.estoque_minimo.ToString();
                    txtEstoqueIdeal.Text = obj.estoque_ideal.ToString();
                    ctl_observacao.Text = obj.observacao;
                    ctl_desconto_maximo_venda.Text = obj.desconto_maximo_venda.ToString();
                    ctl_qte_emb.Text = obj.ProdutoCusto.qte_emb.ToString();
                    ctl_custo_fornecedor1.Text = obj.ProdutoCusto.custo_fornecedor1.ToString();
                    ctl_custo_fornecedor2.Text = obj.ProdutoCusto.custo_fornecedor2.ToString();
                    ctl_valor_fcp_st.Text = obj.ProdutoCusto.valor_fcp_st.ToString();
                    ctl_desconto.Text = obj.ProdutoCusto.desconto.ToString();
                    // Runs after the supplier-2 cost and discount textboxes are filled, so it uses
                    // the loaded values rather than the cleared ones.
                    calculaCustoDesconto2(ctl_custo_fornecedor2.Value, ctl_desconto.Value);
                    ctl_quantidade.Text = obj.ProdutoCusto.quantidade.ToString();
                
                    
                    // Refills the combo with just this one entry note so the selection on the next
                    // line can find it.
                    carregaComboNfEntrada(obj.ProdutoCusto.nf_entrada_id);
                    txtNotaEntrada.SelectedValue = obj.ProdutoCusto.nf_entrada_id;
                    // Supplier-2 cost is written again after the entry-note combo has been
                    // reloaded.
                    ctl_custo_fornecedor2.Text = obj.ProdutoCusto.custo_fornecedor2.ToString();
                    ctl_icms_credito.Text = obj.ProdutoCusto.icms_credito.ToString();
                    ctl_pis_credito.Text = obj.ProdutoCusto.pis_credito.ToString();
                    ctl_cofins_credito.Text = obj.ProdutoCusto.cofins_credito.ToString();
                    ctl_valor_frete.Text = obj.ProdutoCusto.valor_frete.ToString();
                    ctl_valor_ipi.Text = obj.ProdutoCusto.valor_ipi.ToString();
                    ctl_valor_despesas.Text = obj.ProdutoCusto.valor_despesas.ToString();
                    
                    ctl_valor_seguro.Text = obj.ProdutoCusto.valor_seguro.ToString();
                    ctl_valor_antecipacaoparcial.Text = obj.ProdutoCusto.valor_antecipacaoparcial.ToString();
                    ctl_valor_st.Text = obj.ProdutoCusto.valor_st.ToString();
                    ctl_valor_bonificacao.Text = obj.ProdutoCusto.valor_bonificacao.ToString();
                    ctl_despesa_operacional.Text = obj.ProdutoCusto.despesa_operacional.ToString();
                    ctl_simples_nacional.Text = obj.ProdutoCusto.simples_nacional.ToString();
                    ctl_ipi_debito.Text = obj.ProdutoCusto.ipi_debito.ToString();
                    ctl_iss_debito.Text = obj.ProdutoCusto.iss_debito.ToString();
                    ctl_pis_debito.Text = obj.ProdutoCusto.pis_debito.ToString();
                    ctl_cofins_debito.Text = obj.ProdutoCusto.cofins_debito.ToString();
                    ctl_ir_debito.Text = obj.ProdutoCusto.ir_debito.ToString();
                    ctl_cs_debito.Text = obj.ProdutoCusto.cs_debito.ToString();
                    
                    ctl_comissao_debito.Text = obj.ProdutoCusto.comissao_debito.ToString();



                    ctl_margem_lucro1.Text = obj.ProdutoCusto.margem_lucro1.ToString();
                    ctl_margem_lucro2.Text = obj.ProdutoCusto.margem_lucro2.ToString();
                    ctl_markup.Text = obj.ProdutoCusto.markup.ToString();
                    // The stored markup and sale price are kept in fields as well as in the
                    // controls, so the values read from the database survive later edits to the
                    // textboxes.
                    markup_inicial = obj.ProdutoCusto.markup;

                    ctl_preco_venda.Text = obj.ProdutoCusto.preco_venda.ToString();
                    PrecoVendaOriginal = obj.ProdutoCusto.preco_venda;
                    PrecoVendaAtual = obj.ProdutoCusto.preco_venda;
                    ctl_preco_venda2.Text = obj.ProdutoCusto.preco_venda2.ToString();
                    ctl_preco_venda3.Text = obj.ProdutoCusto.preco_venda3.ToString();
                    ctl_preco_venda4.Text = obj.ProdutoCusto.preco_venda4.ToString();
                    ctl_preco_venda5.Text = obj.ProdutoCusto.preco_venda5.ToString();
                    ctl_preco_minimo.Text = obj.ProdutoCusto.preco_minimo.ToString();
                    ctl_preco_atacado.Text = obj.ProdutoCusto.preco_atacado.ToString();
                    txtMva.Text = obj.ProdutoCusto.mva.ToString();
                    ctl_reducao_base_calculo.Text = obj.ProdutoCusto.reducao_base_calculo.ToString();
                    ctl_despesa_financeira.Text = obj.ProdutoCusto.despesa_financeira.ToString();
                    ctl_preco_especial.Text = obj.ProdutoCusto.preco_especial.ToString();
                    ctl_Icms_Credito_Mva.Text = obj.ProdutoCusto.Icms_Credito_Mva.ToString();
                    ctl_Icms_Debito_Mva.Text = obj.ProdutoCusto.Icms_Debito_Mva.ToString();
                    ctl_Base_Calculo_St_Mva.Text = obj.ProdutoCusto.Base_Calculo_St_Mva.ToString();
                    ctl_Valor_St_Mva.Text = obj.ProdutoCusto.Valor_St_Mva.ToString();
                    ctl_custo_medio.Text = obj.custo_medio.ToString();
                    ctl_pauta_fiscal.Text = obj.pauta_fiscal.ToString();
                    ctl_trunca_arredonda.Text = obj.trunca_arredonda;
                    ctl_IPPT.Text = obj.IPPT;
                    // The flags from here to brinde follow one rule: "S" checks, "N" unchecks, and
                    // any other value leaves the box untouched.
                    if (obj.inativo == "S")
                    {
                        ctl_inativo.Checked = true;
                    }
                    else if (obj.inativo == "N")
                    {
                        ctl_inativo.Checked = false;
                    }
                    if (obj.permitir_alteracao_pv_pdv == "S")
                    {
                        ctl_permitir_alteracao_pv_pdv.Checked = true;
                    }
                    else if (obj.permitir_alteracao_pv_pdv == "N")
                    {
                        ctl_permitir_alteracao_pv_pdv.Checked = false;
                    }

                    if (obj.permitir_alteracao_descricao_pdv == "S")
                    {
                        ctl_permitir_alteracao_descricao_pdv.Checked = true;
                    }
                    else if (obj.permitir_alteracao_descricao_pdv == "N")
                    {
                        ctl_permitir_alteracao_descricao_pdv.Checked = false;
                    }

                    // Unlike the other flags, anything other than "S" unchecks the stock grid box.
                    if (obj.estoque_grade == "S")
                    {
                        ctl_estoque_grade.Checked = true;
                    }
                    else
                    {
                        ctl_estoque_grade.Checked = false;
                    }

                    if (obj.produto_anvisa == "S")
                    {
                        ctl_produto_anvisa.Checked = true;
                    }
                    else if (obj.produto_anvisa == "N")

                    {
                        ctl_produto_anvisa.Checked = false;
                    }

                    if (obj.nao_listar_tabela_preco == "S")
                    {
                        ctl_nao_listar_tabela_preco.Checked = true;
                    }
                    else if (obj.nao_listar_tabela_preco == "N")
                    {
                        ctl_nao_listar_tabela_preco.Checked = false;
                    }

                    if (obj.produto_kit == "S")
                    {
                        ctl_produto_kit.Checked = true;
                    }
                    else if (obj.produto_kit == "N")

                    {
                        ctl_produto_kit.Checked = false;
                    }

                    if (obj.replicar_preco_custo_para_kit == "S")
                    {
                        ctl_replicar_preco_custo_para_kit.Checked = true;
                    }
                    else if (obj.replicar_preco_custo_para_kit == "N")
                    {
                        ctl_replicar_preco_custo_para_kit.Checked = false;
                    }

                    if (obj.produto_balanca == "S")
                    {
                        ctl_produto_balanca.Checked = true;
                    }
                    else if (obj.produto_balanca == "N")
                    {
                        ctl_produto_balanca.Checked = false;
                    }

                    if (obj.produto_acabado == "S")
                    {
                        ctl_produto_acabado.Checked = true;
                    }
                    else if (obj.produto_acabado == "N")
                    {
                        ctl_produto_acabado.Checked = false;
                    }

                    if (obj.baixar_materia_prima_venda == "S")
                    {
                        ctl_baixar_materia_prima_venda.Checked = true;
                    }
                    else if (obj.baixar_materia_prima_venda == "N")
                    {
                        ctl_baixar_materia_prima_venda.Checked = false;
                    }

                    if (obj.produto_kit_insumos == "S")
                    {
                        ctl_produto_kit_insumos.Checked = true;
                    }
                    else if (obj.produto_kit_insumos == "N")
                    {
                        ctl_produto_kit_insumos.Checked = false;
                    }

                    if (obj.produto_uso == "S")
                    {
                        ctl_produto_uso.Checked = true;
                    }
                    else if (obj.produto_uso == "N")
                    {
                        ctl_produto_uso.Checked = false;
                    }

                    if (obj.produto_notavel == "S")
                    {
                        ctl_produto_notavel.Checked = true;
                    }
                    else if (obj.produto_notavel == "N")
                    {
                        ctl_produto_notavel.Checked = false;
                    }

                    if (obj.brinde == "S")
                    {
                        ctl_brinde.Checked = true;
                    }
                    else if (obj.brinde == "N")
                    {
                        ctl_brinde.Checked = false;
                    }

                    // Purchase date of the cost record, shown as its default string form.
                    txtCompra.Text = obj.ProdutoCusto.data_compra.ToString();

                    
                    // When the record has image bytes, they are written to a new file in
                    // CaminhoFoto and the picture box loads that file.
                    if (obj.foto != null)
                    {
                        byte[] ImagemByte = obj.foto;

                        // The file name is the current time in file-time ticks, so two loads give
                        // different names unless they happen in the same tick.
                        strNomeArquivo = Convert.ToString(DateTime.Now.ToFileTime());
                        // FileMode.CreateNew throws if a file with that name already exists. The
                        // catch then shows the error and the load stops.
                        FileStream streambinario = new FileStream(CaminhoFoto + strNomeArquivo, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
                        streambinario.Write(ImagemByte, 0, ImagemByte.Length);
                        streambinario.Flush();
                        streambinario.Close();
                        ctl_foto.Image = Image.FromFile(CaminhoFoto + strNomeArquivo);
                    }
                    else
                    {
                        ctl_foto.Image = null;
                    }

                    // A non-empty photo path is loaded last and replaces any image built from the
                    // stored bytes.
                    if (obj.caminhoFoto != "")
                    {
                        ctl_foto.Load(obj.caminhoFoto);

                    }
                    ctl_cest.Text = obj.cest;

                    
                    // Only a positive IPI type id is looked up. The lookup refills the
                    // enquadramento combo with the range for that type, so the selection two lines
                    // below must come after it or it would not match any entry.
                    if (obj.tipo_ipi_id > 0)
                    {
                        CarregaDadosIpi(obj.tipo_ipi_id);
                    }
                    ctl_tipo_ipi_id.SelectedValue = obj.tipo_ipi_id;
                    ctl_enquadramento_ipi.SelectedValue = obj.enquadramento_ipi;

                     // The PIS/COFINS type's CSTs and debit rates overwrite the values copied from
                     // the cost record earlier, so the type's values are what the form shows.
                     if ( obj.ProdutoCusto.tipo_piscofins_id > 0 )
                     {
                     CarredaDadosTipoPisCofins(obj.ProdutoCusto.tipo_piscofins_id);
                     }
                     // Each grid is loaded and then formatted for this product. Int32.Parse throws
                     // if ctl_produto_id.Text is not an integer, which ends the load in the catch.
                     CarregaDadosProdutoEan(Int32.Parse(ctl_produto_id.Text));
                     formataGridProdutoEan();


                     CarregaDadosProdutoSemelhante(Int32.Parse(ctl_produto_id.Text));
                     formataGridProdutoSemelhante();


                     CarregaDadosProdutoEstoque(Int32.Parse(ctl_produto_id.Text));
                     formataGridProdutoEstoque();


                     CarregaDadosCustosLojas(Int32.Parse(ctl_produto_id.Text));
                     FormataGridCustosLojas();



                     CarregaDadosProdutoKit(Int32.Parse(ctl_produto_id.Text));
                     formataGridProdutoKit();
                    // Runs after the kit grid is loaded, so the totals come from this product's
                    // kit rows.
                    TotalizaProdutoKit();

                    carregaDadosProdutoPromocao(Int32.Parse(ctl_produto_id.Text));

                    CarregaDadosProdutoFichaTecnica(Int32.Parse(ctl_produto_id.Text));

                    CarregaCardapioImpressora(Int32.Parse(ctl_produto_id.Text));

                    // These three sections load only when their configuration flag is exactly "S".
                    if (ConfiguracaoSistema.ValidadeProduto == "S")
                    {
                        CarregaDadosProdutoValidade(Int32.Parse(ctl_produto_id.Text));
                        formataGridProdutoValidade();
                    }

                    if (ConfiguracaoSistema.ModuloSupermercado == "S")
                    {
                        CarregaDadosProdutoPartesBoi(Int32.Parse(ctl_produto_id.Text));
                        formataGridProdutoPartesBoi();
                    }

                    if (ConfiguracaoSistema.ModuloEstoqueGrade == "S")
                    {
                        MontaGrade();
                    }

                    // The movement and sales filters default to a single day, the server's current
                    // date. The statistics and store stock movement ranges start on the first day
                    // of the server's current year and end today.
                    ctl_data_inicial.Text = UteisForms.DataServidor().ToString();
                    ctl_data_final.Text = UteisForms.DataServidor().ToString();
                    ctl_data_inicial_venda.Text = UteisForms.DataServidor().ToString();
                    ctl_data_final_venda.Text = UteisForms.DataServidor().ToString();

                    ctl_data_inicial_estatistica.Text = "01/01/" + UteisForms.DataServidor().Year.ToString();
                    ctl_data_final_estatistica.Text = UteisForms.DataServidor().ToString();

                    ctl_data_inicial_movestoque_lojas.Text = "01/01/" + UteisForms.DataServidor().Year.ToString();
                    ctl_data_final_movestoque_lojas.Text = UteisForms.DataServidor().ToString();

                     //Carregando Margem

                     if ( ConfiguracaoSistema.margem_grupo_subgrupo == "G")
                     {
                         // Margin source by mode: "G" uses the group id, "S" the subgroup id and
                         // "C" the category id, all through the same loader. "P" was handled
                         // earlier, and any other mode loads no margins.
                         CarregaMargensGrupo(obj.grupo_id);
                     }

                     if (ConfiguracaoSistema.margem_grupo_subgrupo == "S")
                     {
                         CarregaMargensGrupo(obj.subgrupo_id);
                     }


                     if (ConfiguracaoSistema.margem_grupo_subgrupo == "C")
                     {
                         CarregaMargensGrupo(obj.categoria_id);
                     }
                     //Preencher as Datas
                     ctl_aliquota_ecf_id_SelectedIndexChanged(null, null);
                     // Server date again, used as both ends of this filter range.
                     txtDataInicial.Text = UteisForms.DataServidor().ToString();
                     txtDataFinal.Text = UteisForms.DataServidor().ToString();
                     // For an NCM of more than two characters, its first two characters become the
                     // SPED genre code. For example, an NCM starting with "22" selects genre "22",
                     // replacing the stored genre set earlier.
                     if (ctl_ncm.Text.Length>2)
                     {
                         ctl_cod_genero_sped.SelectedValue = ctl_ncm.Text.Substring(0, 2);
                     }

                     // PIS/COFINS type 1 disables the revenue-nature code; every other type id,
                     // including 0, enables it.
                     if ( obj.ProdutoCusto.tipo_piscofins_id == 1 )
                     {
                         ctl_cod_natureza_receita.Enabled = false;
                     }
                     else
                     {
                         ctl_cod_natureza_receita.Enabled = true;
                     }
                     // The Leave handlers are called with nulls so their recalculations run on the
                     // loaded values, as if the user had just left each field.
                     ctl_cst_entrada_Leave (null,null);
                     ctl_cst_saida_Leave(null, null);

                     ctl_valor_st_Leave(null, null);
                     ctl_desconto_por_quantidade_Leave(null, null);
                     // Stored net and final costs are written after the handlers above, so these
                     // are the values in place when the gross margin and average cost are
                     // recalculated.
                     ctl_custo_liquido.Text = obj.ProdutoCusto.custo_liquido.ToString();
                     ctl_custo_final.Text = obj.ProdutoCusto.custo_final.ToString();
                     CalcularMargemBruta();
                     RecalculaCustoMedio();
                }//if obj!= null
                else
                {
                    // Product not found: the form stays cleared and only the SPED product-type
                    // combo is set to its first item.
                    ctl_cod_tipo_produto_sped.SelectedIndex = 0;
                }
                // Reached only when no exception occurred, ending the loading state set at the
                // start.
                ctl_produto_id.Tag = "";
            }
            catch (Exception erro)
            {
                // Every failure in the load ends here, after whatever controls were already
                // filled.
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
           
        }
        /// <summary>
        /// Loads the entry-note combo with the single note whose id is given, showing its note
        /// number. The helper's returned combo is assigned back to the field. Errors are shown and
        /// not rethrown, so the product load continues.
        /// </summary>
        private void carregaComboNfEntrada(int nf_entrada_id)
        {
            try
            {
                txtNotaEntrada = UteisForms.carregaCombo("SELECT  nf_entrada_id , numero_nota FROM nf_entrada (NOLOCK) WHERE nf_entrada_id = " + nf_entrada_id.ToString(), txtNotaEntrada, "nf_entrada_id", "numero_nota");
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Looks up a PIS/COFINS type and copies its entry and exit CSTs and its PIS and COFINS
        /// rates into the form. A null result leaves those fields unchanged, and errors are shown
        /// without stopping the caller.
        /// </summary>
        private void CarredaDadosTipoPisCofins(int IdTipoPisCofins)
        {
            try
            {
            TipoPisCofins obj = new TipoPisCofins();
            obj = bll.LocalizarRegistroTipoPisCofins(IdTipoPisCofins.ToString());
            if (obj != null)
            { 
            ctl_cst_entrada_pis_cofins.Text = obj.cod_cst_entrada;
            ctl_cst_saida_pis_cofins.Text = obj.cod_cst_saida;
            ctl_pis_debito.Text = obj.aliq_pis.ToString();
            ctl_cofins_debito.Text = obj.aliq_cofins.ToString();
            }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up an IPI type, shows its entry and exit CSTs in the labels, and limits the
        /// enquadramento combo to the type's code range. A null result changes nothing, and errors
        /// are shown without stopping the caller.
        /// </summary>
        private void CarregaDadosIpi(int IdTipoIpi)
        {
            try
            {
                TipoIpi obj = new TipoIpi();
                obj = bll.LocalizarRegistroTipoIPI(IdTipoIpi.ToString());
                if (obj != null)
                {
                    lbl_cst_entrada_ipi.Text = obj.cod_cst_ipi_entrada.ToString();
                    lbl_cst_saida_ipi.Text = obj.cod_cst_ipi_saida.ToString();
                    carregaComboEnquadramento(obj.cod_enquadramento_ipi_inicial, obj.cod_enquadramento_ipi_final);
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void carregaComboEnquadramento(int cod_enquadramento_ipi_inicial, int cod_enquadramento_ipi_final)
        {

            // BETWEEN includes both ends, so a range of 1 to 5 lists codes 1, 2, 3, 4 and 5.
            string strCampos = "SELECT cod_enquadramento_ipi , nome_enquadramento_ipi FROM enquadramento_ipi " +
                               "where cod_enquadramento_ipi  BETWEEN " + cod_enquadramento_ipi_inicial.ToString() + "" +
                               "  AND " + cod_enquadramento_ipi_final.ToString();
            try
            {
                ctl_enquadramento_ipi = UteisForms.carregaCombo(strCampos, ctl_enquadramento_ipi, "cod_enquadramento_ipi", "nome_enquadramento_ipi");
                // With no product id (a new record), any selection made by the reload is cleared,
                // so the user must pick an enquadramento.
                if (ctl_produto_id.Text == "" && ctl_enquadramento_ipi.Text != "")
                {
                    ctl_enquadramento_ipi.SelectedValue = -1;
                }
            }
            catch (Exception erro)
            {
                MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does nothing when no product is loaded.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (ctl_produto_id.Text != "")
            {
                excluirRegistro();
            }
        }

        /// <summary>
        /// Deletes the loaded product after the user confirms and after checking that no load has
        /// been sent to terminals. Only id, name and current user are sent to the business layer,
        /// along with the form name. The form is cleared only when the deletion reports success.
        /// </summary>
        private void excluirRegistro()
        {
            try
            {
                DialogResult resultado = MessageBox.Show("Confirma a exclusão do Registro " + ctl_produto_id.Text + " ? ", "Excluir registro !", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (resultado == DialogResult.Yes)
                {

                // The load check runs after the user answers Yes. When it finds a load, it stops
                // without deleting.
                if ( VerificaCarga(ctl_produto_id.Text) == true )
                {
                       MessageBox.Show ("Este produto não pode ser excluido. \n Já foi enviado carga para os Terminais.",
                                        "Atenção!",
                                        MessageBoxButtons.OK, 
                                        MessageBoxIcon.Exclamation);
                        return;
                }
                
                    
                    Produto obj = new Produto();
                    obj.produto_id = System.Convert.ToInt32(ctl_produto_id.Text);
                    obj.nome_produto = ctl_nome_produto.Text;
                    obj.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    if (this.bll.ExcluirRegistro(obj,this.Name) == true)
                    {
                        UteisForms.limparTextBoxes(this);
                    }
                           
                }
               
            }


            catch (Exception erro)
            {
                MessageBox.Show(erro.Message);
            }
        }
        /// <summary>
        /// A non-integer id returns false without querying. Otherwise it converts the form's
        /// product id and asks the helper whether a load exists, passing 0 as the second argument.
        /// </summary>
        private bool VerificaCarga (string id)
        {
           if (!UteisForms.IsInteiro (id) )
           return false;

           return  UteisForms.VerificarSeExisteCarga (Convert.ToInt32 (ctl_produto_id.Text),0);

        }

        /// <summary>
        /// Enter validates the NCM and fills the CEST, under the conditions in the comment below.
        /// F2 opens the NCM search instead.
        /// </summary>
        private void ctl_ncm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The lookup runs when the FENRETEC id and token are both empty, or when the FENRETEC switch
                // field has text. When both are true, it runs twice.
                if (ConfiguracaoSistema.IdClienteFENRETEC == "" && ConfiguracaoSistema.TokenClienteFENRETEC == "")
                {
                    BuscaNCM_CEST();
                }
                if (ctl_habilitar_fenretec.Text != "")
                {
                    BuscaNCM_CEST();
                }
                
            }
            if (e.KeyCode == Keys.F2)
            {
                carregaPesquisaNcm();
            }
        }
        /// <summary>
        /// An empty NCM clears the CEST. Otherwise the NCM is validated: a valid code fills the
        /// CEST and sets the SPED genre from its first two characters; an invalid code clears the
        /// NCM and tells the user. Errors from the lookups are shown and leave the fields as they
        /// were.
        /// </summary>
        private void BuscaNCM_CEST()
        {
            if (ctl_ncm.Text != "")
            {
                try
                {
                    if (bll.BuscaNcm(ctl_ncm.Text))
                    {
                        ctl_cest.Text = bll.BuscaCest(ctl_ncm.Text);
                        ctl_cod_genero_sped.SelectedValue = ctl_ncm.Text.Substring(0, 2);
                    }
                    else
                    {
                        ctl_ncm.Text = "";
                        MessageBox.Show("NCM inválido!", "Atenção!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception erro)
                {
                    MessageBox.Show(erro.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            else
            {
                ctl_cest.Text = "";
            }
        }
       
    }

}
