/*
 * Data contracts that Newtonsoft.Json maps to and from the JSON of an external API. A request
 * carries a service name and a data payload already encoded as a string. A response pairs a header
 * (CNPJ, UF, count of returned products, message) with a list of products, each holding a code and
 * two dates. Each JsonProperty attribute fixes the exact JSON key, so renaming a C# property
 * leaves the wire format unchanged, while editing an attribute string changes it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace INTEGRACOES.iMendes.Model;

// ======================================================
// REQUISIÇÃO
// ======================================================
public class RequisicaoApi
{
    [JsonProperty("nomeServico")]
    public string NomeServico { get; set; }

    /// <summary>
    /// The payload is a plain string, so any structured content must be serialized before being
    /// placed here.
    /// </summary>
    [JsonProperty("dados")]
    public string Dados { get; set; }
}

// ======================================================
// CABEÇALHO DA RESPOSTA
// ======================================================
public class CabecalhoResposta
{
    [JsonProperty("CNPJ")]
    public string Cnpj { get; set; }

    [JsonProperty("UF")]
    public string Uf { get; set; }

    [JsonProperty("produtosRetornados")]
    public int ProdutosRetornados { get; set; }

    [JsonProperty("mensagem")]
    public string Mensagem { get; set; }
}

// ======================================================
// PRODUTO
// ======================================================
public class ProdutoRetorno
{
    [JsonProperty("codigo")]
    public string Codigo { get; set; }

    /// <summary>
    /// DateTime is not nullable, so a JSON null in this field makes Newtonsoft.Json fail
    /// deserialization.
    /// </summary>
    [JsonProperty("dtultcons")]
    public DateTime DtUltCons { get; set; }

    [JsonProperty("dtrev")]
    public DateTime DtRev { get; set; }
}

// ======================================================
// RESPOSTA COMPLETA
// ======================================================
public class RetornoAlteradosApi
{
    [JsonProperty("cabecalho")]
    public CabecalhoResposta Cabecalho { get; set; }

    [JsonProperty("produto")]
    public List<ProdutoRetorno> Produto { get; set; }
}
