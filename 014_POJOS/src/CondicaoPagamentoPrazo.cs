/*
 * Holds one integer prazo for a condicao_pagamento_id. Each row has its own
 * condicao_pagamento_prazo_id, so several rows may share one condicao_pagamento_id.
 */
namespace POJOS
{
    public class CondicaoPagamentoPrazo
    {
        public int condicao_pagamento_prazo_id { get; set; }
        public int condicao_pagamento_id { get; set; }
        public int prazo { get; set; }
        public int usuario_alteracao_id { get; set; }

        public CondicaoPagamentoPrazo() { }
    }
}
