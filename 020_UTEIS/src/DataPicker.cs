using System;
using System.Windows.Forms;

namespace UTEIS
{
    /// <summary>
    /// DateTimePicker cujo Text aceita qualquer data que a cultura atual leia (as telas gravam nele
    /// tanto "01/01/2024" quanto DataServidor().ToString()), como no .NET Framework; o do Mono só
    /// aceita o formato exibido. Texto vazio volta à data de hoje. Antes de o controle aparecer o Text do
    /// Mono vem vazio; aqui vem a data no formato da tela, como no .NET Framework.
    /// </summary>
    public class DataPicker : DateTimePicker
    {
        public override string Text
        {
            get { return IsHandleCreated ? base.Text : Value.ToString(Format == DateTimePickerFormat.Short ? "d" : Format == DateTimePickerFormat.Time ? "T" : Format == DateTimePickerFormat.Custom ? CustomFormat : "D"); }
            set { Value = string.IsNullOrEmpty(value) ? DateTime.Now : DateTime.Parse(value, System.Globalization.CultureInfo.CurrentCulture); }
        }
    }
}
