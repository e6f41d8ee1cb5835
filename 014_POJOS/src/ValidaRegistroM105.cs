using System;

namespace POJOS
{
    /// <summary>
    /// Allowed credit type / calculation base pair per CFOP for the SPED M105 record.
    /// </summary>
    public class ValidaRegistroM105
    {
        public int valida_registro_M105_id { get; set; }
        public string tipo_credito_pis_cofins { get; set; }
        public string natureza_base_calculo_pis_cofins { get; set; }
        public string cfop { get; set; }
        public int usuario_cadastro_id { get; set; }
        public DateTime data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
