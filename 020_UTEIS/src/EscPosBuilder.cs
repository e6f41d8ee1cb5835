using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UTEIS
{
    /// <summary>
    /// Builds the bytes of an ESC/POS receipt: lines with alignment, size and style, text columns
    /// laid out on the printer's line width, blank lines and the paper cut. Build returns the whole
    /// document, which RawPrinter.Send passes to the printer as is.
    /// </summary>
    public class EscPosBuilder
    {
        private readonly MemoryStream _buffer = new MemoryStream();
        private static readonly Encoding _encoding = CarregaEncoding();

        public int LineWidth { get; private set; } = 48;

        private static Encoding CarregaEncoding()
        {
            try { return Encoding.GetEncoding(850); }
            catch { return Encoding.ASCII; }
        }

        private void Bytes(params byte[] b) { _buffer.Write(b, 0, b.Length); }

        /// <summary>ESC @: resets the printer to its default settings.</summary>
        public EscPosBuilder Init()
        {
            Bytes(0x1B, 0x40);
            return this;
        }

        public EscPosBuilder SetLineWidth(int largura)
        {
            LineWidth = largura;
            return this;
        }

        public EscPosBuilder AddLine(EscPosLine linha)
        {
            Bytes(0x1B, 0x61, (byte)(linha.Align == EscAlign.Center ? 1 : linha.Align == EscAlign.Right ? 2 : 0));
            byte tamanho = 0;
            if (linha.Size == EscFontSize.DoubleWidth || linha.Size == EscFontSize.DoubleBoth) tamanho |= 0x10;
            if (linha.Size == EscFontSize.DoubleHeight || linha.Size == EscFontSize.DoubleBoth) tamanho |= 0x01;
            Bytes(0x1D, 0x21, tamanho);
            Bytes(0x1B, 0x45, (byte)(linha.Style == EscFontStyle.Bold ? 1 : 0));
            Bytes(0x1B, 0x2D, (byte)(linha.Style == EscFontStyle.Underline ? 1 : 0));
            Bytes(0x1D, 0x42, (byte)(linha.Style == EscFontStyle.Invert ? 1 : 0));
            // A double-width character takes two columns, so the text is cut at half the width.
            int largura = (tamanho & 0x10) != 0 ? LineWidth / 2 : LineWidth;
            string texto = linha.Text.Length > largura ? linha.Text.Substring(0, largura) : linha.Text;
            Bytes(_encoding.GetBytes(texto + "\n"));
            // Back to the defaults, so the next line starts plain and left-aligned.
            Bytes(0x1D, 0x21, 0, 0x1B, 0x45, 0, 0x1B, 0x2D, 0, 0x1D, 0x42, 0, 0x1B, 0x61, 0);
            return this;
        }

        /// <summary>
        /// Prints the texts side by side on one line. The widths are proportions: they are scaled
        /// so that together they fill larguraLinha columns; each text is cut to its column and
        /// aligned inside it.
        /// </summary>
        public EscPosBuilder AddColumnsRelative(List<string> textos, List<EscAlign> alinhamentos, List<int> larguras, int larguraLinha)
        {
            int soma = 0;
            foreach (int l in larguras) soma += l;
            StringBuilder sb = new StringBuilder();
            int usado = 0;
            for (int i = 0; i < textos.Count; i++)
            {
                int largura = i == textos.Count - 1 ? larguraLinha - usado : (soma == 0 ? 0 : larguras[i] * larguraLinha / soma);
                usado += largura;
                string texto = textos[i] ?? "";
                if (texto.Length > largura) texto = texto.Substring(0, largura);
                EscAlign alinhamento = i < alinhamentos.Count ? alinhamentos[i] : EscAlign.Left;
                if (alinhamento == EscAlign.Right) texto = texto.PadLeft(largura);
                else if (alinhamento == EscAlign.Center) texto = texto.PadLeft((largura + texto.Length) / 2).PadRight(largura);
                else texto = texto.PadRight(largura);
                sb.Append(texto);
            }
            return AddLine(new EscPosLine(sb.ToString(), EscAlign.Left));
        }

        public EscPosBuilder AddEmpty(int linhas)
        {
            for (int i = 0; i < linhas; i++) Bytes(0x0A);
            return this;
        }

        /// <summary>GS V: cuts the paper, partly (one point left) when parcial is true.</summary>
        public EscPosBuilder Cut(bool parcial)
        {
            Bytes(0x1D, 0x56, (byte)(parcial ? 1 : 0));
            return this;
        }

        public byte[] Build()
        {
            return _buffer.ToArray();
        }
    }
}
