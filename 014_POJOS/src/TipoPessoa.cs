/*
 * Per-person row of eight Tipo strings, from TipoCliente to TipoTecnico, plus Nome, CpfCnpj and
 * PessoaId.
 */
namespace POJOS
{
    public class TipoPessoa
    {
        /// <summary>
        /// These eight fields are independent, so several can be set on one person at once; the
        /// class imposes no exclusivity.
        /// </summary>
        public string TipoCliente { get; set; }
        public string TipoFornecedor { get; set; }
        public string TipoFabricante { get; set; }
        public string TipoFuncionario { get; set; }
        public string TipoTransportador { get; set; }
        public string TipoEmitente { get; set; }
        public string TipoVendedor { get; set; }
        public string TipoTecnico { get; set; }
        public string Nome { get; set; }
        public string CpfCnpj { get; set; }
        public int PessoaId { get; set; }
    }
}
