using System.Collections.Generic;

namespace UTEIS
{
    /// <summary>
    /// Outcome of a tax-reform validation (ValidacaoReformaService): the errors that block saving,
    /// the warnings that only inform, and the NCM rule that was found for the item.
    /// </summary>
    public class ValidacaoResult
    {
        public List<string> Errors { get; } = new List<string>();
        public List<string> Warnings { get; } = new List<string>();
        public bool Ok { get { return Errors.Count == 0; } }

        public string RegraTratamento { get; set; }
        public decimal? RegraPercReducao { get; set; }
        public bool? RegraAplicaIBS { get; set; }
        public bool? RegraAplicaCBS { get; set; }
        public string RegraBaseLegal { get; set; }
        public string RegraDescricao { get; set; }
    }
}
