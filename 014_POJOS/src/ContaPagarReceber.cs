/*
 * Holds one payable or receivable title with its amounts, dates, bank and cheque data, settlement
 * fields and joined names for listings. All are plain settable properties: nothing derives
 * valor_atualizado, valor_pago or atraso_dias from the others, and ids read 0 until set. Flags
 * such as tipo, situacao, conciliado and sincronizado are strings whose values this class does not
 * restrict.
 */
using System;

namespace POJOS
{
    /// <summary>
    /// Payable or receivable title.
    /// </summary>
    public class ContaPagarReceber
    {
        public int conta_pagar_receber_id { get; set; }
        /// <summary>
        /// tipo and receber_pagar are both free strings; the class does not tie them together.
        /// </summary>
        public string tipo { get; set; }
        public int pessoa_id { get; set; }
        public int plano_conta_id { get; set; }
        public int centro_receita_id { get; set; }
        public int departamento_id { get; set; }
        public int tipo_documento_id { get; set; }
        public int nf_entrada_id { get; set; }
        public int nf_saida_id { get; set; }
        public string numero_documento { get; set; }
        public DateTime? data_lancamento { get; set; }
        public DateTime? data_emissao { get; set; }
        public DateTime? data_vencimento { get; set; }
        /// <summary>
        /// Several amounts coexist (nota, documento, valor, atualizado, atual), and each is set
        /// independently.
        /// </summary>
        public decimal valor_nota { get; set; }
        public decimal valor_documento { get; set; }
        public decimal valor { get; set; }
        public decimal valor_atualizado { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_juros { get; set; }
        public decimal valor_pago { get; set; }
        /// <summary>
        /// Nullable, so an open title can carry no payment date.
        /// </summary>
        public DateTime? data_pagamento { get; set; }
        public DateTime? data_devolucao { get; set; }
        public int conta_bancaria_id { get; set; }
        public string agencia { get; set; }
        public int banco_id { get; set; }
        public int emitente_id { get; set; }
        public int local_pagamento_id { get; set; }
        public string observacao { get; set; }
        public string conciliado { get; set; }
        public string cheque_devolvido { get; set; }
        public string alinea { get; set; }
        public string situacao { get; set; }
        public string receber_pagar { get; set; }
        public int pagamento_id { get; set; }
        public int forma_pagamento_id { get; set; }
        public string nome_pessoa { get; set; }
        /// <summary>
        /// Points to another title by id, a self-reference with no object link.
        /// </summary>
        public int conta_pagar_receber_filha_id { get; set; }
        public decimal valor_atual { get; set; }
        public string conta_emitente { get; set; }
        public string codigo_migracao { get; set; }
        public string sincronizado { get; set; }
        public int empresa_id { get; set; }
        public DateTime? data_hora_baixa { get; set; }
        public int usuario_baixa_id { get; set; }
        public string boleto_impresso { get; set; }
        public string boleto_enviado { get; set; }
        public int conhecimento_frete_id { get; set; }
        public int terminal_id { get; set; }
        /// <summary>
        /// NomePessoa repeats nome_pessoa in another casing; they are separate properties and can
        /// differ.
        /// </summary>
        public string NomePessoa { get; set; }
        public string Emitente { get; set; }
        public int Parcelas { get; set; }
        public string nome_tipo_documento { get; set; }
        public string nome_banco { get; set; }
        public string endereco_completo { get; set; }
        public string telefone_cliente { get; set; }
        public string plano_conta_nome { get; set; }
        public int vendedor_id { get; set; }
        public string cpfcnpj { get; set; }
        /// <summary>
        /// Initial due date and value are kept as strings, unlike the typed data_vencimento and
        /// valor.
        /// </summary>
        public string data_vencimento_inicial { get; set; }
        public string valor_inicial { get; set; }
        /// <summary>
        /// Days late stored as an int; it is not computed here from data_vencimento.
        /// </summary>
        public int atraso_dias { get; set; }
    }
}
