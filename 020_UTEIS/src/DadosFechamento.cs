/*
 * Plain data carrier for the shift-closing report with no logic of its own. Header fields hold
 * ready-made text and totals are decimals. Each report section is a list of one row type declared
 * below, and whoever fills the object sets the header and totals and appends rows to the lists.
 */
using System;
using System.Collections.Generic;

namespace UTEIS
{
    /// <summary>
    /// Everything the shift-closing report prints (FechamentoEscPos), read from the screen grids and
    /// query tables into plain rows; one list per report section.
    /// </summary>
    public class DadosFechamento
    {
        /// <summary>
        /// Header values are plain strings, so dates, times and ids keep whatever format the filler
        /// used. Any value never set stays null.
        /// </summary>
        public string Terminal { get; set; }
        public string DataMovimento { get; set; }
        public string HoraAbertura { get; set; }
        public string HoraFechamento { get; set; }
        public string OperadorId { get; set; }
        public string OperadorNome { get; set; }
        public string TurnoId { get; set; }
        public string TurnoNome { get; set; }
        public string DataEncerramento { get; set; }

        /// <summary>
        /// Totals default to 0, so an unfilled total prints as zero rather than being missing.
        /// </summary>
        public decimal TotalCaixa { get; set; }
        public decimal TotalCaixaForma { get; set; }
        public decimal TotalCancelamento { get; set; }
        public decimal TotalDesconto { get; set; }
        public decimal TotalAcrescimo { get; set; }
        public decimal ValorSangriaFinal { get; set; }

        /// <summary>
        /// Each list is created with the object and has no setter, so it is never null and cannot
        /// be swapped for another list. A section with nothing to show is simply an empty list.
        /// </summary>
        public List<ResumoFormaPagamentoLinha> FormasPagamento { get; } = new List<ResumoFormaPagamentoLinha>();
        public List<ResumoCaixaLinha> MovimentosCaixa { get; } = new List<ResumoCaixaLinha>();
        public List<RecebimentoLinha> Recebimentos { get; } = new List<RecebimentoLinha>();
        public List<SangriaLinha> Sangrias { get; } = new List<SangriaLinha>();
        public List<ConferenciaValorLinha> ConferenciaValores { get; } = new List<ConferenciaValorLinha>();
        public List<ContaMesaLinha> ContasMesa { get; } = new List<ContaMesaLinha>();
        public List<CancelamentoLinha> Cancelamentos { get; } = new List<CancelamentoLinha>();
        public List<GarcomResumoLinha> VendasGarcom { get; } = new List<GarcomResumoLinha>();
        public List<GrupoResumoLinha> VendasGrupo { get; } = new List<GrupoResumoLinha>();
        public List<ProdutoResumoLinha> VendasProduto { get; } = new List<ProdutoResumoLinha>();
    }

    /// <summary>
    /// One payment method's row, with sales, receipts and refunds kept as separate amounts. The row
    /// holds no total, so any sum is left to the reader.
    /// </summary>
    public class ResumoFormaPagamentoLinha
    {
        public string Forma { get; set; }
        public decimal Vendas { get; set; }
        public decimal Recebimentos { get; set; }
        public decimal Devolucoes { get; set; }
    }

    public class ResumoCaixaLinha
    {
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
    }

    public class RecebimentoLinha
    {
        public string Forma { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
    }

    public class SangriaLinha
    {
        public string Forma { get; set; }
        public decimal Valor { get; set; }
        public string Observacao { get; set; }
    }

    public class ConferenciaValorLinha
    {
        public string Forma { get; set; }
        public decimal Valor { get; set; }
    }

    /// <summary>
    /// One table bill. Couvert, service charge and discount sit beside ValorTotal rather than
    /// inside it, and this class does not reconcile them.
    /// </summary>
    public class ContaMesaLinha
    {
        public string Mesa { get; set; }
        /// <summary>
        /// Integer ids default to 0 when the source gave none.
        /// </summary>
        public int ContaId { get; set; }
        public int GarcomId { get; set; }
        public decimal ValorTotal { get; set; }
        public decimal ValorCouvert { get; set; }
        public decimal ValorTaxa { get; set; }
        public decimal ValorDesconto { get; set; }
    }

    public class CancelamentoLinha
    {
        public string Mesa { get; set; }
        public int ProdutoId { get; set; }
        public string NomeProduto { get; set; }
        /// <summary>
        /// The quantity is decimal, so fractional amounts such as weighed items fit.
        /// </summary>
        public decimal Quantidade { get; set; }
        public decimal Valor { get; set; }
        /// <summary>
        /// Unlike the header's text fields this is a real DateTime, which stays DateTime.MinValue
        /// if never set.
        /// </summary>
        public DateTime DataHora { get; set; }
        public string Supervisor { get; set; }
        public string Tipo { get; set; }
    }

    public class GarcomResumoLinha
    {
        public int GarcomId { get; set; }
        public string NomeGarcom { get; set; }
        public decimal ValorTotal { get; set; }
    }

    public class GrupoResumoLinha
    {
        /// <summary>
        /// A group is identified only by its name; no id is kept.
        /// </summary>
        public string NomeGrupo { get; set; }
        public decimal ValorTotal { get; set; }
    }

    public class ProdutoResumoLinha
    {
        /// <summary>
        /// Product rows carry both the id and the name, so lines with equal names stay distinct.
        /// </summary>
        public int ProdutoId { get; set; }
        public string NomeProduto { get; set; }
        public decimal Quantidade { get; set; }
        public decimal ValorTotal { get; set; }
    }
}
