using System;

namespace POJOS
{
    /// <summary>
    /// Installment of a pre-sale: due date, amount, account plan and cheque/bank data.
    /// </summary>
    public class PreVendaFatura
    {
        public int pre_venda_fatura_id { get; set; }
        public int pre_venda_id { get; set; }
        public string tipo { get; set; }
        public int pessoa_id { get; set; }
        public int plano_conta_id { get; set; }
        public int centro_receita_id { get; set; }
        public int tipo_documento_id { get; set; }
        public DateTime? data_vencimento { get; set; }
        public string numero_documento { get; set; }
        public decimal valor { get; set; }
        public int conta_bancaria_id { get; set; }
        public string agencia { get; set; }
        public int banco_id { get; set; }
        // emitter before its account, as the instalment and cheque grids read them by position (13, 14)
        public int emitente_id { get; set; }
        public string conta_emitente { get; set; }
        public int departamento_id { get; set; }
        public string nome_emitente { get; set; }
    }
}
