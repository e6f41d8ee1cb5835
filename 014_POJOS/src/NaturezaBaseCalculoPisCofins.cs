/*
 * Holds one lookup entry with a numeric id, a code string and a display name.
 */
namespace POJOS
{
    public class NaturezaBaseCalculoPisCofins
    {        
        public int natureza_base_calculo_pis_cofins_id { get; set; }
        public string natureza_base_calculo_pis_cofins { get; set; }
        public string nome_natureza_base_calculo_pis_cofins { get; set; }
    }
}
