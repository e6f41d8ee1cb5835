using System;

namespace POJOS
{
    /// <summary>
    /// Sale sent to ScanTech, in the column order of its query. numero is text so a cancellation
    /// can be sent as "-" + numero; detalles and pagos hold the item and payment lists built for
    /// the note by the ScanTech helper.
    /// </summary>
    public class ScanTechEnvioVenda
    {
        public DateTime data_saida { get; set; }
        public string numero { get; set; }
        public decimal valor_desconto { get; set; }
        public decimal valor_despesas { get; set; }
        public decimal cotacao { get; set; }
        public decimal valor_nf { get; set; }
        public bool cancelacion { get; set; }
        public string codigoMoeda { get; set; }
        public string cpfcnpj { get; set; }
        public int nf_saida_id { get; set; }
        public int terminal_id { get; set; }
        private int _status_sefaz;
        /// <summary>A note cancelled at SEFAZ (3 or 101) is read as a cancellation: the queries' cancelamento column is always 0,
        /// and this column comes after it, so the sales send turns it off again and the cancellations send keeps it.</summary>
        public int status_sefaz { get { return _status_sefaz; } set { _status_sefaz = value; if (value == 3 || value == 101) cancelacion = true; } }
        public DateTime data_cadastro { get; set; }
        public object detalles { get; set; }
        public object pagos { get; set; }
    }
}
