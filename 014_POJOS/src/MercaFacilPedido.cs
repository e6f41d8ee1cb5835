/*
 * Link record tying pedido_id to nf_saida_id and empresa_id by plain ints.
 */
namespace POJOS
{
    public  class MercaFacilPedido
    {
        public  int merca_facil_pedido_id { get; set; }
        public  int pedido_id { get; set; }
        public  int nf_saida_id { get; set; }
        public  int empresa_id { get; set; }
    }
}
