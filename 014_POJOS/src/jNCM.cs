/*
 * Wrapper pairing a string date with one jNCMDetalhe, not a list.
 */
namespace POJOS
{
    public class jNCM
    {
        public string Data_Ultima_Atualizacao_NCM { get; set; }
        public jNCMDetalhe Nomenclaturas { get; set; }
    }
}
