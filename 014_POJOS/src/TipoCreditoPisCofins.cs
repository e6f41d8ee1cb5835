/*
 * A credit type code and description whose start and end dates are held as strings rather than as
 * DateTime.
 */
namespace POJOS
{
    public class TipoCreditoPisCofins
    {
        public int credito_pis_cofins_id { get; set; }
        public string cod_cred { get; set; }
        public string desc_cred { get; set; }
        public string dt_ini { get; set; }
        public string dt_fim { get; set; }
    }
}
