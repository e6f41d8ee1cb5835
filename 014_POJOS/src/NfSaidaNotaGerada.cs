/*
 * Maps an origin invoice and item to a destination invoice and item, and carries the related
 * pre-sale and pre-sale item ids.
 */
namespace POJOS
{
    public class NfSaidaNotaGerada
    {
        public int nf_saida_nota_gerada_id { get; set; }
        public int nf_saida_id_origem { get; set; }
        public int nf_saida_itens_id_origem { get; set; }
        public int nf_saida_id_destino { get; set; }
        public int nf_saida_itens_id_destino { get; set; }
        public int pre_venda_id { get; set; }
        public int pre_venda_itens_id { get; set; }
    }
}
