/*
 * Holds one label element as plain public fields with preset defaults. Tipo picks one of the four
 * TipoElemento kinds, and no shown code checks or limits the values that are set.
 */
namespace ESTOQUE
{
    using Newtonsoft.Json;

    public class ElementoEtiqueta
    {
        public TipoElemento Tipo;
        public int X;
        public int Y;
        public int Rotacao;
        public bool Reverso;
        public int Largura;
        public int Altura;
        public string Dados = "";
        public float AlturaFonte = 20f;
        public bool Negrito = true;
        public string TipoBarras = "AUTO";
        public int AlturaBarras = 60;
        public int LarguraModulo = 2;
        public bool ImprimirTextoBarras = true;
        public int Espessura = 1;

        /// <summary>
        /// Texto is the first member, so an element whose Tipo is never set counts as Texto.
        /// </summary>
        public enum TipoElemento
        {
            Texto,
            CodigoBarras,
            Caixa,
            Linha
        }
    }
}
