/*
 * Holds one record of plain instance properties with no behaviour. Ints and decimals read zero
 * until set, strings read null and the two dates read as having no value. Text and numeric fields
 * sit side by side without any rule linking them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace POJOS
{
    public class ContaBancaria
    {
        public int conta_bancaria_id { get; set; }
        public int empresa_id { get; set; }
        public string numero_conta { get; set; }
        public string agencia { get; set; }
        public int banco_id { get; set; }
        public int plano_conta_id { get; set; }
        public string listar_fluxocaixa { get; set; }
        public string listar_dre { get; set; }
        public Nullable<DateTime> data_cadastro { get; set; }
        public Nullable<DateTime> data_ultima_alteracao { get; set; }
        public int usuario_cadastro_id { get; set; }
        public int usuario_alteracao_id { get; set; }
        public string caminho_remessa { get; set; }
        public string caminho_retorno { get; set; }
        public string codigo_cedente { get; set; }
        public string digito_cedente { get; set; }
        public string instrucao_1 { get; set; }
        public string instrucao_2 { get; set; }
        /// <summary>
        /// Percentages and amounts are separate decimals; nothing here applies percentual_desconto,
        /// percentual_juros_mora or valor_multa to any value.
        /// </summary>
        public decimal percentual_desconto { get; set; }
        public decimal percentual_juros_mora { get; set; }
        public decimal valor_multa { get; set; }
        public int dias_protestar { get; set; }
        public string codbanco { get; set; }
        public string operacao_conta { get; set; }
        public string digito_conta { get; set; }
        public string digito_agencia { get; set; }
        public string instrucao_3 { get; set; }
        public string instrucao_4 { get; set; }
        public string instrucao_5 { get; set; }
        public string instrucao_6 { get; set; }
        public int quantidade_dias_multa { get; set; }
        public int quantidade_dias_desconto { get; set; }
        public string convenio { get; set; }
        public int CNAB { get; set; }
        public int digito_inicial_nosso_numero { get; set; }
        public int numero_remessa { get; set; }
        public int layout_boleto { get; set; }
        public string carteira { get; set; }
        public string variacao_carteira { get; set; }
        public string codigo_transmissao { get; set; }
        public int baixar_boleto_dias { get; set; }
        /// <summary>
        /// Text rather than bool, so any check of it compares strings, and an unset null matches no
        /// text value.
        /// </summary>
        public string inativo { get; set; }
    }
}
