/*
 * Newtonsoft.Json shapes of the iMendes answers that iMendesController deserializes. The
 * HISTORICO, REMOVERDEVOLVIDOS and STATUSCLIENTE queries each map to one response type, and
 * product sends map to RespostaApiEnvio. RespostaApiEnvio is both the answer of a single envio
 * batch and the accumulator that EnviaProdutos merges every batch into, which is why its header
 * and group list start non-null. Collections are initialized so that a key missing from the JSON
 * gives an empty list instead of null; an explicit null in the JSON still sets null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace INTEGRACOES.iMendes.Model
{
    /// <summary>Answer of HISTORICO: consumption summary, the calls made and the products the service returned (refused).</summary>
    public class HistoricoAcessoResponse
    {
        [JsonProperty("resumo")] public ResumoHistorico Resumo { get; set; }
        [JsonProperty("detalhes")] public List<DetalhesHistorico> Detalhes { get; set; } = new List<DetalhesHistorico>();
        [JsonProperty("produtosDevolvidos")] public List<ProdutoDevolvido> ProdutosDevolvidos { get; set; } = new List<ProdutoDevolvido>();
    }

    public class ResumoHistorico
    {
        /// <summary>
        /// Dates are kept as the strings the service sends; nothing here parses them.
        /// </summary>
        [JsonProperty("dataPrimeiroConsumo")] public string DataPrimeiroConsumo { get; set; }
        [JsonProperty("dataUltimoConsumo")] public string DataUltimoConsumo { get; set; }
        /// <summary>
        /// Non-nullable ints read as 0 when the key is missing.
        /// </summary>
        [JsonProperty("produtosPendentesInterno")] public int ProdutosPendentesInterno { get; set; }
        [JsonProperty("produtosPendentesEAN")] public int ProdutosPendentesEAN { get; set; }
        [JsonProperty("produtosPendentesDevolvidos")] public int ProdutosPendentesDevolvidos { get; set; }
        [JsonProperty("produtosPendentesDataInicio")] public string ProdutosPendentesDataInicio { get; set; }
    }

    public class DetalhesHistorico
    {
        [JsonProperty("data")] public string Data { get; set; }
        [JsonProperty("metodo")] public string Metodo { get; set; }
        [JsonProperty("mensagem")] public string Mensagem { get; set; }
        /// <summary>
        /// Requisicoes is a string while Enviados and Retornados are ints, matching the JSON as
        /// received.
        /// </summary>
        [JsonProperty("requisicoes")] public string Requisicoes { get; set; }
        [JsonProperty("enviados")] public int Enviados { get; set; }
        [JsonProperty("retornados")] public int Retornados { get; set; }
    }

    /// <summary>A product the service returned; MotivoDevolucao: DI description too short, SC no code, CV bad check digit.</summary>
    public class ProdutoDevolvido
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("codigo")] public string Codigo { get; set; }
        [JsonProperty("descricao")] public string Descricao { get; set; }
        [JsonProperty("dtInclusao")] public string DtInclusao { get; set; }
        [JsonProperty("dtDevolucao")] public string DtDevolucao { get; set; }
        [JsonProperty("motivoDevolucao")] public string MotivoDevolucao { get; set; }
    }

    public class RemoveDevolvidosResponse
    {
        /// <summary>
        /// Sucesso is false both when the service says so and when the key is absent.
        /// </summary>
        [JsonProperty("sucesso")] public bool Sucesso { get; set; }
        [JsonProperty("mensagem")] public string Mensagem { get; set; }
    }

    public class StatusCliente
    {
        [JsonProperty("sucesso")] public bool Sucesso { get; set; }
        [JsonProperty("mensagem")] public string Mensagem { get; set; }
    }

    /// <summary>Answer of a product send: the merged answer of every batch.</summary>
    public class RespostaEnvioProdutos
    {
        /// <summary>
        /// It has no JsonProperty, so it serializes under its own name "respostaApi"; it starts
        /// null, and EnviaProdutos sets it before merging.
        /// </summary>
        public RespostaApiEnvio respostaApi { get; set; }
    }

    public class RespostaApiEnvio
    {
        /// <summary>
        /// EnviaProdutos adds each batch's prodEnv and prodRet into this one header and overwrites
        /// Mensagem with each batch's message, so the final message is the last batch's.
        /// </summary>
        [JsonProperty("cabecalho")] public CabecalhoEnvio Cabecalho { get; set; } = new CabecalhoEnvio();
        [JsonProperty("grupo")] public List<GrupoRetorno> Grupo { get; set; } = new List<GrupoRetorno>();
    }

    public class CabecalhoEnvio
    {
        [JsonProperty("mensagem")] public string Mensagem { get; set; }
        /// <summary>
        /// Summed across batches; if a batch answer has no header, that batch's product count is
        /// used instead. For example, batches of 1000 and 250 with no headers give 1250.
        /// </summary>
        [JsonProperty("prodEnv")] public int ProdEnv { get; set; }
        [JsonProperty("prodRet")] public int ProdRet { get; set; }
    }

    /// <summary>One tax group: the rules and PIS/COFINS shared by the EANs in Produto.</summary>
    public class GrupoRetorno
    {
        /// <summary>
        /// Groups from all batches are appended with AddRange and never merged, so the same Codigo
        /// can appear once per batch that returned it.
        /// </summary>
        [JsonProperty("codigo")] public string Codigo { get; set; }
        [JsonProperty("ncm")] public string Ncm { get; set; }
        [JsonProperty("cest")] public string Cest { get; set; }
        [JsonProperty("codanp")] public string Codanp { get; set; }
        /// <summary>
        /// The property name is lowercase and CbsGrupo carries no JsonProperty attributes; its
        /// members bind because Newtonsoft matches names case-insensitively.
        /// </summary>
        [JsonProperty("cbs")] public CbsGrupo cbs { get; set; }
        [JsonProperty("regra")] public List<RegraGrupo> Regra { get; set; } = new List<RegraGrupo>();
        [JsonProperty("piscofins")] public PisCofinsGrupo Piscofins { get; set; } = new PisCofinsGrupo();
        /// <summary>
        /// Holds the product codes (EANs as sent) that share this group's rules.
        /// </summary>
        [JsonProperty("produto")] public List<string> Produto { get; set; } = new List<string>();
    }

    public class CbsGrupo
    {
        public string cst { get; set; }
        public string cClassTrib { get; set; }
        /// <summary>
        /// The CBS rates are decimal, while the ICMS and PIS/COFINS rates below are double, so
        /// mixing them in arithmetic needs a conversion.
        /// </summary>
        public decimal aliquota { get; set; }
        public decimal reducao { get; set; }
    }

    public class RegraGrupo
    {
        [JsonProperty("csosn")] public string Csosn { get; set; }
        [JsonProperty("cst")] public string Cst { get; set; }
        [JsonProperty("desonerado")] public string Desonerado { get; set; }
        /// <summary>
        /// Doubles can carry binary rounding, so convert them to decimal before formatting or
        /// comparing them as money or percentages.
        /// </summary>
        [JsonProperty("fcp")] public double Fcp { get; set; }
        [JsonProperty("aliqIcms")] public double AliqIcms { get; set; }
        [JsonProperty("cfopCompra")] public string CfopCompra { get; set; }
        [JsonProperty("cfopVenda")] public string CfopVenda { get; set; }
        [JsonProperty("codBenef")] public string CodBenef { get; set; }
        [JsonProperty("reducaoBcIcms")] public double ReducaoBcIcms { get; set; }
        [JsonProperty("icmsDeson")] public double IcmsDeson { get; set; }
    }

    public class PisCofinsGrupo
    {
        [JsonProperty("aliqPIS")] public double AliqPIS { get; set; }
        [JsonProperty("aliqCOFINS")] public double AliqCOFINS { get; set; }
        [JsonProperty("cstEnt")] public string CstEnt { get; set; }
        [JsonProperty("cstSai")] public string CstSai { get; set; }
        /// <summary>
        /// Nri stays text as received, so leading zeros are kept.
        /// </summary>
        [JsonProperty("nri")] public string Nri { get; set; }
    }
}
