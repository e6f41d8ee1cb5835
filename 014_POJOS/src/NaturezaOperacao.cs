/*
 * Holds an operation nature's id, name, tipo and substituicao_documento_fiscal flag.
 */
namespace POJOS
{
    public class NaturezaOperacao
    {
        public int natureza_operacao_id { get; set; }
        public string nome_natureza { get; set; }
        public string tipo { get; set; }
        public string substituicao_documento_fiscal { get; set; }
    }
}
