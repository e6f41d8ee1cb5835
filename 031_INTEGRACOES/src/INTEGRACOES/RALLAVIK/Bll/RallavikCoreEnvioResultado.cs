using System.Collections.Generic;

namespace INTEGRACOES.RALLAVIK.Bll
{
    /// <summary>Totals of one send of groups and products to RALLAVIK Core, with the items that failed.</summary>
    public class RallavikCoreEnvioResultado
    {
        public int GruposCriados { get; set; }
        public int GruposAtualizados { get; set; }
        public int GruposSemAlteracao { get; set; }
        public int GruposErro { get; set; }
        public int ProdutosCriados { get; set; }
        public int ProdutosAtualizados { get; set; }
        public int ProdutosSemAlteracao { get; set; }
        public int ProdutosErro { get; set; }
        public List<RallavikCoreErroItem> Erros { get; set; } = new List<RallavikCoreErroItem>();
    }

    /// <summary>One item refused in a send (shown in the error grid).</summary>
    public class RallavikCoreErroItem
    {
        public string Tipo { get; set; }
        public string CodigoErp { get; set; }
        public string Motivo { get; set; }
    }

    /// <summary>Progress of a send, reported before and after each batch.</summary>
    public class RallavikCoreProgresso
    {
        public string Contexto { get; set; }
        public int LoteAtual { get; set; }
        public int TotalLotes { get; set; }
        public int ItensProcessados { get; set; }
        public int ItensTotal { get; set; }
        public long ElapsedMs { get; set; }
    }
}
