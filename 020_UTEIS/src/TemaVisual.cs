/*
 * Keeps the colour set in force as static properties that the screens read directly or apply
 * through AplicarTemaCores and AplicarTemaCompleto, which walk a form's control tree. Only
 * AplicarTemaPredefinido changes these properties: the static constructor calls it with the first
 * preset, and CarregarTemaSalvo calls it with a theme rebuilt from TemaVisual.cfg.
 * SalvarTemaConfig writes that file as key=value lines, so it and CarregarTemaSalvo must agree on
 * the key names and on the colour text that Cor produces. Painting a form copies the colours at
 * that moment, so a saved theme has to be loaded before the first form is painted.
 * DesenharLogoDiamante uses only its own arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Colour theme of the till screens (FORMSNFCE and FORMSSELFCHECKOUT): the theme in force, the
/// themes to choose from, applying it to a form, and keeping the choice in a file next to the
/// program. Declared outside any namespace because the screens of both parts name it bare, some
/// without importing UTEIS. Header, footer and receipt colours follow from the main background
/// unless the theme sets its own (the same derivation FrmSelecionarTema previews).
/// </summary>
public static class TemaVisual
{
    /// <summary>
    /// One theme as data. The presets leave the custom colours as Color.Empty and the font fields
    /// unset (null, 0, Regular), and AplicarTemaPredefinido replaces those with derived colours or
    /// defaults.
    /// </summary>
    public class TemaPredefinido
    {
        public string Nome { get; set; }
        public Color FundoPrincipal { get; set; }
        public Color FundoCard { get; set; }
        public Color FundoInput { get; set; }
        public Color BordaSutil { get; set; }
        public Color AcentoPrimario { get; set; }
        public Color AcentoValor { get; set; }
        /// <summary>True for a light theme (dark text on light backgrounds).</summary>
        public bool TextoClaro { get; set; }
        // Colours the user chose for an area; Color.Empty keeps the derived colour.
        public Color FundoBobinaCustom { get; set; }
        public Color FundoDescricaoCustom { get; set; }
        public Color FundoSubTotalCustom { get; set; }
        public Color FundoHeaderCustom { get; set; }
        public Color FundoFooterCustom { get; set; }
        // Font of the receipt (bobina) lines.
        public string FonteBobinaNome { get; set; }
        public int FonteBobinaTamanho { get; set; }
        public FontStyle EstiloBobinaLinha1 { get; set; }
        public FontStyle EstiloBobinaLinha2 { get; set; }
    }

    /// <summary>
    /// Order matters: index 0 is the fallback, used by the static constructor and after a failed
    /// load. Only "Claro" sets TextoClaro.
    /// </summary>
    public static readonly List<TemaPredefinido> TemasDisponiveis = new List<TemaPredefinido>
    {
        new TemaPredefinido { Nome = "Escuro", FundoPrincipal = Color.FromArgb(30, 30, 40), FundoCard = Color.FromArgb(42, 42, 56), FundoInput = Color.FromArgb(52, 52, 68), BordaSutil = Color.FromArgb(70, 70, 90), AcentoPrimario = Color.FromArgb(0, 150, 220), AcentoValor = Color.FromArgb(255, 200, 50) },
        new TemaPredefinido { Nome = "Claro", TextoClaro = true, FundoPrincipal = Color.FromArgb(240, 242, 245), FundoCard = Color.White, FundoInput = Color.FromArgb(250, 250, 252), BordaSutil = Color.FromArgb(200, 205, 212), AcentoPrimario = Color.FromArgb(0, 110, 200), AcentoValor = Color.FromArgb(0, 140, 70) },
        new TemaPredefinido { Nome = "Azul Noturno", FundoPrincipal = Color.FromArgb(20, 30, 50), FundoCard = Color.FromArgb(30, 44, 70), FundoInput = Color.FromArgb(38, 54, 84), BordaSutil = Color.FromArgb(60, 80, 115), AcentoPrimario = Color.FromArgb(60, 140, 255), AcentoValor = Color.FromArgb(120, 220, 255) },
        new TemaPredefinido { Nome = "Verde", FundoPrincipal = Color.FromArgb(24, 36, 30), FundoCard = Color.FromArgb(34, 50, 42), FundoInput = Color.FromArgb(42, 60, 50), BordaSutil = Color.FromArgb(64, 88, 74), AcentoPrimario = Color.FromArgb(40, 170, 100), AcentoValor = Color.FromArgb(230, 210, 90) },
    };

    public static string TemaAtual { get; private set; }
    public static bool EhTemaClaro { get; private set; }
    public static Color FundoPrincipal { get; private set; }
    public static Color FundoCard { get; private set; }
    public static Color FundoInput { get; private set; }
    public static Color BordaSutil { get; private set; }
    public static Color AcentoPrimario { get; private set; }
    public static Color AcentoValor { get; private set; }
    public static Color FundoHeader { get; private set; }
    public static Color FundoFooter { get; private set; }
    public static Color FundoBobina { get; private set; }
    public static Color FundoDescricao { get; private set; }
    public static Color FundoSubTotal { get; private set; }
    public static Color TextoSobreHeader { get; private set; }
    public static Color TextoPrimario { get; private set; }
    public static Color TextoSecundario { get; private set; }
    /// <summary>
    /// Worked out on each read from EhTemaClaro, so it follows the theme without being stored. The
    /// three colours below it are the same in every theme.
    /// </summary>
    public static Color TextoPlaceholder { get { return EhTemaClaro ? Color.FromArgb(140, 145, 155) : Color.FromArgb(110, 110, 125); } }
    public static Color AcentoSucesso { get { return Color.FromArgb(40, 167, 69); } }
    public static Color AcentoErro { get { return Color.FromArgb(220, 53, 69); } }
    public static Color BotaoPerigo { get { return Color.FromArgb(200, 45, 60); } }
    public static string FonteBobinaNome { get; private set; }
    public static int FonteBobinaTamanho { get; private set; }
    public static FontStyle EstiloBobinaLinha1 { get; private set; }
    public static FontStyle EstiloBobinaLinha2 { get; private set; }

    /// <summary>
    /// Worked out again on each access, so the file always sits beside the running executable.
    /// </summary>
    private static string ArquivoTema { get { return Path.Combine(Application.StartupPath, "TemaVisual.cfg"); } }

    static TemaVisual()
    {
        // Gives every property a value before any screen reads one, even if CarregarTemaSalvo is
        // never called.
        AplicarTemaPredefinido(TemasDisponiveis[0]);
    }

    /// <summary>Makes the theme the one in force; forms opened afterwards take its colours.</summary>
    public static void AplicarTemaPredefinido(TemaPredefinido t)
    {
        TemaAtual = t.Nome;
        EhTemaClaro = t.TextoClaro;
        FundoPrincipal = t.FundoPrincipal;
        FundoCard = t.FundoCard;
        FundoInput = t.FundoInput;
        BordaSutil = t.BordaSutil;
        AcentoPrimario = t.AcentoPrimario;
        AcentoValor = t.AcentoValor;
        Color p = t.FundoPrincipal;
        // Light themes do not derive their colours: header and footer are fixed dark greys, and
        // the receipt is a light grey.
        if (t.TextoClaro)
        {
            FundoHeader = Color.FromArgb(45, 50, 60);
            FundoFooter = Color.FromArgb(38, 42, 52);
            FundoBobina = Color.FromArgb(220, 225, 232);
            TextoPrimario = Color.FromArgb(20, 22, 30);
            TextoSecundario = Color.FromArgb(75, 80, 90);
        }
        else
        {
            // Dark themes shade from the main background: the header and footer are a little
            // darker and the receipt a little lighter, with each channel clamped to 0..255. For
            // "Escuro" (30,30,40) the header is (22,24,32), the footer (20,20,28) and the receipt
            // (37,37,50).
            FundoHeader = Color.FromArgb(Math.Max(0, p.R - 8), Math.Max(0, p.G - 6), Math.Max(0, p.B - 8));
            FundoFooter = Color.FromArgb(Math.Max(0, p.R - 10), Math.Max(0, p.G - 10), Math.Max(0, p.B - 12));
            FundoBobina = Color.FromArgb(Math.Min(255, p.R + 7), Math.Min(255, p.G + 7), Math.Min(255, p.B + 10));
            TextoPrimario = Color.FromArgb(240, 240, 245);
            TextoSecundario = Color.FromArgb(160, 160, 176);
        }
        // Both branches give the header a dark background, so the text on the header is light in
        // every theme.
        TextoSobreHeader = Color.FromArgb(240, 240, 245);
        // Custom colours are applied after the derivation, so a colour the user chose wins over
        // the derived one.
        if (t.FundoHeaderCustom != Color.Empty) FundoHeader = t.FundoHeaderCustom;
        if (t.FundoFooterCustom != Color.Empty) FundoFooter = t.FundoFooterCustom;
        if (t.FundoBobinaCustom != Color.Empty) FundoBobina = t.FundoBobinaCustom;
        FundoDescricao = t.FundoDescricaoCustom != Color.Empty ? t.FundoDescricaoCustom : t.FundoPrincipal;
        // This reads FundoHeader after its override, so a custom header colour also colours the
        // subtotal unless the subtotal has a colour of its own.
        FundoSubTotal = t.FundoSubTotalCustom != Color.Empty ? t.FundoSubTotalCustom : FundoHeader;
        // A preset without font data gets Courier New at size 11. A style of 0 is already Regular.
        FonteBobinaNome = string.IsNullOrWhiteSpace(t.FonteBobinaNome) ? "Courier New" : t.FonteBobinaNome;
        FonteBobinaTamanho = t.FonteBobinaTamanho > 0 ? t.FonteBobinaTamanho : 11;
        EstiloBobinaLinha1 = t.EstiloBobinaLinha1;
        EstiloBobinaLinha2 = t.EstiloBobinaLinha2;
    }

    /// <summary>Keeps the theme, with the user's colours and receipt font, for the next start.</summary>
    public static void SalvarTemaConfig(TemaPredefinido t)
    {
        // WriteAllLines replaces the whole file. Cor writes empty custom colours as "", and
        // loading turns "" back into Color.Empty. TextoClaro is written as bool text
        // ("True"/"False"), which loading compares with bool.TrueString. Font styles are written
        // as their int values.
        File.WriteAllLines(ArquivoTema, new[]
        {
            "Nome=" + t.Nome, "TextoClaro=" + t.TextoClaro,
            "FundoPrincipal=" + Cor(t.FundoPrincipal), "FundoCard=" + Cor(t.FundoCard), "FundoInput=" + Cor(t.FundoInput),
            "BordaSutil=" + Cor(t.BordaSutil), "AcentoPrimario=" + Cor(t.AcentoPrimario), "AcentoValor=" + Cor(t.AcentoValor),
            "FundoBobinaCustom=" + Cor(t.FundoBobinaCustom), "FundoDescricaoCustom=" + Cor(t.FundoDescricaoCustom),
            "FundoSubTotalCustom=" + Cor(t.FundoSubTotalCustom), "FundoHeaderCustom=" + Cor(t.FundoHeaderCustom),
            "FundoFooterCustom=" + Cor(t.FundoFooterCustom), "FonteBobinaNome=" + t.FonteBobinaNome,
            "FonteBobinaTamanho=" + t.FonteBobinaTamanho, "EstiloBobinaLinha1=" + (int)t.EstiloBobinaLinha1,
            "EstiloBobinaLinha2=" + (int)t.EstiloBobinaLinha2,
        });
    }

    /// <summary>Puts the saved theme in force; without a saved one (or an unreadable file) the first theme stays.</summary>
    public static void CarregarTemaSalvo()
    {
        if (!File.Exists(ArquivoTema)) return;
        try
        {
            var v = new Dictionary<string, string>();
            foreach (string linha in File.ReadAllLines(ArquivoTema))
            {
                // The line is split at its first '=', so a value may itself contain '='. Lines
                // with no '=', or starting with one, are skipped, and a repeated key keeps its
                // last value.
                int i = linha.IndexOf('=');
                if (i > 0) v[linha.Substring(0, i)] = linha.Substring(i + 1);
            }
            // A missing key reads as "", which c turns into Color.Empty. For a custom colour this
            // means the derived colour is used.
            Func<string, string> s = k => v.ContainsKey(k) ? v[k] : "";
            // FromHtml reads the "#RRGGBB" text that Cor writes. A value it cannot read throws,
            // which the catch below handles.
            Func<string, Color> c = k => s(k) == "" ? Color.Empty : ColorTranslator.FromHtml(s(k));
            int tamanho, estilo1, estilo2;
            // When parsing fails, TryParse leaves 0, which AplicarTemaPredefinido turns into size
            // 11 and the Regular style.
            int.TryParse(s("FonteBobinaTamanho"), out tamanho);
            int.TryParse(s("EstiloBobinaLinha1"), out estilo1);
            int.TryParse(s("EstiloBobinaLinha2"), out estilo2);
            AplicarTemaPredefinido(new TemaPredefinido
            {
                Nome = s("Nome"), TextoClaro = s("TextoClaro") == bool.TrueString,
                FundoPrincipal = c("FundoPrincipal"), FundoCard = c("FundoCard"), FundoInput = c("FundoInput"),
                BordaSutil = c("BordaSutil"), AcentoPrimario = c("AcentoPrimario"), AcentoValor = c("AcentoValor"),
                FundoBobinaCustom = c("FundoBobinaCustom"), FundoDescricaoCustom = c("FundoDescricaoCustom"),
                FundoSubTotalCustom = c("FundoSubTotalCustom"), FundoHeaderCustom = c("FundoHeaderCustom"),
                FundoFooterCustom = c("FundoFooterCustom"), FonteBobinaNome = s("FonteBobinaNome"), FonteBobinaTamanho = tamanho,
                EstiloBobinaLinha1 = (FontStyle)estilo1, EstiloBobinaLinha2 = (FontStyle)estilo2,
            });
        }
        catch (Exception)
        {
            // Any read or parse error puts the first preset in force, replacing whatever theme was
            // in force before.
            AplicarTemaPredefinido(TemasDisponiveis[0]);
        }
    }

    private static string Cor(Color cor)
    {
        // Building the colour again from R, G and B drops alpha and any colour name, so a named
        // colour such as Color.White is written as "#FFFFFF" and not as its name.
        return cor == Color.Empty ? "" : ColorTranslator.ToHtml(Color.FromArgb(cor.R, cor.G, cor.B));
    }

    /// <summary>Paints the form and its controls in the theme's colours.</summary>
    public static void AplicarTemaCores(Form form)
    {
        form.BackColor = FundoPrincipal;
        form.ForeColor = TextoPrimario;
        AplicarControles(form.Controls, false);
    }

    /// <summary>As AplicarTemaCores, and also gives buttons a flat look with the theme's border.</summary>
    public static void AplicarTemaCompleto(Form form)
    {
        form.BackColor = FundoPrincipal;
        form.ForeColor = TextoPrimario;
        AplicarControles(form.Controls, true);
    }

    /// <summary>
    /// Walks the tree depth-first, so each control is coloured before its children. Buttons are
    /// tested first and containers last. A control that matches no branch, such as a label, gets
    /// only the text colour and keeps its back colour.
    /// </summary>
    private static void AplicarControles(Control.ControlCollection controles, bool completo)
    {
        foreach (Control c in controles)
        {
            if (c is Button)
            {
                // Buttons take the accent colour with the light header text, the same pair in
                // light and dark themes.
                c.BackColor = AcentoPrimario;
                c.ForeColor = TextoSobreHeader;
                if (completo)
                {
                    ((Button)c).FlatStyle = FlatStyle.Flat;
                    ((Button)c).FlatAppearance.BorderColor = BordaSutil;
                }
            }
            else if (c is TextBoxBase || c is ComboBox || c is ListBox || c is NumericUpDown)
            {
                c.BackColor = FundoInput;
                c.ForeColor = TextoPrimario;
            }
            else if (c is DataGridView)
            {
                DataGridView g = (DataGridView)c;
                g.BackgroundColor = FundoCard;
                g.GridColor = BordaSutil;
                // Without this, Windows visual styles draw the column headers and the header
                // colours set below do not show.
                g.EnableHeadersVisualStyles = false;
                g.DefaultCellStyle.BackColor = FundoCard;
                g.DefaultCellStyle.ForeColor = TextoPrimario;
                g.ColumnHeadersDefaultCellStyle.BackColor = FundoHeader;
                g.ColumnHeadersDefaultCellStyle.ForeColor = TextoSobreHeader;
            }
            else if (c is Panel || c is GroupBox || c is TabPage || c is UserControl)
            {
                c.BackColor = FundoCard;
                c.ForeColor = TextoPrimario;
            }
            else
            {
                c.ForeColor = TextoPrimario;
            }
            // Goes into every control that has children, including panels, tab pages and user
            // controls, so nested inputs are reached too.
            if (c.HasChildren) AplicarControles(c.Controls, completo);
        }
    }

    /// <summary>
    /// Draws the logo, a faceted diamond, centred in the rectangle in the given colour;
    /// intensidade (0 to 1) is its opacity.
    /// </summary>
    public static void DesenharLogoDiamante(Graphics g, Rectangle area, Color cor, float intensidade)
    {
        // Works on the shorter side so the diamond fits in any rectangle. An area of 2 pixels or
        // less draws nothing.
        int lado = Math.Min(area.Width, area.Height);
        if (lado <= 2) return;
        // r is 90% of half the shorter side, which leaves a margin. For a 100x60 area, lado is 60
        // and r is 27.
        float cx = area.X + area.Width / 2f, cy = area.Y + area.Height / 2f, r = lado / 2f * 0.9f;
        // The opacity is clamped to 0..1 and then scaled: 0.5 gives an alpha of 127, and 1.5 gives
        // 255.
        int alfa = (int)(Math.Max(0f, Math.Min(1f, intensidade)) * 255);
        PointF topo = new PointF(cx, cy - r), base_ = new PointF(cx, cy + r);
        // The side points sit a quarter of r above the centre and are 0.8r out from it, so the
        // lower point is longer than the upper one, like a cut gem.
        PointF esq = new PointF(cx - r * 0.8f, cy - r * 0.25f), dir = new PointF(cx + r * 0.8f, cy - r * 0.25f);
        // The caller's smoothing mode is saved here and restored at the end, so its Graphics is
        // left as it was.
        SmoothingMode anterior = g.SmoothingMode;
        g.SmoothingMode = SmoothingMode.AntiAlias;
        using (Brush b = new SolidBrush(Color.FromArgb(alfa, cor)))
            g.FillPolygon(b, new[] { topo, dir, base_, esq });
        // The facet lines are white at half the fill's alpha, and lado/40 wide with a minimum of 1
        // pixel (60 gives 1.5).
        using (Pen p = new Pen(Color.FromArgb(alfa / 2, Color.White), Math.Max(1f, lado / 40f)))
        {
            g.DrawLine(p, esq, dir);
            g.DrawLine(p, topo, base_);
        }
        g.SmoothingMode = anterior;
    }
}
