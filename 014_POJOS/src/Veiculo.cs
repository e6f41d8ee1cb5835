using System;

namespace POJOS
{
    /// <summary>
    /// Vehicle for transport documents (MDF-e): plate, RENAVAM, tare and body type.
    /// </summary>
    public class Veiculo
    {
        public int veiculo_id { get; set; }
        public string nome_veiculo { get; set; }
        public string placa { get; set; }
        public int tara { get; set; }
        public string tpRod { get; set; }
        public string tpCar { get; set; }
        public string uf { get; set; }
        public int usuario_cadastro_id { get; set; }
        public string renavam { get; set; }
        public DateTime data_ultima_alteracao { get; set; }
        public int usuario_alteracao_id { get; set; }
    }
}
