using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace FINANCEIRO
{
    /// <summary>
    /// Campos das telas de detalhe deste módulo: cada campo se chama ctl_&lt;coluna&gt; (o nome que
    /// UteisForms.configurarCampos procura) e é lido do POJO / gravado no POJO pela propriedade de
    /// mesmo nome. CheckBox guarda "S"/"N", ComboBox o SelectedValue, MaskedNumber o Value.
    /// </summary>
    internal static class CamposTela
    {
        /// <summary>Põe o rótulo e o campo numa linha da tela e devolve o campo.</summary>
        internal static T Campo<T>(Control pai, string coluna, string rotulo, T campo, int x, int y, int largura) where T : Control
        {
            pai.Controls.Add(new Label { Text = rotulo, Location = new Point(x, y + 3), Size = new Size(105, 17), TextAlign = ContentAlignment.MiddleRight });
            campo.Name = "ctl_" + coluna;
            campo.Location = new Point(x + 110, y);
            campo.Width = largura;
            if (campo is ComboBox combo) combo.DropDownStyle = ComboBoxStyle.DropDownList;
            if (campo is DateTimePicker data) data.Format = DateTimePickerFormat.Short;
            pai.Controls.Add(campo);
            return campo;
        }

        internal static MaskedNumber.MaskedNumber Valor()
        {
            return new MaskedNumber.MaskedNumber { Format = MaskedNumber.MaskedNumberFormat.Decimal, TextAlign = HorizontalAlignment.Right, Text = "0,00" };
        }

        private static Control Achar(Control tela, string propriedade)
        {
            Control[] achados = tela.Controls.Find("ctl_" + propriedade, true);
            return achados.Length > 0 ? achados[0] : null;
        }

        /// <summary>Mostra nos campos os valores do POJO.</summary>
        internal static void Preencher(Control tela, object pojo)
        {
            foreach (PropertyInfo p in pojo.GetType().GetProperties())
            {
                Control c = Achar(tela, p.Name);
                if (c == null || !p.CanRead) continue;
                object v = p.GetValue(pojo, null);
                if (c is CheckBox) ((CheckBox)c).Checked = Convert.ToString(v) == "S";
                else if (c is ComboBox) ((ComboBox)c).SelectedValue = v ?? -1;
                else if (c is DateTimePicker) { if (v != null) ((DateTimePicker)c).Value = (DateTime)v; }
                else if (c is MaskedNumber.MaskedNumber) ((MaskedNumber.MaskedNumber)c).Text = Convert.ToDecimal(v ?? 0m).ToString("N2");
                else c.Text = Convert.ToString(v);
            }
        }

        /// <summary>
        /// Passa os campos para o POJO. Texto sem campo na tela fica "" (as colunas de texto vão
        /// todas como parâmetro no INSERT/UPDATE); número sem campo fica como está.
        /// </summary>
        internal static void Ler(Control tela, object pojo)
        {
            foreach (PropertyInfo p in pojo.GetType().GetProperties())
            {
                if (!p.CanWrite) continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                Control c = Achar(tela, p.Name);
                if (c == null)
                {
                    if (t == typeof(string) && p.GetValue(pojo, null) == null) p.SetValue(pojo, "", null);
                    continue;
                }
                object v;
                if (c is CheckBox) v = ((CheckBox)c).Checked ? "S" : "N";
                else if (c is ComboBox) v = ((ComboBox)c).SelectedValue ?? 0;
                else if (c is DateTimePicker) v = ((DateTimePicker)c).Value.Date;
                else if (c is MaskedNumber.MaskedNumber) v = ((MaskedNumber.MaskedNumber)c).Value;
                else if (t == typeof(string)) v = c.Text.Trim();
                else v = c.Text.Trim() == "" ? 0 : (object)c.Text.Trim();
                p.SetValue(pojo, t == typeof(string) ? Convert.ToString(v) : Convert.ChangeType(v, t), null);
            }
        }
    }
}
