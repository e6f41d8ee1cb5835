/*
 * Holds one payment entry for an invoice, linked by nf_saida_id. It has no constructor of its own,
 * so valor, Troco and the ids start at 0 and strings start at null. forma_pagamento_id is an int
 * while forma_pagamento_nfe_id is a string.
 */
namespace POJOS
{
    public class NfSaidaPagamento
    { 
        public int saida_pagamentos_id { get; set; }

        public int forma_pagamento_id { get; set; }

        public string FormaPagamento { get; set; }

        public decimal valor { get; set; }

        public int nf_saida_id { get; set; }

        public string Destino { get; set; }

        public string Cartao { get; set; }

        public decimal Troco { get; set; }

        public int caixa_turnos_id { get; set; }

        public string NaturezaOperacao { get; set; }

        public string forma_pagamento_nfe_id { get; set; }

        public string codigo_adm_mfe_sat { get; set; }

        public int bandeira_id { get; set; }
        public string nome_bandeira { get; set; }
        public string nsu { get; set; }
    }
}
