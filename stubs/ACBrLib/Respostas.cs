// Stand-in for ACBrLib.Core.DFe: certificate information and the results the fiscal classes return.
using System;

namespace ACBrLib.Core.DFe
{
    public class InfoCertificado
    {
        public string NumeroSerie { get; set; }
        public string RazaoSocial { get; set; }
        public string CNPJ { get; set; }
        public string Certificadora { get; set; }
        public DateTime Vencimento { get; set; }
    }

    /// <summary>Status and reason of an answer.</summary>
    public class DFeRespostaBase
    {
        public int CStat { get; set; }
        public string XMotivo { get; set; }
    }

    /// <summary>The answer as INI text; it also converts to that text, for callers that take it as a string.</summary>
    public class RetornoResposta
    {
        public string Resposta { get; set; }
        public override string ToString() => Resposta;
        public static implicit operator string(RetornoResposta r) => r?.Resposta;
    }

    /// <summary>The answer to a sending, with its first section typed.</summary>
    public class EnvioRetornoResposta : RetornoResposta
    {
        public DFeRespostaBase Envio { get; set; }
    }
}
