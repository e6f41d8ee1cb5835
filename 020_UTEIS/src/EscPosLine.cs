namespace UTEIS
{
    /// <summary>
    /// One line of an ESC/POS receipt: its text with the alignment, size and style it is printed in.
    /// </summary>
    public class EscPosLine
    {
        public string Text { get; set; }
        public EscAlign Align { get; set; }
        public EscFontSize Size { get; set; }
        public EscFontStyle Style { get; set; }

        public EscPosLine(string text, EscAlign align) : this(text, align, EscFontSize.Normal, EscFontStyle.Normal) { }

        public EscPosLine(string text, EscAlign align, EscFontSize size, EscFontStyle style)
        {
            Text = text ?? "";
            Align = align;
            Size = size;
            Style = style;
        }
    }
}
