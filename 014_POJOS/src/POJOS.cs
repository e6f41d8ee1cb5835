/*
 * Plain data classes for several uses, and almost none of them has logic: properties are read and
 * written only by other code. The first group (RenmeRex*) is one product, one user, load options,
 * and one sale holding lists of items and payments; it keeps prices, rates and dates as text.
 * OpenFoodProduct and OpenFoodResponse are the only classes with Newtonsoft JsonProperty
 * attributes, which tie them to fixed JSON keys. TribRegimeEspecial and TribBeneficio are the only
 * classes with behaviour: constructors that set default flags, and TipoEnum properties that
 * convert between the lowercase Tipo string and an enum. The remaining snake_case classes are
 * result rows, logs and settings, and some of them extend Pessoa, Produto or ImprimeMonitorVendas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace POJOS
{
    /// <summary>
    /// Product payload in which every value is a string, including prices, rates and percentages,
    /// so the number format, such as the decimal separator, is set by whoever fills it and nothing
    /// here parses or validates it.
    /// </summary>
    public class RenmeRexProductRequest
    {
        // Identificação do produto
        public string ProductID { get; set; }

        // Cadastro do produto
        public string StatusID { get; set; }
        /// <summary>
        /// Group, type and unit are referenced by string ids, not by nested objects, so the payload
        /// carries only the keys.
        /// </summary>
        public string ProductGroupID { get; set; }
        public string ProductTypeID { get; set; }
        public string UnitTypeID { get; set; }

        // cadastro do produto
        public string Name { get; set; }
        public string NameEng { get; set; }
        /// <summary>
        /// Text here, but RenmeRexVendaItem.InternalCode is an int, so a code like "00123" parsed
        /// into that int comes back as 123 and loses its leading zeros.
        /// </summary>
        public string InternalCode { get; set; }
        public string BarCode { get; set; }
        /// <summary>
        /// The image travels inline as a Base64 string in the same object, so its size adds
        /// directly to the serialized product.
        /// </summary>
        public string ImageBase64 { get; set; }

        // Tag <nfce> do XML do projeto gravaprel
        public string NFCeNCM { get; set; } // <NCM>
        public string NFCeCFOP { get; set; } // <CFOP>
        public string NFCeCST { get; set; } // <ICMS> Diferente de CSOSN

        // Tag tmpVendaItensXML
        public string NFCeAliqICMS { get; set; }

        public string NFCeCEST { get; set; }

        // <PIS>
        public string NFCeCSTPIS { get; set; }
        /// <summary>
        /// The PIS and COFINS rates are text like the ICMS rate, and they are separate from their
        /// CST codes, which are also text.
        /// </summary>
        public string NFCeAliqPIS { get; set; }
        // <Cofins>
        public string NFCeCSTCOFINS { get; set; }
        public string NFCeAliqCOFINS { get; set; }
        // <ICMS> Diferente de CSOSN, caso CST==20, CST==70 ou CST==90
        public string NFCeBaseRedICMS { get; set; }

        // Tag <infItem>
        public string SalePrice { get; set; }

        /// <summary>
        /// None of the IBS/CBS rate and reduction fields from here down is parsed or checked in
        /// this class, so the 0 to 100 ranges and the UF plus municipal sum described in their
        /// summaries hold only if the code that fills them keeps them.
        /// </summary>
        public string NFCeIBS_CBS_CST { get; set; }

        /// <summary>
        /// Alíquota do IBS UF (%). Mapeia para &lt;ibs&gt;&lt;gIBSUF&gt;&lt;pIBSUF&gt;.
        /// </summary>
        public string NFCeIBS_AliqUF { get; set; }

        /// <summary>
        /// Alíquota do IBS Municipal (%). Mapeia para &lt;ibs&gt;&lt;gIBSMun&gt;&lt;pIBSMun&gt;.
        /// A soma de NFCeIBS_AliqUF + NFCeIBS_AliqMUN deve dar a alíquota total do IBS (ex.: 0.10 UF + 0.10 MUN = 0.20).
        /// </summary>
        public string NFCeIBS_AliqMUN { get; set; }

        /// <summary>
        /// Redução percentual aplicada sobre a BASE de cálculo do IBS (0 a 100).
        /// Exemplo: valor = 100, redução = 40 → base efetiva = 60.
        /// Usado quando há redução de base mas alíquota integral.
        /// Pode combinar com NFCeIBS_PercRedAliq na mesma NF (ex.: alíquota reduz 40%
        /// E base reduz mais 10% → 100 × 0,6 × 0,9 = 54).
        /// </summary>
        public string NFCeIBS_PercRedBase { get; set; }

        /// <summary>
        /// Redução percentual aplicada sobre a ALÍQUOTA do IBS (0 a 100).
        /// Exemplo: alíquota cheia 18%, redução 40% → alíquota efetiva 10,8%.
        /// Pode combinar com NFCeIBS_PercRedBase na mesma NF — multiplicativo, não substitui.
        /// </summary>
        public string NFCeIBS_PercRedAliq { get; set; }

        /// <summary>
        /// Alíquota da CBS (Contribuição sobre Bens e Serviços — substitui PIS e COFINS) em %.
        /// Mapeia para &lt;cbs&gt;&lt;gCBS&gt;&lt;pCBS&gt;.
        /// </summary>
        public string NFCeCBS_Aliq { get; set; }

        /// <summary>
        /// Redução percentual aplicada sobre a BASE de cálculo da CBS (0 a 100).
        /// Exemplo: valor = 100, redução = 40 → base efetiva = 60.
        /// Usado quando há redução de base mas alíquota integral (ex.: cesta básica nacional).
        /// Pode combinar com NFCeCBS_PercRedAliq na mesma NF — multiplicativo, não substitui.
        /// </summary>
        public string NFCeCBS_PercRedBase { get; set; }

        /// <summary>
        /// Redução percentual aplicada sobre a ALÍQUOTA da CBS (0 a 100).
        /// Exemplo: alíquota cheia 9.25%, redução 40% → alíquota efetiva 5.55%.
        /// Pode combinar com NFCeCBS_PercRedBase na mesma NF — multiplicativo, não substitui.
        /// </summary>
        public string NFCeCBS_PercRedAliq { get; set; }

        /// <summary>
        /// Tag cClassTrib de geração transição IBS/CBS.
        /// </summary>
        public string NFCecClassTrib { get; set; }
    }

    /// <summary>
    /// Wraps a single product under the Product property, so with default serializer settings the
    /// JSON nests the product one level down, as {"Product": {...}}.
    /// </summary>
    public class RenmeRexProductWrapper
    {
        public RenmeRexProductRequest Product { get; set; }
    }

    public class RenmeRexUserWrapper
    {
        /// <summary>
        /// Despite the plural name, this holds one RenmeRexUserRequest and not a collection, so
        /// each wrapper carries exactly one user.
        /// </summary>
        public RenmeRexUserRequest Users { get; set; }
    }

    /// <summary>
    /// User sent to the point-of-sale service inside RenmeRexUserWrapper; UsuarioIdLocal keeps the
    /// local login id so the returned guid can be written back.
    /// </summary>
    public class RenmeRexUserRequest
    {
        public string UsersID { get; set; }
        public string StatusConfigID { get; set; }
        public string Name { get; set; }
        public string EMail { get; set; }
        public string Pass { get; set; }
        public int UsuarioIdLocal { get; set; }
    }

    /// <summary>
    /// Three independent switches with no constructor, so a new instance has all of them false
    /// until the caller sets the ones it wants.
    /// </summary>
    public class RenmeRexCargaOpcoes
    {
        public bool EnviarGrupos { get; set; }
        public bool EnviarProdutos { get; set; }
        public bool EnviarUsuarios { get; set; }
    }

    /// <summary>
    /// Sale header with its items and payments. Neither list is created here, so a new instance has
    /// SaleItems and SalePaymentType as null, and code that reads them has to handle null as well
    /// as an empty list.
    /// </summary>
    public class RenmeRexVenda
    {
        public string SaleID { get; set; }
        public string UsersID { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Local user id as an int next to the string UsersID; the name order differs from
        /// RenmeRexUserRequest.UsuarioIdLocal, so copying between the two means mapping the
        /// properties by hand.
        /// </summary>
        public int IdUsuarioLocal { get; set; }
        /// <summary>
        /// The sale time is a string, not a DateTime, so its format is whatever the producer wrote
        /// and any comparison or sorting needs parsing first.
        /// </summary>
        public string DatetimeSale { get; set; }
        public string SaleStatus { get; set; }
        public string SalePosCodeID { get; set; }

        public string CpfCnpj { get; set; }
        public string Identificador { get; set; }
        public string PropertyNumber { get; set; }
        public string SerialNumber { get; set; }
        public string XMLautURL { get; set; }
        public string XMLcancURL { get; set; }

        public List<RenmeRexVendaItem> SaleItems { get; set; }
        public List<RenmeRexVendaPagamento> SalePaymentType { get; set; }
    }

    /// <summary>
    /// One sale line. Quantity, unit price, amounts, discount and total are all text, and the class
    /// does not derive AmntTotal from the others or check that they agree.
    /// </summary>
    public class RenmeRexVendaItem
    {
        public string SaleItemsID { get; set; }
        public string ProductID { get; set; }
        /// <summary>
        /// InternalCode is an int here but a string on RenmeRexProductRequest, so conversion is
        /// needed when copying between the two.
        /// </summary>
        public int InternalCode { get; set; }
        public string Quantity { get; set; }
        public string UnitPrice { get; set; }
        public string PriceAmount { get; set; }
        public string Discount { get; set; }
        public string AmntTotal { get; set; }

        // Campos de tributação
        public string NFCeNCM { get; set; }
        /// <summary>
        /// Together with NFCeNCM, this group repeats the ICMS, CEST, PIS and COFINS fields of
        /// RenmeRexProductRequest but has no NFCeBaseRedICMS and no IBS/CBS or cClassTrib fields,
        /// so those values are not carried on a sale item.
        /// </summary>
        public string NFCeCFOP { get; set; }
        public string NFCeCST { get; set; }
        public string NFCeAliqICMS { get; set; }
        public string NFCeCEST { get; set; }
        public string NFCeCSTPIS { get; set; }
        public string NFCeAliqPIS { get; set; }
        public string NFCeCSTCOFINS { get; set; }
        public string NFCeAliqCOFINS { get; set; }

        public string BarCode { get; set; }
    }

    /// <summary>
    /// One payment of a sale. PaidAmount is text, and nothing here checks that the payments add up
    /// to the item totals.
    /// </summary>
    public class RenmeRexVendaPagamento
    {
        public string PaymentTypeID { get; set; }
        public string Name { get; set; }
        public string PaidAmount { get; set; }

        /// <summary>
        /// Every TEF field, including TEFDataHora and TEFParcelas, is text, so the timestamp and
        /// the instalment count keep the format of whatever wrote them.
        /// </summary>
        public string TEFType { get; set; }
        public string TEFAutorizacao { get; set; }
        public string TEFDataHora { get; set; }
        public string TEFRede { get; set; }
        public string TEFCartao { get; set; }
        public string TEFBandeira { get; set; }
        public string TEFParcelas { get; set; }
        public string TEFNSUSitef { get; set; }
        public string TEFNSUHost { get; set; }
    }


    /// <summary>
    /// Mapeia a resposta do OpenFoodFacts.
    /// Usamos JsonPropertyAttribute para mapear nomes que não seguem o padrão C#.
    /// </summary>
    public class OpenFoodProduct
    {
        /// <summary>
        /// The attribute, not the C# name, sets the JSON key, so renaming Ean is harmless, but
        /// changing "code" leaves the property null after deserialization.
        /// </summary>
        [JsonProperty("code")]
        public string Ean { get; set; }

        [JsonProperty("product_name")]
        public string Nome { get; set; }

        [JsonProperty("image_front_url")]
        public string ImageUrl { get; set; }
    }

    public class OpenFoodResponse
    {
        /// <summary>
        /// Stays null when the response has no "products" key, because the serializer then never
        /// assigns it, so callers should check for null before iterating.
        /// </summary>
        [JsonProperty("products")]
        public List<OpenFoodProduct> Products { get; set; }
    }







    /// <summary>
    /// Regime especial tributário aplicado ao imposto seletivo (cadastro master).
    /// </summary>
    public class TribRegimeEspecial
    {
        public int RegimeEspecialId { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>regular | diferenciado | especifico | favorecido | aduaneiro.</summary>
        public string Tipo { get; set; }
        public string Descricao { get; set; }
        public bool AplicaIbs { get; set; }
        public bool AplicaCbs { get; set; }
        public bool AplicaIs { get; set; }
        /// <summary>
        /// Nullable, so "no reduction" (null) and a reduction of 0 are different states for code
        /// that reads it.
        /// </summary>
        public decimal? PercReducao { get; set; }
        public string LcReferencia { get; set; }
        public DateTime? VigenciaInicio { get; set; }
        public bool Ativo { get; set; }

        /// <summary>
        /// Defaults: IBS and CBS apply, IS does not, and the record is active. A deserializer that
        /// uses this constructor keeps these values for any flag missing from its input.
        /// </summary>
        public TribRegimeEspecial()
        {
            AplicaIbs = true;
            AplicaCbs = true;
            AplicaIs = false;
            Ativo = true;
        }

        /// <summary>
        /// Read: null or blank Tipo gives null, and matching ignores case, so "Regular" and
        /// "REGULAR" both give Regular. Text is not trimmed, so " regular" and any unknown word
        /// give null. Write: the enum becomes the lowercase word, so reading "Regular" and writing
        /// it back stores "regular".
        /// </summary>
        public RegimeEspecialTipo? TipoEnum
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Tipo)) return null;
                switch (Tipo.ToLowerInvariant())
                {
                    case "regular": return RegimeEspecialTipo.Regular;
                    case "diferenciado": return RegimeEspecialTipo.Diferenciado;
                    case "especifico": return RegimeEspecialTipo.Especifico;
                    case "favorecido": return RegimeEspecialTipo.Favorecido;
                    case "aduaneiro": return RegimeEspecialTipo.Aduaneiro;
                    default: return null;
                }
            }
            set
            {
                // Setting null clears Tipo and does not leave the old text behind.
                if (!value.HasValue) { Tipo = null; return; }
                switch (value.Value)
                {
                    case RegimeEspecialTipo.Regular: Tipo = "regular"; break;
                    case RegimeEspecialTipo.Diferenciado: Tipo = "diferenciado"; break;
                    case RegimeEspecialTipo.Especifico: Tipo = "especifico"; break;
                    case RegimeEspecialTipo.Favorecido: Tipo = "favorecido"; break;
                    case RegimeEspecialTipo.Aduaneiro: Tipo = "aduaneiro"; break;
                    // An enum value outside the five named cases, such as an integer cast to
                    // RegimeEspecialTipo, also clears Tipo instead of storing a number.
                    default: Tipo = null; break;
                }
            }
        }
    }

    /// <summary>
    /// Benefício fiscal (cadastro master). Referenciado por TribBeneficioCclasstrib
    /// e por itens de NF saída.
    /// </summary>
    public class TribBeneficio
    {
        public int BeneficioId { get; set; }
        public string Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>nenhum | aliquota_zero | redu_aliquota | redu_base | cred_presumido | isencao | suspensao | territorial.</summary>
        public string Tipo { get; set; }
        public string Descricao { get; set; }
        public bool AplicaIbs { get; set; }
        public bool AplicaCbs { get; set; }
        public bool AplicaIs { get; set; }
        /// <summary>
        /// Neither percentage is checked against the 0 to 100 range noted beside it; an
        /// out-of-range value is stored as given.
        /// </summary>
        public decimal? PercReducao { get; set; }  // 0..100
        public decimal? PercCredito { get; set; }  // 0..100
        public string LcReferencia { get; set; }
        public DateTime? VigenciaInicio { get; set; }
        public bool Ativo { get; set; }

        /// <summary>
        /// Same defaults as TribRegimeEspecial: IBS and CBS apply, IS does not, and the record
        /// starts active.
        /// </summary>
        public TribBeneficio()
        {
            AplicaIbs = true;
            AplicaCbs = true;
            AplicaIs = false;
            Ativo = true;
        }

        /// <summary>
        /// Same conversion rules as TribRegimeEspecial.TipoEnum, with underscore codes:
        /// "redu_aliquota" maps to ReduAliquota, "REDU_BASE" to ReduBase, and "redu base" with a
        /// space to null. "nenhum" maps to the Nenhum member, which is a different state from a
        /// null Tipo.
        /// </summary>
        public BeneficioTipo? TipoEnum
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Tipo)) return null;
                switch (Tipo.ToLowerInvariant())
                {
                    case "nenhum": return BeneficioTipo.Nenhum;
                    case "aliquota_zero": return BeneficioTipo.AliquotaZero;
                    case "redu_aliquota": return BeneficioTipo.ReduAliquota;
                    case "redu_base": return BeneficioTipo.ReduBase;
                    case "cred_presumido": return BeneficioTipo.CredPresumido;
                    case "isencao": return BeneficioTipo.Isencao;
                    case "suspensao": return BeneficioTipo.Suspensao;
                    case "territorial": return BeneficioTipo.Territorial;
                    default: return null;
                }
            }
            set
            {
                if (!value.HasValue) { Tipo = null; return; }
                switch (value.Value)
                {
                    case BeneficioTipo.Nenhum: Tipo = "nenhum"; break;
                    case BeneficioTipo.AliquotaZero: Tipo = "aliquota_zero"; break;
                    case BeneficioTipo.ReduAliquota: Tipo = "redu_aliquota"; break;
                    case BeneficioTipo.ReduBase: Tipo = "redu_base"; break;
                    case BeneficioTipo.CredPresumido: Tipo = "cred_presumido"; break;
                    case BeneficioTipo.Isencao: Tipo = "isencao"; break;
                    case BeneficioTipo.Suspensao: Tipo = "suspensao"; break;
                    case BeneficioTipo.Territorial: Tipo = "territorial"; break;
                    // Any enum value not listed above clears Tipo, just as an unrecognised string
                    // reads back as null.
                    default: Tipo = null; break;
                }
            }
        }
    }

    /// <summary>
    /// Resultado da validação do conjunto de fatores no detalhe da NF de entrada.
    /// </summary>
    public sealed class BeneficioValidacao
    {
        /// <summary>
        /// A new instance has Ok false and Mensagem null, so a result that is never filled in
        /// counts as a failure.
        /// </summary>
        public bool Ok { get; set; }
        public string Mensagem { get; set; }
    }






    /// <summary>
    /// Contexto do item da NF passado para a engine. Todos os campos são análogos
    /// aos de TribOperacaoInput/Produto, mais destino e flag de consumidor final.
    /// </summary>
    public class NfItemContext
    {
        /// <summary>
        /// Context of one invoice item, using snake_case names. DateTime and bool fields always
        /// hold a value, but the rates and ids further down are nullable, so "not given" stays
        /// distinct from zero.
        /// </summary>
        public long nf_id { get; set; }
        public int item_numero { get; set; }
        public string modelo { get; set; }
        public DateTime emissao_data { get; set; }
        public string destino_uf { get; set; }
        public bool consumidor_final { get; set; }
        public string ncm { get; set; }
        public string cst_codigo { get; set; }
        public string cclasstrib_codigo { get; set; }
        public decimal? ibs_aliquota { get; set; }
        public decimal? cbs_aliquota { get; set; }
        public int? regime_especial_id { get; set; }
        public int? beneficio_id { get; set; }
        /// <summary>
        /// All government-purchase fields are nullable, so an absent flag is distinct from false
        /// and an absent reduction is distinct from 0.
        /// </summary>
        public bool? ind_compra_gov { get; set; }
        /// <summary>
        /// Stored as a byte, so only codes from 0 to 255 fit.
        /// </summary>
        public byte? compra_gov_tp_ent { get; set; }
        public byte? compra_gov_tp_oper { get; set; }
        public decimal? compra_gov_predutor { get; set; }
    }



    /// <summary>
    /// Adds product, type, supervisor and quantity fields to what it inherits from
    /// ImprimeMonitorVendas.
    /// </summary>
    public class MonitorCanclamentos : ImprimeMonitorVendas
    {
        public int produto_id { get; set; }
        public string ean { get; set; }
        public string nome_produto { get; set; }
        public string tipo { get; set; }
        public string nome_supervisor { get; set; }
        /// <summary>
        /// Decimal, so fractional quantities such as weights fit.
        /// </summary>
        public decimal quantidade { get; set; }
    }

    /// <summary>
    /// Both XML bodies are kept as whole strings. data_emissao is not nullable, so an unset row
    /// holds DateTime.MinValue, not null.
    /// </summary>
    public class NfSaidaXmlNuvem
    {
        public int nf_saida_id { get; set; }
        public string chavenfe { get; set; }
        public DateTime data_emissao { get; set; }
        public decimal valor_nf { get; set; }
        public string xml_retorno { get; set; }
        public string xml_cancelamento { get; set; }
    }


    /// <summary>
    /// Adds one int count to the fields inherited from Pessoa.
    /// </summary>
    public class PessoaSemCompra : Pessoa
    {
        public int quantidade { get; set; }
    }


    /// <summary>
    /// Imported values are kept as text, except item (int) and total (decimal). total is not
    /// computed here from quantidade, valor_venda, valor_desconto or valor_acrescimo.
    /// </summary>
    public class ProdutoImportacaoTXT : Produto
    {
        public string quantidade { get; set; }
        public string valor_venda { get; set; }
        public string valor_desconto { get; set; }
        public string valor_acrescimo { get; set; }
        public string cpf { get; set; }
        public string promocao { get; set; }
        public string aliquota { get; set; }
        public int item { get; set; }
        public decimal total { get; set; }
    }
    public class WhatsAppContaPagar
    {
        public string fornecedor { get; set; }
        public string documento { get; set; }
        public string tipo_documento { get; set; }
        /// <summary>
        /// Nullable, so a bill with no due date can be represented without a placeholder date.
        /// </summary>
        public DateTime? data_vencimento { get; set; }
        public decimal valor { get; set; }
    }
    /// <summary>
    /// Holds three totals only. Any result built from them, such as venda_bruta minus cmv minus
    /// despesas, is left to the caller.
    /// </summary>
    public class WhatsAppDre
    {
        public decimal venda_bruta { get; set; }
        public decimal cmv { get; set; }
        public decimal despesas { get; set; }
    }
    public class WhatsAppEstoqueProduto
    {
        public string nome_produto { get; set; }
        public string ean { get; set; }
        public decimal quantidade { get; set; }
        public string unidade { get; set; }
        public decimal preco_venda { get; set; }
    }
    public class WhatsAppProdutoFornecedor   
    {
        public string nome_produto { get; set; }
        public string ean { get; set; }
        public string unidade { get; set; }
        public decimal preco_venda { get; set; }
        public decimal custo { get; set; }
        public decimal saldo { get; set; }
        /// <summary>
        /// Not nullable, unlike data_ultima_venda in WhatsAppProdutoSemMovimento, so a product with
        /// no purchase holds DateTime.MinValue unless the filler sets a date.
        /// </summary>
        public DateTime data_ultima_compra { get; set; }
        public decimal qtd_ultima_compra { get; set; }
    }
    public class WhatsAppProdutoSemMovimento
    {
        public string nome_produto { get; set; }
        public string unidade { get; set; }
        /// <summary>
        /// Nullable, so a product that was never sold can carry null instead of a placeholder date.
        /// </summary>
        public DateTime? data_ultima_venda { get; set; }
        public decimal saldo { get; set; }
        public decimal custo { get; set; }
    }
    public class WhatsAppMargemNegativa
    {
        public string nome_produto { get; set; }
        public string ean { get; set; }
        public decimal preco_venda { get; set; }
        /// <summary>
        /// The class does not check that custo_final is above preco_venda; that condition is up to
        /// whatever selects the rows.
        /// </summary>
        public decimal custo_final { get; set; }
    }
    public class WhatsAppProdutoValidade
    {
        public string nome_produto { get; set; }
        public string ean { get; set; }
        /// <summary>
        /// Not nullable, so every row needs a real expiry date, and an unset row shows
        /// DateTime.MinValue.
        /// </summary>
        public DateTime data_validade { get; set; }
        public decimal saldo { get; set; }
    }
    /// <summary>
    /// Six separate balances with no computed net figure; callers combine them as they need.
    /// </summary>
    public class WhatsAppFluxoCaixa
    {
        public decimal saldo_atual { get; set; }
        public decimal a_receber { get; set; }
        public decimal cartoes { get; set; }
        public decimal cheques_receber { get; set; }
        public decimal a_pagar { get; set; }
        public decimal cheques_pagar { get; set; }
    }
    /// <summary>
    /// Only venda and custo are stored. The margin is computed by the caller, for example venda 100
    /// and custo 80 give 20, or 20% of sales.
    /// </summary>
    public class WhatsAppMargemResumo
    {
        public decimal venda { get; set; }
        public decimal custo { get; set; }
    }
    public class WhatsAppMargemProduto
    {
        public string nome { get; set; }
        public decimal quantidade { get; set; }
        public decimal venda { get; set; }
        public decimal custo { get; set; }
    }
    public class WhatsAppMensagemLog
    {
        public int whatsapp_mensagem_log_id { get; set; }
        public int empresa_id { get; set; }
        public string telefone { get; set; }
        public string mensagem_recebida { get; set; }
        public string consulta_selecionada { get; set; }
        public string parametros_json { get; set; }
        public string resposta_enviada { get; set; }
        public bool sucesso { get; set; }
        public string erro_mensagem { get; set; }
        /// <summary>
        /// Elapsed time is an int count of milliseconds.
        /// </summary>
        public int tempo_total_ms { get; set; }
        public DateTime data_hora { get; set; }
    }
    public class WhatsAppProdutoPromocao
    {
        public string nome_produto { get; set; }
        public decimal preco_venda { get; set; }
        public decimal preco_promocao { get; set; }
        public string nome_promocao { get; set; }
    }
    public class WhatsAppProdutoVendido
    {
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public decimal quantidade { get; set; }
        public decimal valor_total { get; set; }
    }
    public class WhatsAppRankingItem
    {
        public string nome { get; set; }
        public decimal quantidade { get; set; }
        public decimal valor_total { get; set; }
    }
    public class WhatsAppRuptura
    {
        public string nome_produto { get; set; }
        public string unidade { get; set; }
        public decimal saldo { get; set; }
        public decimal estoque_minimo { get; set; }
        public decimal sugestao { get; set; }
    }
    public class WhatsAppVendaFormaPagamento
    {
        public string nome_forma_pagamento { get; set; }
        public decimal valor { get; set; }
    }
    /// <summary>
    /// ticket_medio is stored, not derived. The class does not keep it equal to valor_total /
    /// qtde_notas (for example 1000 / 4 = 250), and it does not guard against a qtde_notas of zero.
    /// </summary>
    public class WhatsAppVendaResumo
    {
        public decimal valor_total { get; set; }
        public int qtde_notas { get; set; }
        public decimal ticket_medio { get; set; }
    }
    public class WhatsAppVendaTurno
    {
        public DateTime data_movimento { get; set; }
        public int terminal_id { get; set; }
        public string nome_terminal { get; set; }
        public string nome_login { get; set; }
        /// <summary>
        /// The shift is a plain int number, with no range enforced here.
        /// </summary>
        public int turno { get; set; }
        public decimal valor { get; set; }
    }
    /// <summary>
    /// Usage record with token counts as int and cost as decimal; data_execucao is nullable, so a
    /// record can exist before a time is set.
    /// </summary>
    public class IALogUso
    {
        public int id { get; set; }
        public int empresa_id { get; set; }
        public int usuario_id { get; set; }
        public string agente { get; set; }
        public string modelo { get; set; }
        public int tokens_input { get; set; }
        public int tokens_output { get; set; }
        public decimal custo_usd { get; set; }
        public int tempo_ms { get; set; }
        public bool sucesso { get; set; }
        public string erro_mensagem { get; set; }
        public string dados_extras { get; set; }
        public DateTime? data_execucao { get; set; }
    }
    public class IAConfiguracao
    {
        public int id { get; set; }
        public int empresa_id { get; set; }
        /// <summary>
        /// This is just a string property; no encryption or decryption happens in this class.
        /// </summary>
        public string api_key_encrypted { get; set; }
        public string provider { get; set; }
        public string modelo_padrao { get; set; }
        public string modelo_simples { get; set; }
        public string base_url { get; set; }
        /// <summary>
        /// Plain int limit with no default, so an unset configuration has max_tokens 0.
        /// </summary>
        public int max_tokens { get; set; }
        public bool ativo { get; set; }
        public DateTime? data_cadastro { get; set; }
        public DateTime? data_ultima_alteracao { get; set; }
    }

    /// <summary>
    /// Cache row keyed in practice by the normalized question text; qtd_usos and data_ultimo_uso
    /// change only when some other code updates them.
    /// </summary>
    public class IAInterpretacaoCache
    {
        public int id { get; set; }
        public int empresa_id { get; set; }
        public string pergunta_normalizada { get; set; }
        public string consulta { get; set; }
        public string parametros_json { get; set; }
        /// <summary>
        /// Kept as a plain bool flag; nothing in this class acts on it.
        /// </summary>
        public bool termo_relativo_tempo { get; set; }
        public int qtd_usos { get; set; }
        public DateTime data_criacao { get; set; }
        public DateTime data_ultimo_uso { get; set; }
    }

    public class IAAssistenteHistorico
    {
        public int id { get; set; }
        public int empresa_id { get; set; }
        public int usuario_id { get; set; }
        public int conversa_id { get; set; }
        public string pergunta { get; set; }
        public string resposta { get; set; }
        public string consulta { get; set; }
        public DateTime data_hora { get; set; }
    }

    /// <summary>
    /// Links a supplier code and description to an internal product. confianca is a decimal with no
    /// range enforced, and the two usage dates are nullable for rows that are not yet used.
    /// </summary>
    public class IAMapeamentoProduto
    {
        public int id { get; set; }
        public int fornecedor_id { get; set; }
        public string codigo_fornecedor { get; set; }
        public string descricao_fornecedor { get; set; }
        public string ean_fornecedor { get; set; }    
        public string ncm_fornecedor { get; set; }
        public int produto_id { get; set; }
        public string nome_produto_interno { get; set; }
        public string ean_produto_interno { get; set; }
        public decimal confianca { get; set; }        
        public bool confirmado_por_usuario { get; set; }
        public string origem { get; set; }            
        public int vezes_utilizado { get; set; }
        public DateTime? data_aprendizado { get; set; }
        public DateTime? data_ultima_utilizacao { get; set; }
    }

    /// <summary>
    /// Per-invoice processing log. The three item counters are not forced to add up to total_itens,
    /// and status is free text with no fixed set of values here.
    /// </summary>
    public class IALogProcessamento
    {
        public int id { get; set; }
        public int empresa_id { get; set; }
        public string chave_nfe { get; set; }
        public int numero_nota { get; set; }
        public string serie { get; set; }
        public int fornecedor_id { get; set; }
        public string razao_social_emitente { get; set; }
        public string cnpj_emitente { get; set; }       
        public decimal valor_nf { get; set; }
        public int total_itens { get; set; }
        public int itens_associados_auto { get; set; }
        public int itens_associados_ia { get; set; }
        public int itens_sem_associacao { get; set; }
        public decimal confianca_media { get; set; }
        public int nf_entrada_id { get; set; }         
        public string status { get; set; }             
        public string erro_mensagem { get; set; }
        public decimal custo_ia_usd { get; set; }
        public DateTime? data_processamento { get; set; }
        public DateTime? data_finalizacao { get; set; }
    }

    /// <summary>
    /// Result for one suggested match; requer_confirmacao is a separate flag and is not derived
    /// from confianca in this class.
    /// </summary>
    public class IARespostaAssociacao
    {
        public int produto_id { get; set; }
        public string nome_produto { get; set; }
        public string ean_principal { get; set; }
        public decimal confianca { get; set; }
        public string justificativa { get; set; }
        public bool requer_confirmacao { get; set; }
    }

    /// <summary>
    /// One parsed invoice line. Every amount is a non-nullable decimal, so a value missing from the
    /// source and an explicit 0 look the same. lote and data_validade stay text, so the date keeps
    /// its source format.
    /// </summary>
    public class IAItemNFeParseado
    {
        public int numero_item { get; set; }
        public string codigo_fornecedor { get; set; }
        public string ean { get; set; }
        public string descricao { get; set; }
        public string ncm { get; set; }
        public string cfop { get; set; }
        public string unidade { get; set; }
        public decimal quantidade { get; set; }
        public decimal valor_unitario { get; set; }
        public decimal valor_total { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_frete { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal valor_seguro { get; set; }
        public decimal base_icms { get; set; }
        public decimal aliquota_icms { get; set; }
        public decimal valor_icms { get; set; }
        public string cst_icms { get; set; }
        public decimal mva { get; set; }
        public decimal base_icms_st { get; set; }
        public decimal aliquota_icms_st { get; set; }
        public decimal valor_icms_st { get; set; }
        public string cst_pis { get; set; }
        public decimal base_pis { get; set; }
        public decimal aliquota_pis { get; set; }
        public decimal valor_pis { get; set; }
        public string cst_cofins { get; set; }
        public decimal base_cofins { get; set; }
        public decimal aliquota_cofins { get; set; }
        public decimal valor_cofins { get; set; }
        public decimal aliquota_ipi { get; set; }
        public decimal valor_ipi { get; set; }
        public decimal base_fcp { get; set; }
        public decimal aliquota_fcp { get; set; }
        public decimal valor_fcp { get; set; }
        public decimal base_fcp_st { get; set; }
        public decimal aliquota_fcp_st { get; set; }
        public decimal valor_fcp_st { get; set; }
        public decimal valor_icms_desonerado { get; set; }
        public decimal reducao_base_calculo { get; set; }
        public string lote { get; set; }
        public string data_validade { get; set; }
        /// <summary>
        /// An item with no associated product keeps 0 here, the int default, and its name and EAN
        /// stay null.
        /// </summary>
        public int produto_id_associado { get; set; }
        public string nome_produto_associado { get; set; }
        public string ean_produto_associado { get; set; }
        /// <summary>
        /// Same unchecked decimal scale as confianca in IAMapeamentoProduto and
        /// IARespostaAssociacao.
        /// </summary>
        public decimal confianca_associacao { get; set; }
    }



}
