namespace UTEIS
{
    /// <summary>
    /// One column of a grid as the list forms describe it: the field name, the width, and the
    /// "x"-style flags for alignment, format, hidden and read-only that UteisForms.formataGrade*
    /// apply to the DataGridView.
    /// </summary>
    public class FormataColunaDataGrid
    {
        public string NomeColuna { get; set; }
        public string TamanhoColuna { get; set; }
        public string AlinharColuna { get; set; }
        public string FormatoColuna { get; set; }
        public string InvisivelColuna { get; set; }
        public string TravarColuna { get; set; }
    }
}
