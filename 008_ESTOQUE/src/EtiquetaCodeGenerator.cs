/*
 * Turns a label layout into printer command text in one of four label languages, with the output
 * depending only on the layout and the chosen language. Gerar picks a per-language builder, and
 * each builder writes a fixed header and then one command line per field in layout.Campos. Every
 * position and size in millimetres or points is converted to printer dots at 203 dpi through Dots
 * and FonteDots, and small mapping helpers translate rotation, barcode type and font size into
 * each language's codes. No state is kept between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace ESTOQUE
{
    public static class EtiquetaCodeGenerator
    {
        // Resolução: 203 dpi (≈ 7,99 pontos/mm)
        private const float DotsPorMM = 7.992126f;

        /// <summary>
        /// Rounds to the nearest dot, so 10 mm gives round(79.92) = 80.
        /// </summary>
        public static int Dots(float mm) => (int)Math.Round(mm * DotsPorMM);
        /// <summary>
        /// Converts typographic points (1/72 inch) to dots, so 10 pt gives round(28.19) = 28.
        /// </summary>
        public static int FonteDots(float pt) => (int)Math.Round(pt * 203f / 72f); // 203 dpi

        /// <summary>
        /// Gera código de impressão na linguagem escolhida para o layout.
        /// </summary>
        public static string Gerar(LayoutEtiqueta layout, LinguagemEtiqueta linguagem)
        {
            // A null layout, like an unrecognised language below, produces an empty string rather
            // than an exception.
            if (layout == null) return "";

            switch (linguagem)
            {
                case LinguagemEtiqueta.PPLB: return GerarPPLB(layout);
                case LinguagemEtiqueta.PPLA: return GerarPPLA(layout);
                case LinguagemEtiqueta.ZPL: return GerarZPL(layout);
                case LinguagemEtiqueta.EZPL: return GerarEZPL(layout);
                default: return "";
            }
        }

        /// <summary>Conteúdo textual do campo (FIXO usa o texto, demais usam o token a ser substituído).</summary>
        private static string Conteudo(CampoEtiqueta c)
        {
            // Both the fixed-text and token cases return the stored content, with null mapped to
            // an empty string.
            return c.Tipo == TipoCampoEtiqueta.Fixo ? (c.Conteudo ?? "") : (c.Conteudo ?? "");
        }

        /// <summary>
        /// PPLB (EPL) - Zebra / Argox / Godex.
        ///   Q{alturaDots},24      -> altura da etiqueta + compensação
        ///   q{larguraDots}        -> largura
        ///   B{x},{y},{rot},{tipo},{larg},{h},{HRI},"cont"
        ///   A{x},{y},{rot},{fonte},{hor},{ver},{reverso},"cont"
        /// </summary>
        private static string GerarPPLB(LayoutEtiqueta layout)
        {
            var sb = new StringBuilder();
            // The header goes out before any field lines; height and width are both in dots.
            sb.Append("N").Append(Environment.NewLine);
            sb.Append("R0,0").Append(Environment.NewLine);
            sb.Append("Q").Append(Dots(layout.AlturaMM)).Append(",24").Append(Environment.NewLine);
            sb.Append("q").Append(Dots(layout.LarguraMM)).Append(Environment.NewLine);
            sb.Append("S2").Append(Environment.NewLine);
            sb.Append("D8").Append(Environment.NewLine);
            sb.Append("JF").Append(Environment.NewLine);

            // Fields are emitted in list order, each as one barcode (B) or text (A) line.
            foreach (var c in layout.Campos)
            {
                int x = Dots(c.XmM);
                int y = Dots(c.YmM);
                int rot = RotEPL(c.Rotacao);

                if (c.Tipo == TipoCampoEtiqueta.CodigoBarras)
                {
                    string tipo = TipoBarrasEPL(c.TipoBarras);
                    int h = Dots(c.AlturaMM);
                    // Selects whether human-readable text is printed with the barcode.
                    string hri = c.TextoBarras ? "B" : "N";
                    sb.Append("B").Append(x).Append(",").Append(y).Append(",").Append(rot).Append(",")
                      .Append(tipo).Append(",2,4,").Append(h).Append(",").Append(hri).Append(",\"")
                      .Append(Conteudo(c)).Append("\"").Append(Environment.NewLine);
                }
                else
                {
                    // Text size is approximated by a bitmap font number plus one multiplier that
                    // is used for both the horizontal and the vertical scale.
                    FonteMultEPL(c.TamanhoFontePt, out int fonte, out int mul);
                    sb.Append("A").Append(x).Append(",").Append(y).Append(",").Append(rot).Append(",")
                      .Append(fonte).Append(",").Append(mul).Append(",").Append(mul).Append(",N,\"")
                      .Append(Conteudo(c)).Append("\"").Append(Environment.NewLine);
                }
            }

            // Collapses any trailing whitespace so the output ends in exactly one newline.
            return sb.ToString().TrimEnd() + Environment.NewLine;
        }

        /// <summary>
        /// Any angle other than 90, 180 or 270 (including negatives or 45) falls back to 0.
        /// </summary>
        private static int RotEPL(int rot) => rot switch { 90 => 1, 180 => 2, 270 => 3, _ => 0 };

        /// <summary>Escolhe fonte bitmap (1..5) e multiplicador (1..6) que mais se aproxime do tamanho em dots.</summary>
        private static void FonteMultEPL(float pt, out int font, out int mul)
        {
            // Searches every font/multiplier pair for the product closest to the target dot
            // height. For 10 pt (28 dots), 12×2 = 24 gives error 4 first; later ties such as 16×2
            // or 24×1 are not taken because the comparison is strict, so the result is font 1, mul
            // 2.
            int dots = FonteDots(pt);
            int[] bases = { 12, 16, 20, 24, 48 }; // bases aproximadas das fontes EPL bitmap
            // These defaults are always overwritten on the first iteration, because melhor starts
            // at int.MaxValue.
            int escolhaFont = 3, escolhaMul = 1;
            int melhor = int.MaxValue;
            for (int i = 0; i < bases.Length; i++)
            {
                for (int m = 1; m <= 6; m++)
                {
                    int erro = Math.Abs(bases[i] * m - dots);
                    if (erro < melhor) { melhor = erro; escolhaFont = i + 1; escolhaMul = m; }
                }
            }
            font = escolhaFont; mul = escolhaMul;
        }

        /// <summary>
        /// Only CODE39 maps to a different code; every other value, including null, maps to "1".
        /// </summary>
        private static string TipoBarrasEPL(string tipo) => (tipo ?? "").ToUpperInvariant() switch
        {
            "EAN13" => "1",
            "EAN8" => "1",
            "CODE39" => "3",
            "AUTO" => "1",
            "CODE128" => "1",
            _ => "1" // Code 128 = padrão EPL
        };

        /// <summary>
        /// ZPL - Zebra.
        ///   ^FO{x},{y}^A0{rot},{altura},{larg}^FD{texto}^FS
        ///   ^BY2^B{tipo}{rot},{h},{HRI},N^FD{codigo}^FS
        /// </summary>
        private static string GerarZPL(LayoutEtiqueta layout)
        {
            var sb = new StringBuilder();
            sb.Append("^XA").Append(Environment.NewLine);
            sb.Append("^PW").Append(Dots(layout.LarguraMM)).Append(Environment.NewLine);
            sb.Append("^LL").Append(Dots(layout.AlturaMM)).Append(Environment.NewLine);
            // ^XA opens the label format, and ^PW and ^LL set the print width and label length in
            // dots.
            sb.Append("^CI28").Append(Environment.NewLine); // UTF-8 para acentos

            foreach (var c in layout.Campos)
            {
                int x = Dots(c.XmM);
                int y = Dots(c.YmM);
                // Rotation becomes a single orientation letter that is appended directly after the
                // barcode or font command.
                char rot = RotZPL(c.Rotacao);

                if (c.Tipo == TipoCampoEtiqueta.CodigoBarras)
                {
                    int h = Dots(c.AlturaMM);
                    string hri = c.TextoBarras ? "Y" : "N";
                    sb.Append("^FO").Append(x).Append(",").Append(y)
                      .Append("^BY2^B").Append(TipoBarrasZPL(c.TipoBarras))
                      .Append(rot).Append(",").Append(h).Append(",").Append(hri).Append(",N")
                      .Append("^FD").Append(Conteudo(c)).Append("^FS").Append(Environment.NewLine);
                }
                else
                {
                    // The same dot value is passed as both character height and width for the
                    // scalable font.
                    int tam = FonteDots(c.TamanhoFontePt);
                    sb.Append("^FO").Append(x).Append(",").Append(y)
                      .Append("^A0").Append(rot).Append(",").Append(tam).Append(",").Append(tam)
                      .Append("^FD").Append(Conteudo(c)).Append("^FS").Append(Environment.NewLine);
                }
            }

            // ^XZ closes the format; no newline follows it.
            sb.Append("^XZ");
            return sb.ToString();
        }

        /// <summary>
        /// Any angle other than 90, 180 or 270 maps to 'N'.
        /// </summary>
        private static char RotZPL(int rot) => rot switch { 90 => 'R', 180 => 'I', 270 => 'B', _ => 'N' };

        /// <summary>
        /// Unrecognised or null types fall through to 'C'.
        /// </summary>
        private static char TipoBarrasZPL(string tipo) => (tipo ?? "").ToUpperInvariant() switch
        {
            "EAN13" => 'E',
            "EAN8" => '8',
            "CODE39" => '3',
            _ => 'C' // Code 128
        };

        /// <summary>
        /// EZPL - Godex.
        /// Cabeçalho ^Q/^W/^H, ^S2, fonte padrão ^AD, encerra em E.
        /// </summary>
        private static string GerarEZPL(LayoutEtiqueta layout)
        {
            var sb = new StringBuilder();
            // Cabeçalho fixo
            sb.Append("^Q").Append((int)Math.Round(layout.AlturaMM)).Append(",3").Append(Environment.NewLine); // altura ^Q mm,folga
            sb.Append("^W").Append((int)Math.Round(layout.LarguraMM)).Append(Environment.NewLine);              // largura mm
            sb.Append("^H10").Append(Environment.NewLine);
            sb.Append("^P1").Append(Environment.NewLine);
            sb.Append("^S2").Append(Environment.NewLine);
            sb.Append("^AD").Append(Environment.NewLine);                                                     // fonte padrão
            sb.Append("^C1").Append(Environment.NewLine);
            sb.Append("^R0").Append(Environment.NewLine);
            sb.Append("~Q+0").Append(Environment.NewLine);
            sb.Append("^O0").Append(Environment.NewLine);
            sb.Append("^D0").Append(Environment.NewLine);
            sb.Append("^E12").Append(Environment.NewLine);
            sb.Append("~R255").Append(Environment.NewLine);
            sb.Append("^XSET,ROTATION,0").Append(Environment.NewLine);
            sb.Append("^L").Append(Environment.NewLine);

            // Rotation is not applied per field here; the header fixes it at 0.
            foreach (var c in layout.Campos)
            {
                int x = Dots(c.XmM);
                int y = Dots(c.YmM);

                if (c.Tipo == TipoCampoEtiqueta.CodigoBarras)
                {
                    int h = Dots(c.AlturaMM);
                    string t = (c.TipoBarras ?? "").ToUpperInvariant();
                    // Only an exact CODE128 (case-insensitive) gets the A3 prefix and 2,6 module
                    // values; any other type, including AUTO or null, gets N4 and 2,4.
                    string prefCode = t == "CODE128" ? "A3" : "N4";     // A3 = Code128 | N4 = demais
                    string mod = t == "CODE128" ? "2,6" : "2,4";        // Code128 usa mod 6; demais usam mod 4
                    sb.Append("B").Append(prefCode).Append(",").Append(x).Append(",").Append(y)
                      .Append(",").Append(mod).Append(",").Append(h)
                      .Append(",0,1,").Append(Conteudo(c)).Append(Environment.NewLine);
                }
                else
                {
                    // Font size is reduced to a letter from FonteGodex. For example, 12 pt falls
                    // in the ≤14 band and gives 'C', and anything above 18 gives 'E'.
                    sb.Append("A").Append(FonteGodex(c.TamanhoFontePt)).Append(",")
                      .Append(x).Append(",").Append(y)
                      .Append(",1,1,0,0E,")
                      .Append(Conteudo(c)).Append(Environment.NewLine);
                }
            }

            // The terminating E is written without a trailing newline.
            sb.Append("E"); // fim da etiqueta
            return sb.ToString();
        }

        // Mapeamento subjetivo pt -> fonte Godex (A ... E).
        private static char FonteGodex(float pt) => pt switch
        {
            <= 8f => 'A',
            <= 11f => 'B',
            <= 14f => 'C',
            <= 18f => 'D',
            _ => 'E'
        };

        /// <summary>
        /// PPLA - Argox. Comandos DPL: {fonte}{hor}{ver}{y}{x}{texto} e {barcode}{y}{x}{texto}.
        /// </summary>
        private static string GerarPPLA(LayoutEtiqueta layout)
        {
            // Label height in dots is needed up front because this language's y coordinate is
            // measured from the opposite edge, so every field's y is derived from it.
            int h = Dots(layout.AlturaMM);
            var sb = new StringBuilder();
            sb.Append("O0220").Append(Environment.NewLine);
            sb.Append("e").Append(Environment.NewLine);
            sb.Append("c0000").Append(Environment.NewLine);
            sb.Append("f").Append(h).Append(Environment.NewLine); // altura da etiqueta
            sb.Append("L").Append(Environment.NewLine);
            sb.Append("H13").Append(Environment.NewLine);
            sb.Append("D11").Append(Environment.NewLine);
            sb.Append("SE").Append(Environment.NewLine);
            sb.Append("PD").Append(Environment.NewLine);
            sb.Append("z").Append(Environment.NewLine);

            foreach (var c in layout.Campos)
            {
                int x = Dots(c.XmM);
                if (c.Tipo == TipoCampoEtiqueta.CodigoBarras)
                {
                    int bh = Dots(c.AlturaMM);
                    // The offset from the opposite edge is the label height minus the field's top
                    // offset minus the bar height, clamped at 0. For a 30 mm label (240 dots), YmM
                    // 5 (40) and height 10 mm (80), by = 240 − 40 − 80 = 120, written as "0120".
                    int by = Math.Max(0, h - Dots(c.YmM) - bh);
                    char tipo = IdBarrasDPL(c.TipoBarras);
                    // 1{tipo}11{altura3}{y4}{x4}{dados}
                    sb.Append("1").Append(tipo).Append("1").Append("1")
                      .Append(P3(bh)).Append(P4(by)).Append(P4(x)).Append(Conteudo(c))
                      .Append(Environment.NewLine);
                }
                else
                {
                    int font = FonteDots(c.TamanhoFontePt);
                    // Text uses the same inversion, with the font height in dots standing in for
                    // the field height; a field that would extend past the edge is clamped to 0.
                    int y = Math.Max(0, h - Dots(c.YmM) - font);
                    string f = FonteDPL(c.TamanhoFontePt);
                    // 1{fonte}{mult}{y4}{x4}{dados}
                    string mult = MultDPL(c.TamanhoFontePt);
                    sb.Append("1").Append(f).Append(mult)
                      .Append(P4(y)).Append(P4(x)).Append(Conteudo(c)).Append(Environment.NewLine);
                }
            }

            // Trailing whitespace, including the last newline, is removed, so the output ends with
            // the last field line (or with "z" when there are no fields).
            return sb.ToString().TrimEnd();
        }

        // Mapeamento subjetivo pt -> fonte DPL.
        private static string FonteDPL(float pt) => pt switch
        {
            <= 8f => "2",
            <= 11f => "4",
            <= 15f => "6",
            _ => "8"
        };

        // Multiplicador de largura/altura para aumentar fontes grandes.
        private static string MultDPL(float pt) => pt switch
        {
            > 22f => "0202",    // fonte grande: 2x
            _ => "0101"         // padrão 1x
        };

        // Tipo de barras para o comando {barcode} do DPL.
        private static char IdBarrasDPL(string tipo) => (tipo ?? "").ToUpperInvariant() switch
        {
            "EAN13" => 'F',
            "EAN8" => 'G',
            "CODE39" => 'a',
            "AUTO" => 'e',
            _ => 'e' // Code 128
        };

        /// <summary>
        /// Zero-pads to at least three digits using invariant culture, so 80 becomes "080"; P4
        /// below does the same to four digits, so 120 becomes "0120".
        /// </summary>
        private static string P3(int v) => v.ToString("000", CultureInfo.InvariantCulture);
        private static string P4(int v) => v.ToString("0000", CultureInfo.InvariantCulture);
    }
}
