/*
 * Child row linked to HistoricoTransferenciaMesa through historico_transferencia_mesa_id, a plain
 * int with no check.
 */
namespace POJOS
{
    public class HistoricoTransferenciaMesaItens
    {
        public int historico_transferencia_mesa_itens_id { get; set; }
        public int historico_transferencia_mesa_id { get; set; }
        public int cardapio_id { get; set; }
        public string nome_caradapio { get; set; }
    }
}
