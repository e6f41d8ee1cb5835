/*
 * Describes a label layout in millimetres as a list of fields, lists the product tokens that text
 * or barcode fields can carry with sample values for previewing, and reads printer command text
 * back into positioned elements. EtiquetaRenderer.Interpretar clears the detected label size, then
 * hands the command to one reader per language: ZPL is matched as a whole string by regular
 * expressions, while PPLA, PPLB and EZPL are read line by line. The readers add to a shared list
 * and set the detected width or height in dots when the command carries them, and PPLA y values
 * are then flipped to count from the top.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ESTOQUE
{
    /// <summary>Linguagens de impressora de etiquetas que o designer gera e lê de volta.</summary>
    public enum LinguagemEtiqueta { PPLA, PPLB, EZPL, ZPL }

    /// <summary>Tipo de um campo do layout (Fixo é o mesmo texto fixo, como o gerador o chama).</summary>
    public enum TipoCampoEtiqueta { TextoFixo, Campo, CodigoBarras, Fixo = TextoFixo }

    /// <summary>Um campo do layout da etiqueta, em mm.</summary>
    public class CampoEtiqueta
    {
        public TipoCampoEtiqueta Tipo;
        public string Conteudo = "";
        public string Rotulo = "";
        public float XmM, YmM, LarguraMM, AlturaMM;
        public float TamanhoFontePt = 10f;
        public string Fonte = "Arial";
        public bool Negrito;
        public int Rotacao;
        public string TipoBarras = "CODE128";
        public bool TextoBarras = true;
    }

    /// <summary>Layout de uma etiqueta de bobina montado no designer.</summary>
    public class LayoutEtiqueta
    {
        public string Nome = "";
        public float LarguraMM = 50f;
        public float AlturaMM = 30f;
        public int Colunas = 1;
        public int TamanhoDescricao;
        public bool QuebraLinha;
        public List<CampoEtiqueta> Campos = new List<CampoEtiqueta>();
    }

    /// <summary>Token de campo de produto (@EAN, @PRECO ...) com o rótulo que a tela mostra.</summary>
    public class TokenCampo
    {
        public string Token;
        public string Rotulo;
        public string ExemploValor;
        public TokenCampo(string token, string rotulo, string exemplo) { Token = token; Rotulo = rotulo; ExemploValor = exemplo; }
        /// <summary>
        /// Returning Rotulo makes a list or combo box holding tokens show the label text rather
        /// than the token.
        /// </summary>
        public override string ToString() { return Rotulo; }
    }

    /// <summary>Tokens que a impressão de etiquetas (FrmEtiqueta/FrmEtiquetaVisualizacao) substitui pelos dados do produto.</summary>
    public static class TokensEtiqueta
    {
        // Os tokens mais longos vêm antes dos que são prefixo deles (@PRECO2 antes de @PRECO).
        public static readonly TokenCampo[] CamposTexto =
        {
            new TokenCampo("@DESCRICAO", "Descrição", "TESTE TESTE TESTE"),
            new TokenCampo("@DESC1", "Descrição 1", "TESTE TESTE"),
            new TokenCampo("@DESC2", "Descrição 2", "TESTE DESC2"),
            new TokenCampo("@DESCEMB", "Desconto embalagem", "0,40"),
            new TokenCampo("@PRECO_ATACADO", "Preço atacado", "8,00"),
            new TokenCampo("@PRECO_100GRAMAS", "Preço 100 gramas", "1,20"),
            new TokenCampo("@PRECO_EMB", "Preço embalagem", "11,00"),
            new TokenCampo("@PRECONORMAL", "Preço normal", "9,50"),
            new TokenCampo("@PRECO2", "Preço 2", "13,00"),
            new TokenCampo("@PRECO", "Preço", "12,00"),
            new TokenCampo("@QTE_EMB", "Quantidade embalagem", "6"),
            new TokenCampo("@REF", "Referência", "232323"),
            new TokenCampo("@EAN", "EAN", "78901211211"),
            new TokenCampo("@DATA_IMPRESSAO", "Data de impressão", "Data:01/01/2026"),
        };

        public static readonly TokenCampo[] CamposBarras =
        {
            new TokenCampo("@EAN", "EAN", "7891234567895"),
            new TokenCampo("@REF", "Referência", "232323"),
        };

        public static readonly string[] TiposBarras = { "EAN13", "EAN8", "CODE128", "CODE39", "AUTO" };

        /// <summary>Troca os tokens do texto pelos valores de exemplo, para a pré-visualização.</summary>
        public static string Exemplo(string conteudo)
        {
            // Null or empty content previews as an empty string.
            if (string.IsNullOrEmpty(conteudo)) return "";
            string s = conteudo;
            foreach (var t in CamposBarras)
                if (s.Trim() == t.Token) return t.ExemploValor;
            // Replacement follows array order, e.g. "Preço: @PRECO2" becomes "Preço: 13,00"; were
            // @PRECO tried first, the same text would become "Preço: 12,002".
            foreach (var t in CamposTexto)
                s = s.Replace(t.Token, t.ExemploValor);
            return s;
        }
    }

    /// <summary>
    /// Lê de volta um comando de etiqueta (PPLA, PPLB, EZPL ou ZPL, como EtiquetaCodeGenerator os escreve)
    /// em elementos com posições e alturas em dots, e o tamanho da etiqueta quando o comando o traz.
    /// </summary>
    public class EtiquetaRenderer
    {
        /// <summary>
        /// Set by the readers and reset to 0 at the start of each Interpretar; 0 means the command
        /// did not give that size.
        /// </summary>
        public float LarguraDotsDetectada { get; private set; }
        public float AlturaDotsDetectada { get; private set; }

        /// <summary>
        /// Used only by the EZPL reader to turn millimetres into dots, e.g. ^W50 gives 50 ×
        /// 7.992126 ≈ 399.6 dots.
        /// </summary>
        private const float DotsPorMM = 7.992126f;

        public List<ElementoEtiqueta> Interpretar(string comando, LinguagemEtiqueta linguagem)
        {
            LarguraDotsDetectada = 0;
            AlturaDotsDetectada = 0;
            var lista = new List<ElementoEtiqueta>();
            if (string.IsNullOrEmpty(comando)) return lista;
            // Dropping carriage returns lets CRLF and LF text split into the same lines.
            string[] linhas = comando.Replace("\r", "").Split('\n');
            switch (linguagem)
            {
                // ZPL gets the whole command because one field can run across line breaks.
                case LinguagemEtiqueta.ZPL: LerZPL(comando, lista); break;
                case LinguagemEtiqueta.EZPL: foreach (var l in linhas) LerEZPL(l.Trim(), lista); break;
                case LinguagemEtiqueta.PPLA: foreach (var l in linhas) LerPPLA(l.Trim(), lista); break;
                default: foreach (var l in linhas) LerPPLB(l.Trim(), lista); break;
            }
            // E.g. with height 240, a text at y 40 with font height 14 moves to 240 − 40 − 14 =
            // 186, and a barcode at y 20 with bar height 100 moves to 120; results below zero are
            // clamped to 0, and without an f line y stays as read.
            if (linguagem == LinguagemEtiqueta.PPLA && AlturaDotsDetectada > 0)
            {
                // DPL conta o y a partir da borda de baixo: volta para o topo do elemento.
                foreach (var el in lista)
                    el.Y = Math.Max(0, (int)AlturaDotsDetectada - el.Y - (el.Tipo == ElementoEtiqueta.TipoElemento.CodigoBarras ? el.AlturaBarras : (int)el.AlturaFonte));
            }
            return lista;
        }

        /// <summary>
        /// Any text TryParse rejects, such as "12,5" or letters, gives 0.
        /// </summary>
        private static int Int(string s) { int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v); return v; }

        /// <summary>
        /// Codes 1, 2 and 3 give 90, 180 and 270 degrees; every other code gives 0.
        /// </summary>
        private static int Rot(int codigo) { return codigo == 1 ? 90 : codigo == 2 ? 180 : codigo == 3 ? 270 : 0; }

        /// <summary>
        /// Takes the text between the first and the last quote, so inner quotes stay in; fewer than
        /// two quotes gives "".
        /// </summary>
        private static string TextoEntreAspas(string s)
        {
            int i = s.IndexOf('"'), f = s.LastIndexOf('"');
            return i >= 0 && f > i ? s.Substring(i + 1, f - i - 1) : "";
        }

        // A{x},{y},{rot},{fonte},{hor},{ver},{N|R},"texto"  /  B{x},{y},{rot},{tipo},{n},{w},{h},{B|N},"dados"
        private void LerPPLB(string l, List<ElementoEtiqueta> lista)
        {
            // Lines shorter than two characters are skipped, as are commands other than q, Q, A
            // and B.
            if (l.Length < 2) return;
            // p holds the fields after the command letter: x, y and rotation code first. For B
            // lines, type "3" gives CODE39, a type starting with E gives EAN13 and any other
            // CODE128, p[6] is the bar height and p[7] "B" turns the text on. Data comes from the
            // quoted part, so commas inside it do not shift fields.
            string[] p = l.Substring(1).Split(',');
            // The text after q must be digits only, else Int yields 0; for Q only the first field
            // counts, e.g. "Q240,24" gives 240.
            if (l[0] == 'q' && char.IsDigit(l[1])) LarguraDotsDetectada = Int(l.Substring(1));
            else if (l[0] == 'Q' && char.IsDigit(l[1])) AlturaDotsDetectada = Int(p[0]);
            else if (l[0] == 'A' && p.Length >= 8)
            {
                // E.g. A10,20,0,3,1,2,N,"PRECO" uses font 3, so 20 × vertical multiplier 2 = 40
                // dots high; fonts outside 1–5 are clamped, so 9 reads as 48.
                int[] bases = { 12, 16, 20, 24, 48 };
                int fonte = Math.Min(Math.Max(Int(p[3]), 1), 5);
                lista.Add(new ElementoEtiqueta { Tipo = ElementoEtiqueta.TipoElemento.Texto, X = Int(p[0]), Y = Int(p[1]), Rotacao = Rot(Int(p[2])), Reverso = p[6].Trim() == "R", AlturaFonte = bases[fonte - 1] * Math.Max(1, Int(p[5])), Dados = TextoEntreAspas(l) });
            }
            else if (l[0] == 'B' && p.Length >= 9)
                lista.Add(new ElementoEtiqueta { Tipo = ElementoEtiqueta.TipoElemento.CodigoBarras, X = Int(p[0]), Y = Int(p[1]), Rotacao = Rot(Int(p[2])), TipoBarras = p[3].Trim() == "3" ? "CODE39" : p[3].Trim().StartsWith("E") ? "EAN13" : "CODE128", AlturaBarras = Int(p[6]), ImprimirTextoBarras = p[7].Trim() == "B", Dados = TextoEntreAspas(l) });
        }

        // ^PW / ^LL tamanho; ^FOx,y seguido de ^A0{r},{h},{w} ou ^B{tipo}{r},{h},{Y|N} e ^FD...^FS
        private void LerZPL(string comando, List<ElementoEtiqueta> lista)
        {
            // Only the first ^PW and ^LL in the command are read.
            var mw = Regex.Match(comando, @"\^PW(\d+)"); if (mw.Success) LarguraDotsDetectada = Int(mw.Groups[1].Value);
            var mh = Regex.Match(comando, @"\^LL(\d+)"); if (mh.Success) AlturaDotsDetectada = Int(mh.Groups[1].Value);
            // The lazy groups stop at the first ^FD and ^FS after each ^FO, and Singleline lets a
            // field span line breaks; fields without ^FO and ^FD are not read.
            foreach (Match m in Regex.Matches(comando, @"\^FO(\d+),(\d+)(.*?)\^FD(.*?)\^FS", RegexOptions.Singleline))
            {
                string meio = m.Groups[3].Value;
                var el = new ElementoEtiqueta { X = Int(m.Groups[1].Value), Y = Int(m.Groups[2].Value), Dados = m.Groups[4].Value };
                // The class skips only Y, so "^A0N,30" matches this pattern as well.
                var b = Regex.Match(meio, @"\^B([A-XZ0-9])([NRIB])?,?(\d+)?,?([YN])?");
                // The dot takes the font name; orientation and height are both optional, e.g.
                // "^A0N,30,30" gives orientation N and height 30.
                var a = Regex.Match(meio, @"\^A.([NRIB])?,?(\d+)?");
                char r;
                // The ^A check is what separates text from barcodes, since the barcode pattern
                // also matches ^A. E.g. ^FO40,100^BEN,80,Y^FD7891234567895^FS becomes an EAN13 at
                // 40,100, 80 dots high, with its text shown; any other field is read as text.
                if (b.Success && !meio.Contains("^A"))
                {
                    el.Tipo = ElementoEtiqueta.TipoElemento.CodigoBarras;
                    char t = b.Groups[1].Value[0];
                    el.TipoBarras = t == 'E' ? "EAN13" : t == '8' ? "EAN8" : t == '3' ? "CODE39" : "CODE128";
                    // Without a height parameter the bars are taken as 60 dots.
                    el.AlturaBarras = b.Groups[3].Success ? Int(b.Groups[3].Value) : 60;
                    // Text under the bars is on unless the command says N.
                    el.ImprimirTextoBarras = b.Groups[4].Value != "N";
                    r = b.Groups[2].Success ? b.Groups[2].Value[0] : 'N';
                }
                else
                {
                    el.Tipo = ElementoEtiqueta.TipoElemento.Texto;
                    if (a.Success && a.Groups[2].Success) el.AlturaFonte = Int(a.Groups[2].Value);
                    r = a.Success && a.Groups[1].Success ? a.Groups[1].Value[0] : 'N';
                }
                // Orientation letters map to angles: R 90, I 180, B 270, and N or none 0.
                el.Rotacao = r == 'R' ? 90 : r == 'I' ? 180 : r == 'B' ? 270 : 0;
                lista.Add(el);
            }
        }

        // ^W{mm} / ^Q{mm},{folga}; A{fonte},{x},{y},{h},{v},{gap},{rot}E,{texto}; B{tipo},{x},{y},{n},{w},{h},{rot},{hri},{dados}
        private void LerEZPL(string l, List<ElementoEtiqueta> lista)
        {
            if (l.Length < 2) return;
            // ^W and ^Q carry millimetres, converted to dots here; for ^Q only the value before
            // the comma counts.
            if (l.StartsWith("^W")) { LarguraDotsDetectada = Int(l.Substring(2)) * DotsPorMM; return; }
            if (l.StartsWith("^Q")) { AlturaDotsDetectada = Int(l.Substring(2).Split(',')[0]) * DotsPorMM; return; }
            // p[0] is the command with its font or bar code, p[1] x and p[2] y. For B lines, "BA3"
            // gives CODE128 and any other code EAN13, p[5] is the bar height, p[7] "1" turns the
            // text on, and the data is fields 8 onward rejoined with commas. EZPL rotation is not
            // read here.
            string[] p = l.Split(',');
            if (l[0] == 'A' && p.Length >= 8 && l.Length > 1 && char.IsLetter(l[1]))
            {
                int[] alturas = { 16, 24, 32, 48, 64 };
                // The font letter picks the height, case-insensitively: A gives 16 and C gives 32,
                // and letters past E are clamped to 64; the text is fields 7 onward rejoined with
                // commas, so commas in it survive.
                int idx = Math.Min(Math.Max(char.ToUpperInvariant(l[1]) - 'A', 0), 4);
                lista.Add(new ElementoEtiqueta { Tipo = ElementoEtiqueta.TipoElemento.Texto, X = Int(p[1]), Y = Int(p[2]), AlturaFonte = alturas[idx], Dados = string.Join(",", p, 7, p.Length - 7) });
            }
            else if (l[0] == 'B' && p.Length >= 9 && l.Length > 1 && char.IsLetter(l[1]))
                lista.Add(new ElementoEtiqueta { Tipo = ElementoEtiqueta.TipoElemento.CodigoBarras, X = Int(p[1]), Y = Int(p[2]), TipoBarras = p[0] == "BA3" ? "CODE128" : "EAN13", AlturaBarras = Int(p[5]), ImprimirTextoBarras = p[7].Trim() == "1", Dados = string.Join(",", p, 8, p.Length - 8) });
        }

        // f{altura}; texto 1{fonte}{mult4}{y4}{x4}{dados}; barras 1{tipo}11{h3}{y4}{x4}{dados}
        private void LerPPLA(string l, List<ElementoEtiqueta> lista)
        {
            // An f followed by digits sets the label height that Interpretar later uses to flip y.
            if (l.Length > 1 && l[0] == 'f' && char.IsDigit(l[1])) { AlturaDotsDetectada = Int(l.Substring(1)); return; }
            // Only records starting with '1' and at least 15 characters long are elements; the
            // second character is a font digit for text or a barcode letter.
            if (l.Length < 15 || l[0] != '1') return;
            char t = l[1];
            if (char.IsDigit(t))
            {
                // Fixed columns: multiplier at characters 4–5, y at 6–9, x at 10–13 and text from
                // 14. E.g. font 2 with multiplier 01 gives 14 × 1 = 14 dots; a multiplier of 0
                // counts as 1, and font 0 gives 0.
                int[] alturas = { 0, 10, 14, 18, 22, 28, 34, 40, 48, 56 };
                int mult = Int(l.Substring(4, 2));
                lista.Add(new ElementoEtiqueta { Tipo = ElementoEtiqueta.TipoElemento.Texto, Y = Int(l.Substring(6, 4)), X = Int(l.Substring(10, 4)), AlturaFonte = alturas[t - '0'] * Math.Max(1, mult), Dados = l.Substring(14) });
            }
            else if (l.Length >= 14)
            {
                // Bar height comes from characters 4–6, y from 7–10 and x from 11–14, with data
                // from 15; F gives EAN13, G EAN8, a CODE39 and anything else CODE128, and rotation
                // is not read.
                lista.Add(new ElementoEtiqueta { Tipo = ElementoEtiqueta.TipoElemento.CodigoBarras, AlturaBarras = Int(l.Substring(4, 3)), Y = Int(l.Substring(7, 4)), X = Int(l.Substring(11, 4)), TipoBarras = t == 'F' ? "EAN13" : t == 'G' ? "EAN8" : t == 'a' ? "CODE39" : "CODE128", Dados = l.Length > 15 ? l.Substring(15) : "" });
            }
        }
    }
}
