/*
 * Holds carrier data for one invoice, linked by nf_saida_id. The weights and qvol are decimals
 * while vol is an int, and the Transportador text is stored apart from transportador_id.
 */
namespace POJOS
{
    public class NfSaidaTransportador
    {
        public NfSaidaTransportador()
        { }
        public int nf_saida_transportador_id { get; set; }
        public int nf_saida_id { get; set; }
        public int transportador_id { get; set; }
        public decimal peso_liquido { get; set; }
        public decimal peso_bruto { get; set; }
        public decimal qvol { get; set; }
        public int vol { get; set; }
        public string placa { get; set; }
        public string uf_placa { get; set; }
        public string esp { get; set; }
        public string marca { get; set; }
        public string Transportador { get; set; }
    }
}
