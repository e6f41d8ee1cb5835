/*
 * One saved grid-column layout for a named form, holding width, format, visibility, lock and
 * alignment as text, plus the bound field, an order and a count.
 */
namespace POJOS
{
    public class FormataGrade
    {
        public int IdFormataColunaDataGrid { get; set; }
        public string NomeFormulario { get; set; }
        public string NomeColuna { get; set; }
        /// <summary>
        /// Width and the yes/no settings are strings, so callers must parse or compare them as
        /// text.
        /// </summary>
        public string TamanhoColuna { get; set; }
        public string FormatoColuna { get; set; }
        public string InvisivelColuna { get; set; }
        public string TravarColuna { get; set; }
        public string AlinharColuna { get; set; }
        public string NomeCampo { get; set; }
        public int Ordem { get; set; }
        public int Quantidade { get; set; }
    }
}
