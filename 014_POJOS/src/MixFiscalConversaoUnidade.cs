/*
 * Holds one item's record with its inventory unit, a converted unit and a conversion factor, as
 * plain auto-properties with no logic or checks.
 */
namespace POJOS
{
    public class MixFiscalConversaoUnidade
    {
        public string cnpj_empresa { get; set; }
        public string cod_item { get; set; }
        public string descr_item { get; set; }
        public string cod_barra { get; set; }
        public string unid_inv { get; set; }
        public string tipo_item { get; set; }
        public string ncm { get; set; }
        public string ex_ipi { get; set; }
        public string cod_genero { get; set; }
        public string cod_lst { get; set; }
        public decimal aliq_icms { get; set; }
        public string cest { get; set; }
        public string unid_convertida { get; set; }
        /// <summary>
        /// Reads 0 when never assigned, because decimal defaults to zero, and nothing in this class
        /// guards code that divides or multiplies by it.
        /// </summary>
        public decimal fator_conversao { get; set; }
    }
}
