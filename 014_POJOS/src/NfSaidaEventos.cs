/*
 * Holds one event row tied to an invoice through nf_saida_id. data_hora and fuso_horario are plain
 * strings, so the time and offset are stored unparsed and unchecked.
 */
namespace POJOS
{
    public class NfSaidaEventos
    {
        public NfSaidaEventos()
        { }
        public int nf_saida_eventos_id { get; set; }
        public int nf_saida_id { get; set; }
        public string observacao { get; set; }
        public string fuso_horario { get; set; }
        public string data_hora { get; set; }
        public string uf { get; set; }
        public string tipo_evento { get; set; }
        public int usuario_cadastro_id { get; set; }
    }
}
