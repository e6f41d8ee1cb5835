/*
 * Product tax record exchanged with the API: it is passed to EnviarItensAsync and returned by the
 * batch and lookup calls. ProdutoPelteZo nests three groups: ImpFederais, ImpEstaduais and IbsCbs,
 * and IbsCbs itself nests IbsUf, IbsMun, Cbs and ImpostoSeletivo. Nearly every value, rates
 * included, is a string, so no number parsing or formatting happens here and the text passes
 * through as received. Wire keys mix camelCase, snake_case and uppercase, which is why every
 * property names its key explicitly.
 */
using Newtonsoft.Json;

namespace INTEGRACOES.PelteZo.Models
{
    public class ProdutoPelteZo
    {
        [JsonProperty("codProd")] public string CodProd { get; set; }
        [JsonProperty("descricao")] public string Descricao { get; set; }
        [JsonProperty("ean")] public string Ean { get; set; }
        [JsonProperty("impFederais")] public ImpFederais ImpFederais { get; set; }
        [JsonProperty("impEstaduais")] public ImpEstaduais ImpEstaduais { get; set; }
        [JsonProperty("IBSCBS")] public IbsCbs IBSCBS { get; set; }
    }

    public class ImpFederais
    {
        [JsonProperty("cstPisCofinsEntrada")] public string CstPisCofinsEntrada { get; set; }
        [JsonProperty("cstPisCofinsSaida")] public string CstPisCofinsSaida { get; set; }
        [JsonProperty("naturezaReceita")] public string NaturezaReceita { get; set; }
        [JsonProperty("exTipi")] public string ExTipi { get; set; }
        [JsonProperty("codNcm")] public string CodNcm { get; set; }
        /// <summary>
        /// aliqIbpt appears in both ImpFederais and ImpEstaduais; each class reads its own copy
        /// from its own JSON object, and the code does not link the two.
        /// </summary>
        [JsonProperty("aliqIbpt")] public string AliqIbpt { get; set; }
        [JsonProperty("codCest")] public string CodCest { get; set; }
        /// <summary>
        /// From here down the keys switch to snake_case, which the PascalCase property names hide,
        /// so match payloads by the attribute and not by the property.
        /// </summary>
        [JsonProperty("al_pis_in")] public string AlPisIn { get; set; }
        [JsonProperty("al_pis_out")] public string AlPisOut { get; set; }
        [JsonProperty("al_cofins_in")] public string AlCofinsIn { get; set; }
        [JsonProperty("al_cofins_out")] public string AlCofinsOut { get; set; }
        [JsonProperty("law_fed")] public string LawFed { get; set; }
        [JsonProperty("al_cfop_out")] public string AlCfopOut { get; set; }
    }

    public class ImpEstaduais
    {
        [JsonProperty("cstIcmsSaida")] public string CstIcmsSaida { get; set; }
        [JsonProperty("cstIcmsEntrada")] public string CstIcmsEntrada { get; set; }
        [JsonProperty("perMva")] public string PerMva { get; set; }
        [JsonProperty("perMvaInterestadual")] public string PerMvaInterestadual { get; set; }
        [JsonProperty("validadeMva")] public string ValidadeMva { get; set; }
        [JsonProperty("valorPauta")] public string ValorPauta { get; set; }
        [JsonProperty("validadePauta")] public string ValidadePauta { get; set; }
        /// <summary>
        /// One of two bool? fields in this class, the other being CestaBasica. Null means the key
        /// was absent or null, which is distinct from an explicit false.
        /// </summary>
        [JsonProperty("aplicarReducaoSTSaida")] public bool? AplicarReducaoSTSaida { get; set; }
        [JsonProperty("aliqIcmsInterna")] public string AliqIcmsInterna { get; set; }
        [JsonProperty("tipoItemSped")] public string TipoItemSped { get; set; }
        [JsonProperty("perAliqNFSaida")] public string PerAliqNFSaida { get; set; }
        [JsonProperty("perAliqPDVSaida")] public string PerAliqPDVSaida { get; set; }
        [JsonProperty("perReducaoSaida")] public string PerReducaoSaida { get; set; }
        [JsonProperty("perReducaoEntrada")] public string PerReducaoEntrada { get; set; }
        [JsonProperty("perFcp")] public string PerFcp { get; set; }
        [JsonProperty("aliqIbpt")] public string AliqIbpt { get; set; }
        [JsonProperty("idInventario")] public string IdInventario { get; set; }
        [JsonProperty("tipoTributacaoPDV")] public string TipoTributacaoPDV { get; set; }
        [JsonProperty("tipoTributacaoNF")] public string TipoTributacaoNF { get; set; }
        [JsonProperty("cesta_basica")] public bool? CestaBasica { get; set; }
        /// <summary>
        /// These keys start with an uppercase letter, unlike the rest of the class, and
        /// serialization writes them exactly as given here.
        /// </summary>
        [JsonProperty("MotivoDesoneracaoEntrada")] public string MotivoDesoneracaoEntrada { get; set; }
        [JsonProperty("MotivoDesoneracao")] public string MotivoDesoneracao { get; set; }
        [JsonProperty("CodBenefDesoneradoEntrada")] public string CodBenefDesoneradoEntrada { get; set; }
        [JsonProperty("CodBenefDesonerado")] public string CodBenefDesonerado { get; set; }
        [JsonProperty("CodBenefAjusteIncentivoCSTEntrada")] public string CodBenefAjusteIncentivoCSTEntrada { get; set; }
        [JsonProperty("CodBenefAjusteIncentivoCST")] public string CodBenefAjusteIncentivoCST { get; set; }
        [JsonProperty("aliqIcmsDesoneradoEntrada")] public string AliqIcmsDesoneradoEntrada { get; set; }
        [JsonProperty("aliqIcmsDesonerado")] public string AliqIcmsDesonerado { get; set; }
        /// <summary>
        /// Another snake_case run; the St suffix in these property names comes from the _st keys.
        /// </summary>
        [JsonProperty("al_icms_st")] public string AlIcmsSt { get; set; }
        [JsonProperty("perReducaoSaida_st")] public string PerReducaoSaidaSt { get; set; }
        [JsonProperty("fot")] public string Fot { get; set; }
        [JsonProperty("law_est")] public string LawEst { get; set; }
    }

    /// <summary>
    /// The IBSCBS group holds CST and cClassTrib at the top, then one nested object per part.
    /// IbsUf, IbsMun and Cbs repeat the same three-key pattern (p, pRedAliq_ and pAliqEfet_) with
    /// the group name as suffix, and a nested object stays null when its key is missing.
    /// </summary>
    public class IbsCbs
    {
        [JsonProperty("CST")] public string CST { get; set; }
        [JsonProperty("cClassTrib")] public string CClassTrib { get; set; }
        [JsonProperty("IBSUF")] public IbsUf IBSUF { get; set; }
        [JsonProperty("IBSMun")] public IbsMun IBSMun { get; set; }
        [JsonProperty("CBS")] public Cbs CBS { get; set; }
        [JsonProperty("IS")] public ImpostoSeletivo IS { get; set; }
    }

    public class IbsUf
    {
        [JsonProperty("pIBSUF")] public string PIBSUF { get; set; }
        /// <summary>
        /// Underscored keys map to property names without the underscore. Renaming the property is
        /// harmless; changing the attribute string changes the wire key.
        /// </summary>
        [JsonProperty("pRedAliq_IBSUF")] public string PRedAliqIBSUF { get; set; }
        [JsonProperty("pAliqEfet_IBSUF")] public string PAliqEfetIBSUF { get; set; }
    }

    public class IbsMun
    {
        [JsonProperty("pIBSMun")] public string PIBSMun { get; set; }
        [JsonProperty("pRedAliq_IBSMun")] public string PRedAliqIBSMun { get; set; }
        [JsonProperty("pAliqEfet_IBSMun")] public string PAliqEfetIBSMun { get; set; }
    }

    public class Cbs
    {
        [JsonProperty("pCBS")] public string PCBS { get; set; }
        [JsonProperty("pRedAliq_CBS")] public string PRedAliqCBS { get; set; }
        [JsonProperty("pAliqEfet_CBS")] public string PAliqEfetCBS { get; set; }
    }

    /// <summary>
    /// Maps the IS key of IbsCbs. Its PIS property reads key pIS inside this group and has no tie
    /// to the AlPisIn or AlPisOut fields of ImpFederais.
    /// </summary>
    public class ImpostoSeletivo
    {
        [JsonProperty("CSTIS")] public string CSTIS { get; set; }
        [JsonProperty("cClassTribIS")] public string CClassTribIS { get; set; }
        [JsonProperty("pIS")] public string PIS { get; set; }
    }
}
