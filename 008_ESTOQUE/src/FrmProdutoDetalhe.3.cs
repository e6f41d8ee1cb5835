/*
 * Builds one product record from the detail form's controls and hands it to the business layer for
 * insert or update. SalvarRegistro fills a Produto, plus a ProdutoCusto for costs and prices, a
 * ProdutoTabelaNutricional and a ProdutoMedicamento. It then calls bll.SalvarRegistro and returns
 * that call's boolean. The operation is "incluir" when ctl_produto_id is empty and "alterar"
 * otherwise, or whenever UteisForms.getAlteraGrupo() returns "S". For most fields, when
 * rmAtualizaGrupo is not null, an empty or zero control falls back to that object's value. The
 * method shares vetorFoto, rmAtualizaGrupo, PrecoVendaOriginal, produto_id and the EAN flags with
 * the rest of the class.
 */
#region Bibliotecas

using System;
using System.Net.Http;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using POJOS;
using BLL;
using DAO;
using System.Net.NetworkInformation;
using System.Drawing.Imaging;
using EnviarEmail;
using UTEIS;
using FORMSPADRAO;
using MaskedNumber;

#endregion

namespace ESTOQUE
{
    public partial class FrmProdutoDetalhe : FrmCadPadraoDetalhes
    {
        /// <summary>
        /// Validates the form, builds the product, cost, nutrition and medicine objects, and saves
        /// them through bll.SalvarRegistro. IdProduto is read only when UteisForms.getAlteraGrupo()
        /// returns "S"; then it becomes the product id and is passed to carregaProdutosAlteraGrupo.
        /// ExibeMensagem is passed through to the business layer unchanged. The result is whatever
        /// the business layer returned. It is false when validation fails or when an exception is
        /// thrown before the business call completes.
        /// </summary>
        private Boolean SalvarRegistro(string IdProduto, Boolean ExibeMensagem)
        {
            //INSTÂNCIA DA CLASSE PRODUTO
            Produto p = new Produto();

            // IDENTIFICA O TIPO DE OPERAÇÃO
            string tipo_operacao = null;

            // Starts as false, so a return from the catch block before the business call reports
            // that nothing was saved.
            bool InseriuEanPrincipal = false;

            // Any exception raised while reading controls, reading the photo file or saving is
            // caught below and shown in a message box instead of reaching the caller.
            try
            {
                #region VALIDAÇÃO DE CAMPOS OBRIGATORIOS

                // Returns false with no further work when a required field is missing. Any message
                // to the user is left to ValidaCampoObrigatorio.
                if (ValidaCampoObrigatorio() == false)
                    return false;

                #endregion

                #region TRATAMENTO

                // SE IDPRODUTO ESTIVER VAZIO, É UM INSERT
                if (string.IsNullOrEmpty(ctl_produto_id.Text))
                {
                    // An empty id field means the form holds a new product, so only the operation
                    // name is set. The audit fields and the id stay at the Produto defaults.
                    tipo_operacao = "incluir";
                }
                else // SENÃO, É UM UPDATE
                {
                    // An existing product: the id comes from ctl_produto_id. The alteration date
                    // and user are stamped so the update records who changed it. Int32.Parse
                    // throws on non-numeric text, which the catch block reports.
                    tipo_operacao = "alterar";

                    // The alteration date comes from UteisForms.DataServidor rather than being
                    // built here.
                    p.data_ultima_alteracao = UteisForms.DataServidor();
                    p.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    p.produto_id = Int32.Parse(ctl_produto_id.Text);
                }
                // Group-edit mode overrides the choice above. It always updates, and it uses the
                // IdProduto argument rather than the form's id field. carregaProdutosAlteraGrupo
                // is called with that id before any field below is read. A non-numeric IdProduto
                // makes Int32.Parse throw, and the catch reports it.
                if (UteisForms.getAlteraGrupo() == "S")
                {
                    tipo_operacao = "alterar";
                    carregaProdutosAlteraGrupo(Int32.Parse(IdProduto));
                    p.data_ultima_alteracao = UteisForms.DataServidor();
                    p.usuario_alteracao_id = ConfigRetaguarda.IdUsuario;
                    p.produto_id = Int32.Parse(IdProduto);
                }
                // These ids and codes start at 0 or "" before the field-by-field logic. A field
                // that gets a value from neither a control nor rmAtualizaGrupo is sent as zero or
                // empty rather than left at the Produto default.
                p.categoria_id = 0;
                p.cod_genero_sped = "";
                p.cod_tipo_produto_sped = "";
                p.unidade_medida_id = 0;
                p.unidade_medida_ult_compra_id = 0;
                p.fornecedor_id = 0;
                p.fabricante_id = 0;
                p.produto_localizacao_id = 0;
                p.validade_balanca = 0;
                p.secao_id = 0;
                p.grupo_tributacao_id = 0;
                p.subgrupo_id = 0;
                p.enquadramento_ipi = 0;
                p.tipo_ipi_id = 0;
                p.departamento_id = 0;
                // The registration date is copied only when the label text parses as a date.
                // Otherwise data_cadastro keeps its Produto default.
                if (UteisForms.IsDate(lbl_data_cadastro.Text))
                {
                    p.data_cadastro = Convert.ToDateTime(lbl_data_cadastro.Text);
                }
                // Three-way rule used for many text fields. Non-empty control text wins.
                // Otherwise, when rmAtualizaGrupo exists, its value is copied. Otherwise the empty
                // control text itself is stored, so the field ends as "".
                if (ctl_cbenef.Text != "")
                {
                    p.cbenef = ctl_cbenef.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cbenef = rmAtualizaGrupo.cbenef;
                }
                else
                {
                    p.cbenef = ctl_cbenef.Text;
                }
                // Same three-way rule as cbenef, applied to tamanho.
                if (ctl_tamanho.Text != "")
                {
                    p.tamanho = ctl_tamanho.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.tamanho = rmAtualizaGrupo.tamanho;
                }
                else
                {
                    p.tamanho = ctl_tamanho.Text;
                }

                // Same three-way rule, applied to cod_ajuste_cbenef.
                if (ctl_cod_ajuste_cbenef.Text != "")
                {
                    p.cod_ajuste_cbenef = ctl_cod_ajuste_cbenef.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cod_ajuste_cbenef = rmAtualizaGrupo.cod_ajuste_cbenef;
                }
                else
                {
                    p.cod_ajuste_cbenef = ctl_cod_ajuste_cbenef.Text;
                }

                // For numeric controls a Value of 0 counts as "not filled in". Example: with the
                // margin field at 0 and rmAtualizaGrupo.margem_padrao at 30, the product gets 30.
                // Without a group object it gets 0.
                if (ctl_margem_padrao.Value != 0)
                {
                    p.margem_padrao = ctl_margem_padrao.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.margem_padrao = rmAtualizaGrupo.margem_padrao;
                }
                else
                {
                    p.margem_padrao = ctl_margem_padrao.Value;
                }
                // Same zero-means-empty rule, applied to the ICMS relief rate.
                if (ctl_aliquota_icms_desoneracao.Value != 0)
                {
                    p.aliquota_icms_desoneracao = ctl_aliquota_icms_desoneracao.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.aliquota_icms_desoneracao = rmAtualizaGrupo.aliquota_icms_desoneracao;
                }
                else
                {
                    p.aliquota_icms_desoneracao = ctl_aliquota_icms_desoneracao.Value;
                }
                // Same three-way text rule, applied to the relief reason.
                if (ctl_motivo_desoneracao.Text != "")
                {
                    p.motivo_desoneracao = ctl_motivo_desoneracao.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.motivo_desoneracao = rmAtualizaGrupo.motivo_desoneracao;
                }
                else
                {
                    p.motivo_desoneracao = ctl_motivo_desoneracao.Text;
                }
                // Two-branch form of the rule: no final else. When the control is empty and there
                // is no group object, cfop_entrada is not assigned here and keeps the Produto
                // default.
                if (ctl_cfop_entrada.Text != "")
                {
                    p.cfop_entrada = ctl_cfop_entrada.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cfop_entrada = rmAtualizaGrupo.cfop_entrada;
                }
                // Two-branch rule. cst_entrada stays at its Produto default when the control is
                // empty and there is no group object.
                if (ctl_cst_entrada.Text != "")
                {
                    p.cst_entrada = ctl_cst_entrada.Text;
                }

                else if (rmAtualizaGrupo != null)
                {
                    p.cst_entrada = rmAtualizaGrupo.cst_entrada;
                }
                // Two-branch rule for the NF-e output CFOP.
                if (ctl_cfop_saida_nfe.Text != "")
                {
                    p.cfop_saida_nfe = ctl_cfop_saida_nfe.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cfop_saida_nfe = rmAtualizaGrupo.cfop_saida_nfe;
                }

                // The expiry date is taken only when ctl_data_validade_produto parses as a date.
                if (UteisForms.IsDate(ctl_data_validade_produto.Text))
                {
                    p.data_validade = Convert.ToDateTime(ctl_data_validade_produto.Text);
                }
                else if (rmAtualizaGrupo != null && UteisForms.IsDate(ctl_data_validade_produto.Text))
                {
                    p.data_validade = Convert.ToDateTime(ctl_data_validade.Text);
                }
                if (ctl_tipo_desconto_quantidade_fixa.Checked)
                {
                    p.tipo_desconto_por_quantidade = "F";
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.tipo_desconto_por_quantidade = rmAtualizaGrupo.tipo_desconto_por_quantidade;
                }

                // This block always assigns tipo_desconto_por_quantidade, so it decides the final
                // value. It is "M" when the minimum-quantity option is checked. Otherwise it is
                // "F", replaced by the group's value when rmAtualizaGrupo exists.
                if (ctl_tipo_desconto_quantidade_minima.Checked)
                {
                    p.tipo_desconto_por_quantidade = "M";
                }
                else
                {
                    p.tipo_desconto_por_quantidade = "F";

                    if (rmAtualizaGrupo != null)
                    {
                        p.tipo_desconto_por_quantidade = rmAtualizaGrupo.tipo_desconto_por_quantidade;
                    }
                }

                // The per-ticket quantity limit uses the zero-means-empty rule with a group
                // fallback. With neither, it keeps the Produto default.
                if (ctl_quantidade_maxima_por_ticket.Value != 0)
                {
                    p.quantidade_limite_desconto_por_quantidade = ctl_quantidade_maxima_por_ticket.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.quantidade_limite_desconto_por_quantidade = rmAtualizaGrupo.quantidade_limite_desconto_por_quantidade;
                }
                // Two-branch rule for the NFC-e output CFOP.
                if (ctl_cfop_saida_nfce.Text != "")
                {
                    p.cfop_saida_nfce = ctl_cfop_saida_nfce.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cfop_saida_nfce = rmAtualizaGrupo.cfop_saida_nfce;
                }
                // Two-branch rule for the output CST.
                if (ctl_cst_saida.Text != "")
                {
                    p.cst_saida = ctl_cst_saida.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cst_saida = rmAtualizaGrupo.cst_saida;
                }
                // Volume and the three dimensions below use zero-means-empty with a group
                // fallback, and are otherwise left at the Produto default.
                if (ctl_metro_cubico.Value != 0)
                {
                    p.metro_cubico = ctl_metro_cubico.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.metro_cubico = rmAtualizaGrupo.metro_cubico;
                }
                if (ctl_altura.Value != 0)
                {
                    p.altura = ctl_altura.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.altura = rmAtualizaGrupo.altura;
                }
                if (ctl_largura.Value != 0)
                {
                    p.largura = ctl_largura.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.largura = rmAtualizaGrupo.largura;
                }
                if (ctl_comprimento.Value != 0)
                {
                    p.comprimento = ctl_comprimento.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.comprimento = rmAtualizaGrupo.comprimento;
                }

                // For combo boxes, non-empty Text is read as "an item is chosen" and SelectedValue
                // is unboxed to int. If SelectedValue is not a boxed int, the cast throws and the
                // catch block reports it.
                if (ctl_tipo_ipi_id.Text != "")
                {
                    p.tipo_ipi_id = (int)ctl_tipo_ipi_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.tipo_ipi_id = rmAtualizaGrupo.tipo_ipi_id;
                }

                // Same combo rule for the IPI classification. It stays at the 0 set above when
                // neither source gives a value.
                if (ctl_enquadramento_ipi.Text != "")
                {
                    p.enquadramento_ipi = (int)ctl_enquadramento_ipi.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.enquadramento_ipi = rmAtualizaGrupo.enquadramento_ipi;
                }
                // This field uses "> 0", so a negative quantity is treated like zero and falls to
                // the group value or the default.
                if (ctl_quantidade_desconto.Value > 0)
                {
                    p.quantidade_desconto = ctl_quantidade_desconto.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.quantidade_desconto = rmAtualizaGrupo.quantidade_desconto;
                }
                // Same "> 0" rule for the quantity discount.
                if (ctl_desconto_por_quantidade.Value > 0)
                {
                    p.desconto_por_quantidade = ctl_desconto_por_quantidade.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.desconto_por_quantidade = rmAtualizaGrupo.desconto_por_quantidade;
                }

                // Same combo rule for the unit of last purchase, which starts at 0 from the
                // defaults above.
                if (ctl_unidade_medida_ult_compra_id.Text != "")
                {
                    p.unidade_medida_ult_compra_id = (int)ctl_unidade_medida_ult_compra_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.unidade_medida_ult_compra_id = rmAtualizaGrupo.unidade_medida_ult_compra_id;
                }
                // Same combo rule for the department, which starts at 0 from the defaults above.
                if (ctl_departamento_id.Text != "")
                {
                    p.departamento_id = (int)ctl_departamento_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.departamento_id = rmAtualizaGrupo.departamento_id;
                }
                if (ctl_unidade_medida_ult_compra_id.Text != "")
                {
                    p.unidade_medida_ult_compra_id = (int)ctl_unidade_medida_ult_compra_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.unidade_medida_ult_compra_id = rmAtualizaGrupo.unidade_medida_ult_compra_id;
                }
                // The NCM exception starts as "" so that, without control text or a group object,
                // an empty string is stored.
                p.ncm_excecao = "";
                if (ctl_ncm_excecao.Text != "")
                {
                    p.ncm_excecao = ctl_ncm_excecao.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.ncm_excecao = rmAtualizaGrupo.ncm_excecao;
                }
                // The ANP code is stored as the text form of the combo's SelectedValue, not the
                // displayed text.
                p.codigo_anp = "";
                if (ctl_codigo_anp.Text != "")
                {
                    p.codigo_anp = ctl_codigo_anp.SelectedValue.ToString();
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.codigo_anp = rmAtualizaGrupo.codigo_anp;
                }

                // The maximum sale discount starts at 0. A positive entry wins, otherwise the
                // group's value when present.
                p.desconto_maximo_venda = 0;
                if (ctl_desconto_maximo_venda.Value > 0)
                {
                    p.desconto_maximo_venda = ctl_desconto_maximo_venda.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.desconto_maximo_venda = rmAtualizaGrupo.desconto_maximo_venda;
                }
                // The name starts as "". Control text wins, then the group's name.
                p.nome_produto = "";
                if (ctl_nome_produto.Text != "")
                {
                    p.nome_produto = ctl_nome_produto.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.nome_produto = rmAtualizaGrupo.nome_produto;
                }
                // The main EAN starts as "". Control text wins, then the group's EAN.
                p.ean_principal = "";
                if (ctl_ean_principal.Text != "")
                {
                    p.ean_principal = ctl_ean_principal.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.ean_principal = rmAtualizaGrupo.ean_principal;
                }
                // Section, price family, group, subgroup and category below each use the combo
                // rule with a group fallback.
                if (ctl_secao_id.Text != "")
                {
                    p.secao_id = (int)ctl_secao_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.secao_id = rmAtualizaGrupo.secao_id;
                }
                if (ctl_familia_preco_id.Text != "")
                {
                    p.familia_preco_id = (int)ctl_familia_preco_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.familia_preco_id = rmAtualizaGrupo.familia_preco_id;
                }
                if (ctl_grupo_id.Text != "")
                {
                    p.grupo_id = (int)ctl_grupo_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.grupo_id = rmAtualizaGrupo.grupo_id;
                }
                if (ctl_subgrupo_id.Text != "")
                {
                    p.subgrupo_id = (int)ctl_subgrupo_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.subgrupo_id = rmAtualizaGrupo.subgrupo_id;
                }
                if (ctl_categoria_id.Text != "")
                {
                    p.categoria_id = (int)ctl_categoria_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.categoria_id = rmAtualizaGrupo.categoria_id;
                }
                // Same combo rule for the tax group, which starts at 0 from the defaults above.
                if (ctl_grupo_tributacao_id.Text != "")
                {
                    p.grupo_tributacao_id = (int)ctl_grupo_tributacao_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.grupo_tributacao_id = rmAtualizaGrupo.grupo_tributacao_id;
                }
                // NCM starts as "". Control text wins, then the group's NCM.
                p.ncm = "";
                if (ctl_ncm.Text != "")
                {
                    p.ncm = ctl_ncm.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.ncm = rmAtualizaGrupo.ncm;
                }
                // The SPED codes store SelectedValue as a string. They start as "" from the
                // defaults above.
                if (ctl_cod_genero_sped.Text != "")
                {
                    p.cod_genero_sped =
                        ctl_cod_genero_sped.SelectedValue.ToString();
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cod_genero_sped = rmAtualizaGrupo.cod_genero_sped;
                }
                if (ctl_cod_tipo_produto_sped.Text != "")
                {
                    p.cod_tipo_produto_sped =
                        ctl_cod_tipo_produto_sped.SelectedValue.ToString();
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cod_tipo_produto_sped = rmAtualizaGrupo.cod_tipo_produto_sped;
                }
                // Same combo rule for the unit of measure, which starts at 0 from the defaults
                // above.
                if (ctl_unidade_medida_id.Text != "")
                {
                    p.unidade_medida_id = (int)ctl_unidade_medida_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.unidade_medida_id = rmAtualizaGrupo.unidade_medida_id;
                }
                // Reference starts as "", with control text first and the group second.
                p.referencia = "";
                if (ctl_referencia.Text != "")
                {
                    p.referencia = ctl_referencia.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.referencia = rmAtualizaGrupo.referencia;
                }

                // CEST starts as "", with control text first and the group second.
                p.cest = "";
                if (ctl_cest.Text != "")
                {
                    p.cest = ctl_cest.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.cest = rmAtualizaGrupo.cest;
                }
                // The supplier id is parsed from the field's text, not from a SelectedValue.
                // Non-numeric text makes Convert.ToInt32 throw, and the catch block reports it.
                if (ctl_fornecedor_id.Text != "")
                {
                    p.fornecedor_id = Convert.ToInt32(ctl_fornecedor_id.Text);
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.fornecedor_id = rmAtualizaGrupo.fornecedor_id;
                }
                // Manufacturer and location use the combo rule and stay 0 when neither source
                // gives a value.
                if (ctl_fabricante_id.Text != "")
                {
                    p.fabricante_id = (int)ctl_fabricante_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.fabricante_id = rmAtualizaGrupo.fabricante_id;
                }
                if (ctl_produto_localizacao_id.Text != "")
                {
                    p.produto_localizacao_id = (int)ctl_produto_localizacao_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.produto_localizacao_id = rmAtualizaGrupo.produto_localizacao_id;
                }
                // The scale shelf life in days is parsed from text with Convert.ToInt32.
                // Non-numeric text throws into the catch block.
                p.validade_balanca = 0;
                if (ctl_validade_balanca.Text != "")
                {
                    p.validade_balanca = Convert.ToInt32(ctl_validade_balanca.Text);
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.validade_balanca = rmAtualizaGrupo.validade_balanca;
                }

                // Weight, FCP rate, average cost, tax schedule value and the two stock levels
                // below each start at 0. Each takes a positive form value first, then the group's
                // value.
                p.peso = 0;
                if (ctl_peso.Value > 0)
                {
                    p.peso = ctl_peso.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.peso = rmAtualizaGrupo.peso;
                }

                p.aliquota_FCP = 0;
                if (ctl_aliquota_FCP.Value > 0)
                {
                    p.aliquota_FCP = ctl_aliquota_FCP.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.aliquota_FCP = rmAtualizaGrupo.aliquota_FCP;
                }

                p.custo_medio = 0;
                if (ctl_custo_medio.Value > 0)
                {
                    p.custo_medio = ctl_custo_medio.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.custo_medio = rmAtualizaGrupo.custo_medio;
                }

                p.pauta_fiscal = 0;
                if (ctl_pauta_fiscal.Value > 0)
                {
                    p.pauta_fiscal = ctl_pauta_fiscal.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.pauta_fiscal = rmAtualizaGrupo.pauta_fiscal;
                }
                p.estoque_minimo = 0;
                if (txtEstoqueMinimo.Value > 0)
                {
                    p.estoque_minimo = txtEstoqueMinimo.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.estoque_minimo = rmAtualizaGrupo.estoque_minimo;
                }
                p.estoque_ideal = 0;
                if (txtEstoqueIdeal.Value > 0)
                {
                    p.estoque_ideal = txtEstoqueIdeal.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.estoque_ideal = rmAtualizaGrupo.estoque_ideal;
                }
                // The note starts as "", with control text first and the group second.
                p.observacao = "";
                if (ctl_observacao.Text != "")
                {
                    p.observacao = ctl_observacao.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    p.observacao = rmAtualizaGrupo.observacao;
                }
                // The registering user is always set to the current user, on updates as well as
                // inserts. Whether the update keeps it is up to the business layer.
                p.usuario_cadastro_id = ConfigRetaguarda.IdUsuario;
                // Checkboxes map to "S" or "N". Because the else tests the opposite condition,
                // every flag in this run is set to one of the two.
                if (ctl_inativo.Checked)
                {
                    p.inativo = "S";
                }
                else if (ctl_inativo.Checked == false)
                {
                    p.inativo = "N";
                }

                // Same "S"/"N" mapping for the GTIN flag.
                if (ctl_gtin_valido.Checked)
                {
                    p.gtin_valido = "S";
                }
                else if (ctl_gtin_valido.Checked == false)
                {
                    p.gtin_valido = "N";
                }

                // Same mapping for allowing the point-of-sale price change.
                if (ctl_permitir_alteracao_pv_pdv.Checked)
                {
                    p.permitir_alteracao_pv_pdv = "S";
                }
                else if (ctl_permitir_alteracao_pv_pdv.Checked == false)
                {
                    p.permitir_alteracao_pv_pdv = "N";
                }

                // Same mapping for allowing the point-of-sale description change.
                if (ctl_permitir_alteracao_descricao_pdv.Checked)
                {
                    p.permitir_alteracao_descricao_pdv = "S";
                }
                else if (ctl_permitir_alteracao_descricao_pdv.Checked == false)
                {
                    p.permitir_alteracao_descricao_pdv = "N";
                }

                // Same mapping for stock kept by grid.
                if (ctl_estoque_grade.Checked)
                {
                    p.estoque_grade = "S";
                }
                else if (ctl_estoque_grade.Checked == false)
                {
                    p.estoque_grade = "N";
                }
                // Same mapping for the ANVISA flag.
                if (ctl_produto_anvisa.Checked)
                {
                    p.produto_anvisa = "S";
                }
                else if (ctl_produto_anvisa.Checked == false)
                {
                    p.produto_anvisa = "N";
                }
                // Same mapping for hiding the product from the price table.
                if (ctl_nao_listar_tabela_preco.Checked)
                {
                    p.nao_listar_tabela_preco = "S";
                }
                else if (ctl_nao_listar_tabela_preco.Checked == false)
                {
                    p.nao_listar_tabela_preco = "N";
                }
                // Same mapping for the kit flag. In group mode it is later replaced by the group's
                // value without condition.
                if (ctl_produto_kit.Checked)
                {
                    p.produto_kit = "S";
                }
                else if (ctl_produto_kit.Checked == false)
                {
                    p.produto_kit = "N";
                }
                // Same mapping for copying cost and price to the kit.
                if (ctl_replicar_preco_custo_para_kit.Checked)
                {
                    p.replicar_preco_custo_para_kit = "S";
                }
                else if (ctl_replicar_preco_custo_para_kit.Checked == false)
                {
                    p.replicar_preco_custo_para_kit = "N";
                }
                // Same mapping for the scale-product flag.
                if (ctl_produto_balanca.Checked)
                {
                    p.produto_balanca = "S";
                }
                else if (ctl_produto_balanca.Checked == false)
                {
                    p.produto_balanca = "N";
                }
                // Same mapping for the finished-product flag. In group mode it is later replaced
                // by the group's value.
                if (ctl_produto_acabado.Checked)
                {
                    p.produto_acabado = "S";
                }
                else if (ctl_produto_acabado.Checked == false)
                {
                    p.produto_acabado = "N";
                }
                // Same mapping for deducting raw material on sale.
                if (ctl_baixar_materia_prima_venda.Checked)
                {
                    p.baixar_materia_prima_venda = "S";
                }
                else if (ctl_baixar_materia_prima_venda.Checked == false)
                {
                    p.baixar_materia_prima_venda = "N";
                }
                // Same mapping for the supplies-kit flag.
                if (ctl_produto_kit_insumos.Checked)
                {
                    p.produto_kit_insumos = "S";
                }
                else if (ctl_produto_kit_insumos.Checked == false)
                {
                    p.produto_kit_insumos = "N";
                }
                // Same mapping for the internal-use flag.
                if (ctl_produto_uso.Checked)
                {
                    p.produto_uso = "S";
                }
                else if (ctl_produto_uso.Checked == false)
                {
                    p.produto_uso = "N";
                }
                // Same mapping for the notable-product flag.
                if (ctl_produto_notavel.Checked)
                {
                    p.produto_notavel = "S";
                }
                else if (ctl_produto_notavel.Checked == false)
                {
                    p.produto_notavel = "N";
                }
                // Same mapping for the gift flag.
                if (ctl_brinde.Checked)
                {
                    p.brinde = "S";
                }
                else if (ctl_brinde.Checked == false)
                {
                    p.brinde = "N";
                }

                // ler_peso is always sent as "N" from this method, whatever the form shows.
                p.ler_peso = "N";
                // Rounding mode and IPPT are copied straight from the controls' text, with no
                // group fallback at this point. Group mode replaces both further down.
                p.trunca_arredonda = ctl_trunca_arredonda.Text;
                p.IPPT = ctl_IPPT.Text;
                #region FOTO
                // Holds the photo file's byte count. It is only set when an image is shown.
                long Tamanhoarquivo = 0;
                //POSTA A FOTO
                if (ctl_foto.Image != null)
                {
                    // The file path comes from strFn when it is not "". Otherwise it is built from
                    // CaminhoFoto and strNomeArquivo, with no separator added between them.
                    string caminho = "";
                    if (strFn != "")
                    {
                        caminho = strFn;
                    }
                    else
                    {
                        caminho = CaminhoFoto + strNomeArquivo;
                    }

                    // The file must exist. FileInfo.Length throws FileNotFoundException otherwise,
                    // and that reaches the catch block. A file over Int32.MaxValue bytes makes
                    // Convert.ToInt32 throw OverflowException.
                    FileInfo f = new FileInfo(caminho);
                    Tamanhoarquivo = f.Length;
                    // The file is opened read-only with FileShare.Read, so other readers may keep
                    // it open while the bytes are copied.
                    using (System.IO.FileStream fs = new System.IO.FileStream(caminho, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        //cria o vetor que vai receber a imagem
                        vetorFoto = new byte[Convert.ToInt32(Tamanhoarquivo)];
                        // Requests the whole file in one Read call into the buffer sized to the
                        // file length.
                        fs.Read(vetorFoto, 0, Convert.ToInt32(Tamanhoarquivo));
                    }
                }
                //Grava as imagem no banco no campo foto

                if (vetorFoto == null)
                {
                    // When no image is shown, vetorFoto may still hold bytes placed there
                    // elsewhere in the class. Those bytes are what get stored; with none, the
                    // photo is null.
                    p.foto = null;
                }

                else
                {
                    // The product takes a reference to the byte array. Setting vetorFoto to null
                    // below leaves p.foto pointing at the same bytes.
                    p.foto = vetorFoto;
                }
                //Limpa o vetor.
                vetorFoto = null;

                #endregion

                // Origin and photo path are always sent empty from this method.
                p.Origem = "";
                p.caminhoFoto = "";

                // Group mode overrides the flag results above, but only with the group's "S"
                // values. Example: the form has inativo unchecked ("N") and the group has "S", so
                // the product is saved as "S". If the group has "N", the form's value stays.
                if (rmAtualizaGrupo != null)
                {
                    //SE TEVER VALORES NO ATUALIZA AO INVES DE USA CÓDIGO ACIMA
                    if (rmAtualizaGrupo.inativo == "S")
                    {
                        // Same "S"-only override for each flag down to produto_kit_insumos.
                        p.inativo = rmAtualizaGrupo.inativo;
                    }
                    if (rmAtualizaGrupo.permitir_alteracao_pv_pdv == "S")
                    {
                        p.permitir_alteracao_pv_pdv = rmAtualizaGrupo.permitir_alteracao_pv_pdv;
                    }
                    if (rmAtualizaGrupo.permitir_alteracao_descricao_pdv == "S")
                    {
                        p.permitir_alteracao_descricao_pdv
                            = rmAtualizaGrupo.permitir_alteracao_descricao_pdv;
                    }
                    if (rmAtualizaGrupo.produto_anvisa == "S")
                    {
                        p.produto_anvisa = rmAtualizaGrupo.produto_anvisa;
                    }
                    if (rmAtualizaGrupo.nao_listar_tabela_preco == "S")
                    {
                        p.nao_listar_tabela_preco = rmAtualizaGrupo.nao_listar_tabela_preco;
                    }
                    if (rmAtualizaGrupo.produto_balanca == "S")
                    {
                        p.produto_balanca = rmAtualizaGrupo.produto_balanca;
                    }
                    if (rmAtualizaGrupo.produto_uso == "S")
                    {
                        p.produto_uso = rmAtualizaGrupo.produto_uso;
                    }
                    if (rmAtualizaGrupo.produto_notavel == "S")
                    {
                        p.produto_notavel = rmAtualizaGrupo.produto_notavel;
                    }
                    if (rmAtualizaGrupo.baixar_materia_prima_venda == "S")
                    {
                        p.baixar_materia_prima_venda = rmAtualizaGrupo.baixar_materia_prima_venda;
                    }
                    if (rmAtualizaGrupo.produto_kit_insumos == "S")
                    {
                        p.produto_kit_insumos = rmAtualizaGrupo.produto_kit_insumos;
                    }

                    // These five fields are copied from the group object without any check. That
                    // includes the photo, so in group mode the bytes read from the file above are
                    // replaced by rmAtualizaGrupo.foto.
                    p.trunca_arredonda = rmAtualizaGrupo.trunca_arredonda;
                    p.IPPT = rmAtualizaGrupo.IPPT;
                    p.foto = rmAtualizaGrupo.foto;
                    p.produto_kit = rmAtualizaGrupo.produto_kit;
                    p.produto_acabado = rmAtualizaGrupo.produto_acabado;
                }

                // Cost and price data for the current company (UteisEmpresa.IdEmpresa). The ids
                // and the revenue nature code start at 0 or "" so an unfilled combo is sent as
                // zero.
                ProdutoCusto pCompra = new ProdutoCusto();
                pCompra.nf_entrada_id = 0;
                pCompra.empresa_id = UteisEmpresa.IdEmpresa;
                pCompra.tipo_piscofins_id = 0;
                pCompra.aliquota_ecf_id = 0;
                pCompra.cod_natureza_receita = "";

                // Only the exact configuration value "S" turns on changing the price in all
                // stores. Any other value, including null, leaves it off.
                if (ConfiguracaoSistema.unificar_precos_todas_lojas == "S")
                {
                    pCompra.alterar_preco_todas_lojas = true;
                }
                else
                {
                    pCompra.alterar_preco_todas_lojas = false;
                }


                // PIS/COFINS type uses the combo rule, with the group's ProdutoCusto as fallback.
                // It must be set before the next block, which reads it.
                if (ctl_tipo_piscofins_id.Text != "")
                {
                    pCompra.tipo_piscofins_id = (int)ctl_tipo_piscofins_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.tipo_piscofins_id = rmAtualizaGrupo.ProdutoCusto.tipo_piscofins_id;
                }
                // Revenue nature code: form text first. In group mode it is emptied when the
                // PIS/COFINS type chosen above is 1 and copied from the group otherwise. Without a
                // group it stays the empty control text. Example: empty field, group object
                // present, type 1 → "".
                if (ctl_cod_natureza_receita.Text != "")
                {
                    pCompra.cod_natureza_receita = ctl_cod_natureza_receita.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    if (pCompra.tipo_piscofins_id == 1)
                    {
                        pCompra.cod_natureza_receita = "";
                    }
                    else
                    {
                        pCompra.cod_natureza_receita = rmAtualizaGrupo.ProdutoCusto.cod_natureza_receita;
                    }
                }
                else
                {
                    pCompra.cod_natureza_receita = ctl_cod_natureza_receita.Text;
                }
                // Input PIS/COFINS CST follows the three-way text rule with the group's
                // ProdutoCusto as fallback.
                if (ctl_cst_entrada_pis_cofins.Text != "")
                {
                    pCompra.cst_pis_cofins_entrada = ctl_cst_entrada_pis_cofins.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.cst_pis_cofins_entrada = rmAtualizaGrupo.ProdutoCusto.cst_pis_cofins_entrada;
                }
                else
                {
                    pCompra.cst_pis_cofins_entrada = ctl_cst_entrada_pis_cofins.Text;
                }
                // Output PIS/COFINS CST follows the same three-way rule.
                if (ctl_cst_saida_pis_cofins.Text != "")
                {
                    pCompra.cst_pis_cofins_saida = ctl_cst_saida_pis_cofins.Text;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.cst_pis_cofins_saida = rmAtualizaGrupo.ProdutoCusto.cst_pis_cofins_saida;
                }
                else
                {
                    pCompra.cst_pis_cofins_saida = ctl_cst_saida_pis_cofins.Text;
                }
                // Package quantity starts at 0 and takes a positive form value, then the group's.
                // The same control also feeds the medicine package quantity further down.
                pCompra.qte_emb = 0;
                if (ctl_qte_emb.Value > 0)
                {
                    pCompra.qte_emb = ctl_qte_emb.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.qte_emb = rmAtualizaGrupo.ProdutoCusto.qte_emb;
                }
                // ECF rate id uses the combo rule with the group's ProdutoCusto as fallback. It
                // stays 0 otherwise.
                if (ctl_aliquota_ecf_id.Text != "")
                {
                    pCompra.aliquota_ecf_id = (int)ctl_aliquota_ecf_id.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.aliquota_ecf_id = rmAtualizaGrupo.ProdutoCusto.aliquota_ecf_id;
                }
                // Each cost, tax, margin and price field from here on starts at 0. A positive form
                // value wins, then rmAtualizaGrupo.ProdutoCusto's value, and otherwise 0 is saved.
                pCompra.custo_fornecedor1 = 0;
                if (ctl_custo_fornecedor1.Value > 0)
                {
                    pCompra.custo_fornecedor1 = ctl_custo_fornecedor1.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.custo_fornecedor1 = rmAtualizaGrupo.ProdutoCusto.custo_fornecedor1;
                }
                pCompra.desconto = 0;
                if (ctl_desconto.Value > 0)
                {
                    pCompra.desconto = ctl_desconto.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.desconto = rmAtualizaGrupo.ProdutoCusto.desconto;
                }
                // Quantity follows the same start-at-zero, positive-first rule.
                pCompra.quantidade = 0;
                if (ctl_quantidade.Value > 0)
                {
                    pCompra.quantidade = ctl_quantidade.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.quantidade = rmAtualizaGrupo.ProdutoCusto.quantidade;
                }
                // Inbound invoice id: a chosen entry is unboxed to int. Otherwise the group's id,
                // or 0 from the start of the cost block.
                if (txtNotaEntrada.Text != "")
                {
                    pCompra.nf_entrada_id = (int)txtNotaEntrada.SelectedValue;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.nf_entrada_id = rmAtualizaGrupo.ProdutoCusto.nf_entrada_id;
                }
                pCompra.custo_fornecedor2 = 0;
                if (ctl_custo_fornecedor2.Value > 0)
                {
                    pCompra.custo_fornecedor2 = ctl_custo_fornecedor2.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.custo_fornecedor2 = rmAtualizaGrupo.ProdutoCusto.custo_fornecedor2;
                }
                // ICMS, PIS and COFINS credits follow the start-at-zero, positive-first rule.
                pCompra.icms_credito = 0;
                if (ctl_icms_credito.Value > 0)
                {
                    pCompra.icms_credito = ctl_icms_credito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.icms_credito = rmAtualizaGrupo.ProdutoCusto.icms_credito;
                }
                pCompra.pis_credito = 0;
                if (ctl_pis_credito.Value > 0)
                {
                    pCompra.pis_credito = ctl_pis_credito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.pis_credito = rmAtualizaGrupo.ProdutoCusto.pis_credito;
                }
                pCompra.cofins_credito = 0;
                if (ctl_cofins_credito.Value > 0)
                {
                    pCompra.cofins_credito = ctl_cofins_credito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.cofins_credito = rmAtualizaGrupo.ProdutoCusto.cofins_credito;
                }
                // Freight, IPI, financial expense, other expenses, insurance, partial advance, ST
                // and bonus values follow the same rule.
                pCompra.valor_frete = 0;
                if (ctl_valor_frete.Value > 0)
                {
                    pCompra.valor_frete = ctl_valor_frete.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_frete = rmAtualizaGrupo.ProdutoCusto.valor_frete;
                }
                pCompra.valor_ipi = 0;
                if (ctl_valor_ipi.Value > 0)
                {
                    pCompra.valor_ipi = ctl_valor_ipi.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_ipi = rmAtualizaGrupo.ProdutoCusto.valor_ipi;
                }
                pCompra.despesa_financeira = 0;
                if (ctl_despesa_financeira.Value > 0)
                {
                    pCompra.despesa_financeira = ctl_despesa_financeira.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.despesa_financeira = rmAtualizaGrupo.ProdutoCusto.despesa_financeira;
                }
                pCompra.valor_despesas = 0;
                if (ctl_valor_despesas.Value > 0)
                {
                    pCompra.valor_despesas = ctl_valor_despesas.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_despesas = rmAtualizaGrupo.ProdutoCusto.valor_despesas;
                }
                pCompra.valor_seguro = 0;
                if (ctl_valor_seguro.Value > 0)
                {
                    pCompra.valor_seguro = ctl_valor_seguro.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_seguro = rmAtualizaGrupo.ProdutoCusto.valor_seguro;
                }
                pCompra.valor_antecipacaoparcial = 0;
                if (ctl_valor_antecipacaoparcial.Value > 0)
                {
                    pCompra.valor_antecipacaoparcial = ctl_valor_antecipacaoparcial.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_antecipacaoparcial = rmAtualizaGrupo.ProdutoCusto.valor_antecipacaoparcial;
                }
                pCompra.valor_st = 0;
                if (ctl_valor_st.Value > 0)
                {
                    pCompra.valor_st = ctl_valor_st.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_st = rmAtualizaGrupo.ProdutoCusto.valor_st;
                }
                pCompra.valor_bonificacao = 0;
                if (ctl_valor_bonificacao.Value > 0)
                {
                    pCompra.valor_bonificacao = ctl_valor_bonificacao.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.valor_bonificacao = rmAtualizaGrupo.ProdutoCusto.valor_bonificacao;
                }
                // Net cost follows the same rule. A negative value in the form is stored as 0
                // rather than kept.
                pCompra.custo_liquido = 0;
                if (ctl_custo_liquido.Value > 0)
                {
                    pCompra.custo_liquido = ctl_custo_liquido.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.custo_liquido = rmAtualizaGrupo.ProdutoCusto.custo_liquido;
                }
                pCompra.despesa_operacional = 0;
                if (ctl_despesa_operacional.Value > 0)
                {
                    pCompra.despesa_operacional = ctl_despesa_operacional.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.despesa_operacional = rmAtualizaGrupo.ProdutoCusto.despesa_operacional;
                }
                // Simples Nacional rate and the debit percentages below follow the same rule.
                pCompra.simples_nacional = 0;
                if (ctl_simples_nacional.Value > 0)
                {
                    pCompra.simples_nacional = ctl_simples_nacional.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.simples_nacional = rmAtualizaGrupo.ProdutoCusto.simples_nacional;
                }
                pCompra.icms_debito = 0;
                if (ctl_icms_debito.Value > 0)
                {
                    pCompra.icms_debito = ctl_icms_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.icms_debito = rmAtualizaGrupo.ProdutoCusto.icms_debito;
                }
                pCompra.ipi_debito = 0;
                if (ctl_ipi_debito.Value > 0)
                {
                    pCompra.ipi_debito = ctl_ipi_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.ipi_debito = rmAtualizaGrupo.ProdutoCusto.ipi_debito;
                }
                pCompra.iss_debito = 0;
                if (ctl_iss_debito.Value > 0)
                {
                    pCompra.iss_debito = ctl_iss_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.iss_debito = rmAtualizaGrupo.ProdutoCusto.iss_debito;
                }
                pCompra.pis_debito = 0;
                if (ctl_pis_debito.Value > 0)
                {
                    pCompra.pis_debito = ctl_pis_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.pis_debito = rmAtualizaGrupo.ProdutoCusto.pis_debito;
                }
                pCompra.cofins_debito = 0;
                if (ctl_cofins_debito.Value > 0)
                {
                    pCompra.cofins_debito = ctl_cofins_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.cofins_debito = rmAtualizaGrupo.ProdutoCusto.cofins_debito;
                }
                pCompra.ir_debito = 0;
                if (ctl_ir_debito.Value > 0)
                {
                    pCompra.ir_debito = ctl_ir_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.ir_debito = rmAtualizaGrupo.ProdutoCusto.ir_debito;
                }
                pCompra.cs_debito = 0;
                if (ctl_cs_debito.Value > 0)
                {
                    pCompra.cs_debito = ctl_cs_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.cs_debito = rmAtualizaGrupo.ProdutoCusto.cs_debito;
                }
                pCompra.comissao_debito = 0;
                if (ctl_comissao_debito.Value > 0)
                {
                    pCompra.comissao_debito = ctl_comissao_debito.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.comissao_debito = rmAtualizaGrupo.ProdutoCusto.comissao_debito;
                }
                // Final cost and the two profit margins follow the same rule.
                pCompra.custo_final = 0;
                if (ctl_custo_final.Value > 0)
                {
                    pCompra.custo_final = ctl_custo_final.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.custo_final = rmAtualizaGrupo.ProdutoCusto.custo_final;
                }
                pCompra.margem_lucro1 = 0;
                if (ctl_margem_lucro1.Value > 0)
                {
                    pCompra.margem_lucro1 = ctl_margem_lucro1.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.margem_lucro1 = rmAtualizaGrupo.ProdutoCusto.margem_lucro1;
                }
                pCompra.margem_lucro2 = 0;
                if (ctl_margem_lucro2.Value > 0)
                {
                    pCompra.margem_lucro2 = ctl_margem_lucro2.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.margem_lucro2 = rmAtualizaGrupo.ProdutoCusto.margem_lucro2;
                }
                // Markup follows the same rule.
                pCompra.markup = 0;
                if (ctl_markup.Value > 0)
                {
                    pCompra.markup = ctl_markup.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.markup = rmAtualizaGrupo.ProdutoCusto.markup;
                }
                pCompra.preco_venda = 0;
                // When a sale price is entered, the previous price is recorded from
                // PrecoVendaOriginal so the business layer gets both values. In group mode both
                // fields take the group's price. With neither, preco_anterior is not assigned
                // here.
                if (ctl_preco_venda.Value > 0)
                {
                    pCompra.preco_venda = ctl_preco_venda.Value;
                    pCompra.preco_anterior = PrecoVendaOriginal;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_venda = rmAtualizaGrupo.ProdutoCusto.preco_venda;
                    pCompra.preco_anterior = rmAtualizaGrupo.ProdutoCusto.preco_venda;
                }
                // Price levels 2 to 5, minimum price and wholesale price follow the start-at-zero,
                // positive-first rule.
                pCompra.preco_venda2 = 0;
                if (ctl_preco_venda2.Value > 0)
                {
                    pCompra.preco_venda2 = ctl_preco_venda2.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_venda2 = rmAtualizaGrupo.ProdutoCusto.preco_venda2;
                }
                pCompra.preco_venda3 = 0;
                if (ctl_preco_venda3.Value > 0)
                {
                    pCompra.preco_venda3 = ctl_preco_venda3.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_venda3 = rmAtualizaGrupo.ProdutoCusto.preco_venda3;
                }
                pCompra.preco_venda4 = 0;
                if (ctl_preco_venda4.Value > 0)
                {
                    pCompra.preco_venda4 = ctl_preco_venda4.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_venda4 = rmAtualizaGrupo.ProdutoCusto.preco_venda4;
                }
                pCompra.preco_venda5 = 0;
                if (ctl_preco_venda5.Value > 0)
                {
                    pCompra.preco_venda5 = ctl_preco_venda5.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_venda5 = rmAtualizaGrupo.ProdutoCusto.preco_venda5;
                }
                pCompra.preco_minimo = 0;
                if (ctl_preco_minimo.Value > 0)
                {
                    pCompra.preco_minimo = ctl_preco_minimo.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_minimo = rmAtualizaGrupo.ProdutoCusto.preco_minimo;
                }
                pCompra.preco_atacado = 0;
                if (ctl_preco_atacado.Value > 0)
                {
                    pCompra.preco_atacado = ctl_preco_atacado.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_atacado = rmAtualizaGrupo.ProdutoCusto.preco_atacado;
                }
                // MVA and the ST-related fields below follow the same rule.
                pCompra.mva = 0;
                if (txtMva.Value > 0)
                {
                    pCompra.mva = txtMva.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.mva = rmAtualizaGrupo.ProdutoCusto.mva;
                }
                pCompra.reducao_base_calculo = 0;
                if (ctl_reducao_base_calculo.Value > 0)
                {
                    pCompra.reducao_base_calculo = ctl_reducao_base_calculo.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.reducao_base_calculo = rmAtualizaGrupo.ProdutoCusto.reducao_base_calculo;
                }
                pCompra.preco_especial = 0;
                if (ctl_preco_especial.Value > 0)
                {
                    pCompra.preco_especial = ctl_preco_especial.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.preco_especial = rmAtualizaGrupo.ProdutoCusto.preco_especial;
                }
                pCompra.Icms_Credito_Mva = 0;
                if (ctl_Icms_Credito_Mva.Value > 0)
                {
                    pCompra.Icms_Credito_Mva = ctl_Icms_Credito_Mva.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.Icms_Credito_Mva = rmAtualizaGrupo.ProdutoCusto.Icms_Credito_Mva;
                }

                pCompra.Icms_Debito_Mva = 0;
                if (ctl_Icms_Debito_Mva.Value > 0)
                {
                    pCompra.Icms_Debito_Mva = ctl_Icms_Debito_Mva.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.Icms_Debito_Mva = rmAtualizaGrupo.ProdutoCusto.Icms_Debito_Mva;
                }

                pCompra.Base_Calculo_St_Mva = 0;
                if (ctl_Base_Calculo_St_Mva.Value > 0)
                {
                    pCompra.Base_Calculo_St_Mva = ctl_Base_Calculo_St_Mva.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.Base_Calculo_St_Mva = rmAtualizaGrupo.ProdutoCusto.Base_Calculo_St_Mva;
                }

                pCompra.Valor_St_Mva = 0;
                if (ctl_Valor_St_Mva.Value > 0)
                {
                    pCompra.Valor_St_Mva = ctl_Valor_St_Mva.Value;
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.Valor_St_Mva = rmAtualizaGrupo.ProdutoCusto.Valor_St_Mva;
                }

                // The purchase date starts as null. It is set only from a parseable date in
                // txtCompra, or else from the group's ProdutoCusto.
                pCompra.data_compra = null;
                if (UteisForms.IsDate(txtCompra.Text))
                {
                    pCompra.data_compra = Convert.ToDateTime(txtCompra.Text);
                }
                else if (rmAtualizaGrupo != null)
                {
                    pCompra.data_compra = rmAtualizaGrupo.ProdutoCusto.data_compra;
                }

                // The cost object travels inside the product, so the single business call saves
                // both.
                p.ProdutoCusto = pCompra;
                /**********************************************************
                 * TABELA NUTRICIONAL
                 * ******************************************************** */
                ProdutoTabelaNutricional tabnutri = new ProdutoTabelaNutricional();
                // The nutrition table id is filled only when the hidden id field has text, which
                // marks an existing table. Non-numeric text throws into the catch block.
                if (ctl_produto_tabela_nutricional_id.Text != "")
                {
                    tabnutri.produto_tabela_nutricional_id = System.Convert.ToInt32(ctl_produto_tabela_nutricional_id.Text);
                }
                // Nutrition values are copied straight from the controls, with no group fallback.
                // Convert.ToInt32 rounds a fractional value to the nearest whole number with ties
                // to even, e.g. 2.5 becomes 2 and 3.5 becomes 4.
                tabnutri.quantidade = System.Convert.ToInt32(ctl_quantidade_tabnutri.Value);
                tabnutri.valor_energetico = System.Convert.ToInt32(ctl_valor_energetico_tabnutri.Value);
                // The serving unit is stored as the combo's index in text form, e.g. "0" for the
                // first item and "-1" when nothing is selected.
                tabnutri.unidade_porcao = ctl_unidade_tabnutri.SelectedIndex.ToString();
                tabnutri.valor_energetico = System.Convert.ToInt32(ctl_valor_energetico_tabnutri.Value);
                // The nutrient amounts below are assigned without rounding.
                tabnutri.proteinas = ctl_proteinas.Value;
                tabnutri.carboidratos = ctl_carboidratos.Value;
                tabnutri.gorduras_saturadas = ctl_gordura_saturada.Value;
                tabnutri.gorduras_totais = ctl_gordura_total.Value;
                tabnutri.gorduras_trans = ctl_gordura_trans.Value;
                tabnutri.fibra_alimentar = ctl_fibra_alimentar.Value;
                tabnutri.sodio = ctl_sodio.Value;
                /**********************************************************
                 * FIM TABELA NUTRICIONAL
                 * ******************************************************** */

                //POJO PRODUTOMEDICAMENTO
                ProdutoMedicamento medicamento = new ProdutoMedicamento();
                // Medicine ids and counts start at 0, so unfilled combos are sent as zero.
                medicamento.laboratorio_id = 0;
                medicamento.unidade_medida_id = 0;
                medicamento.substancia_id = 0;
                medicamento.qte_emb = 0;
                medicamento.uso_medicamento = 0;

                // Registration number and active ingredient are copied as typed, including "".
                medicamento.registro_ms = ctl_registro_ms.Text;
                // Therapeutic class stores the combo's SelectedValue as text, or "" when nothing
                // is chosen.
                if (ctl_classe_terapeutica.Text != "")
                {
                    medicamento.classe_terapeutica = ctl_classe_terapeutica.SelectedValue.ToString();
                }
                else
                {
                    medicamento.classe_terapeutica = "";
                }
                // Laboratory id uses the combo rule, with no group fallback.
                if (ctl_laboratorio_id.Text != "")
                {
                    medicamento.laboratorio_id =
                        (int)ctl_laboratorio_id.SelectedValue;
                }
                // Convert.ToInt32 is used here, so a SelectedValue that is a numeric string is
                // also accepted. A value it cannot convert throws into the catch block.
                if (txtUnidadeMedidaMed.Text != "")
                {
                    medicamento.unidade_medida_id =
                        Convert.ToInt32(txtUnidadeMedidaMed.SelectedValue);
                }
                medicamento.principio_ativo = ctl_principio_ativo.Text;
                // Substance id uses the combo rule, with no group fallback.
                if (ctl_substancia_id.Text != "")
                {
                    medicamento.substancia_id = (int)ctl_substancia_id.SelectedValue;
                }
                // Reuses the package quantity control read for the cost data, rounded to an int.
                // Example: 12.5 becomes 12.
                if (ctl_qte_emb.Value > 0)
                {
                    medicamento.qte_emb = Convert.ToInt32(ctl_qte_emb.Value);
                }

                medicamento.valor_comprimido = ctl_valor_comprimido.Value;

                // The two ifs together always leave farmacia_popular as "S" or "N".
                if (ctl_farmacia_popular.Checked)
                {
                    medicamento.farmacia_popular = "S";
                }
                if (ctl_farmacia_popular.Checked == false)
                {
                    medicamento.farmacia_popular = "N";
                }
                // Use type is 1 only for the exact text "Humano" and 2 for any other non-empty
                // text. An empty combo keeps the 0 set above.
                if (ctl_uso_medicamento.Text != "")
                {
                    if (ctl_uso_medicamento.Text == "Humano")
                    {
                        medicamento.uso_medicamento = 1;
                    }
                    else
                    {
                        medicamento.uso_medicamento = 2;
                    }
                }



                // The medicine data travels inside the product, like the cost data.
                p.ProdutoMedicamento = medicamento;





                // A main EAN is requested only when the EAN grid has no rows. With any row present
                // the flag stays false.
                Boolean cadastraEanPrincipal = false;
                if (gridProdutoEan.RowCount == 0)
                {
                    cadastraEanPrincipal = true;
                }

                #endregion

                #region OPERAÇÃO COM OBJETO PRODUTO

                //EXECUTA OS METODOS
                DAO.MsgErroException.MensagemException = "";
                // The business layer receives the product with its nested cost and medicine data,
                // and the operation name. It also gets this form, its name, the message flag, the
                // EAN update state and the nutrition table. Its boolean becomes this method's
                // result.
                InseriuEanPrincipal = bll.SalvarRegistro(p, tipo_operacao, this, this.Name, ExibeMensagem,
                    AtualizaEan, EanAtual, cadastraEanPrincipal, tabnutri);
                // On success, p.produto_id is read after the call and stored in the form's
                // produto_id field as text.
                if (InseriuEanPrincipal)
                {
                    produto_id = p.produto_id.ToString();
                    // Outside group mode the form is reset through the New button handler. In
                    // group mode the form is left as it is.
                    if (rmAtualizaGrupo == null)
                    {
                        btnNovo_Click(null, null);
                    }
                }

                #endregion

            }
            catch (Exception ex)
            {
                // The exception's own message is added only when the DAO layer left no text.
                // Example: the DAO text "duplicate key" shows alone, while an empty DAO text shows
                // the exception message after a newline.
                string aux = "";
                if (DAO.MsgErroException.MensagemException == "")
                {
                    aux = ex.Message;
                }
                // PROCESSAR E MOSTRAR O ERRO
                MessageBox.Show(DAO.MsgErroException.MensagemException + "\n" +
                                aux,
                                "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after both success and failure. After a caught exception the value is
            // whatever was set before it was thrown, normally false.
            return InseriuEanPrincipal;
        }

    }
}
