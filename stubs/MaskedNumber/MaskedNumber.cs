// Stands in for the MaskedNumber library: a numeric TextBox for pt-BR numbers (comma decimals, dot thousands).
// Value is parsed from the text; the text is shown formatted for Format (and CustomFormat for the Custom formats);
// keys the format does not allow are refused.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MaskedNumber
{
    /// <summary>The formats the forms name. Currency = 1 and Quantidade = 11 match the designers' numeric casts.</summary>
    public enum MaskedNumberFormat
    {
        Decimal, Currency, Percent, Integer, Decimal2, Decimal4, Number, Money, Real, Decimal2Casas, Decimal3Casas, Quantidade,
        Average, CurrencyDecimalPlaces, CurrencyDecimalPlaces2P, CurrencyFormat, Custom, CustomStyle, Decimal4Casas, Decimal5,
        decimal_3, decimal_6, decimal_mask, DecimalPositive, DecimalSeparation, extended, Generic, INTEGER, Inteiro,
        Latino_4Decimais, Mask, Monetario, NumberFormat, Numeric, Percentage, Percentage_2, Percentage_4, PercentageFormat,
        Percetage_4_Extended, Porcentagem3, Price, Quantity, ThreeDecimals, TwoDecimals, TwoDigitCurrency, UnitMoney, WithDecimals
    }

    public class MaskedNumber : TextBox
    {
        static readonly CultureInfo PtBr = CultureInfo.GetCultureInfo("pt-BR");
        MaskedNumberFormat format;
        string customFormat = "";

        public MaskedNumberFormat Format { get { return format; } set { format = value; Reformata(); } }

        /// <summary>A .NET numeric pattern used by Custom/CustomStyle; "0:0" (what the designers write) is no pattern.</summary>
        public string CustomFormat { get { return customFormat; } set { customFormat = value ?? ""; Reformata(); } }

        /// <summary>The number shown, rounded as the format shows it; 0 for an empty or unreadable text.</summary>
        public decimal Value
        {
            get
            {
                decimal v, r;
                if (!Ler(Text, out v)) return 0;
                return Ler(Formata(v), out r) ? r : v;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set { decimal v; base.Text = !string.IsNullOrEmpty(value) && Ler(value, out v) ? Formata(v) : value; }
        }

        /// <summary>Decimal places of each format (from its name; where the name gives none, from the forms' default
        /// texts); -1 keeps the places typed.</summary>
        static int Casas(MaskedNumberFormat f)
        {
            switch (f)
            {
                case MaskedNumberFormat.INTEGER: case MaskedNumberFormat.Inteiro: return 0;
                case MaskedNumberFormat.Decimal3Casas: case MaskedNumberFormat.decimal_3: case MaskedNumberFormat.ThreeDecimals:
                case MaskedNumberFormat.Porcentagem3: case MaskedNumberFormat.Quantity: case MaskedNumberFormat.extended: return 3;
                case MaskedNumberFormat.Decimal4: case MaskedNumberFormat.Decimal4Casas: case MaskedNumberFormat.Latino_4Decimais:
                case MaskedNumberFormat.Percentage_4: case MaskedNumberFormat.Percetage_4_Extended: case MaskedNumberFormat.Quantidade:
                case MaskedNumberFormat.Average: case MaskedNumberFormat.decimal_mask: case MaskedNumberFormat.Price:
                case MaskedNumberFormat.UnitMoney: return 4;
                case MaskedNumberFormat.Decimal5: return 5;
                case MaskedNumberFormat.decimal_6: case MaskedNumberFormat.DecimalSeparation: return 6;
                // Integer holds money in the forms that use it (the service order's prices and totals, tax rates: default texts "0,00")
                case MaskedNumberFormat.Integer: case MaskedNumberFormat.Custom: case MaskedNumberFormat.CustomStyle: return -1;
                default: return 2;
            }
        }

        static bool Porcento(MaskedNumberFormat f)
        {
            return f == MaskedNumberFormat.Percent || f == MaskedNumberFormat.Percentage || f == MaskedNumberFormat.PercentageFormat
                || f == MaskedNumberFormat.Percentage_4 || f == MaskedNumberFormat.Porcentagem3;
        }

        /// <summary>Reads pt-BR text; a text with one '.' and no ',' written where the current culture uses '.' as its
        /// decimal point (decimal.ToString() there) is read with that point.</summary>
        static bool Ler(string s, out decimal v)
        {
            s = (s ?? "").Replace("%", "").Replace("R$", "").Replace('\u00a0', ' ').Trim();
            if (s.Length == 0) { v = 0; return true; }
            bool pontoDecimal = s.IndexOf(',') < 0 && s.IndexOf('.') >= 0 && s.IndexOf('.') == s.LastIndexOf('.')
                && CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".";
            return decimal.TryParse(s, NumberStyles.Number, pontoDecimal ? CultureInfo.InvariantCulture : PtBr, out v);
        }

        string Formata(decimal v)
        {
            int casas = Casas(format);
            if (format == MaskedNumberFormat.DecimalPositive && v < 0) v = -v;
            string t;
            if (casas == 0) t = Math.Round(v, 0, MidpointRounding.AwayFromZero).ToString("0", PtBr);
            else if (casas > 0) t = v.ToString("N" + casas, PtBr);
            else if (customFormat.IndexOfAny(new[] { '0', '#' }) >= 0 && customFormat.IndexOf(':') < 0) t = v.ToString(customFormat, PtBr);
            else t = v.ToString("#,0.############################", PtBr);
            return Porcento(format) ? t + "%" : t;
        }

        void Reformata()
        {
            decimal v;
            string t = base.Text;
            if (t.Length > 0) base.Text = Formata(Ler(t, out v) ? v : 0);
        }

        protected override void OnLeave(EventArgs e)
        {
            Reformata();
            base.OnLeave(e);
        }

        /// <summary>Lets through digits, one ',' where the format has decimals (no more decimals than it has), '.' as
        /// the thousands mark, a leading '-' (not for DecimalPositive) and a closing '%' for the percent formats.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            char c = e.KeyChar;
            if (e.Handled || ReadOnly || char.IsControl(c)) return;
            int pos = SelectionStart;
            string t = Text.Remove(pos, Math.Min(SelectionLength, Text.Length - pos));
            int casas = Casas(format), virgula = t.IndexOf(','), pct = t.IndexOf('%');
            bool ok;
            if (char.IsDigit(c))
                ok = (pct < 0 || pos <= pct) && (casas < 0 || virgula < 0 || pos <= virgula || (pct < 0 ? t.Length : pct) - virgula - 1 < casas);
            else if (c == ',') ok = casas != 0 && virgula < 0 && (pct < 0 || pos <= pct);
            else if (c == '.') ok = virgula < 0 || pos <= virgula;
            else if (c == '-') ok = format != MaskedNumberFormat.DecimalPositive && pos == 0 && t.IndexOf('-') < 0;
            else if (c == '%') ok = Porcento(format) && pct < 0 && pos == t.Length;
            else ok = false;
            e.Handled = !ok;
        }
    }
}

// The same format enum under the other names the forms write; each name is the one enum's value.
namespace MaskedNumberUpDown
{
    public static class MaskedNumberFormat
    {
        public const global::MaskedNumber.MaskedNumberFormat Decimal = global::MaskedNumber.MaskedNumberFormat.Decimal;
        public const global::MaskedNumber.MaskedNumberFormat Percent = global::MaskedNumber.MaskedNumberFormat.Percent;
    }
}

// Namespaces of the same family that the forms only name in a using; a namespace needs a type to exist in an assembly.
namespace MaskedNumber.WinFormsEx { internal static class NamespaceMarker { } }
namespace MaskedNumberSpace.BMaskedNumber { internal static class NamespaceMarker { } }
namespace MaskedTextBoxNumeric { internal static class NamespaceMarker { } }
namespace MaskedTextBoxAvalidation { internal static class NamespaceMarker { } }
