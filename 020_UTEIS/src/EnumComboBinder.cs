/*
 * Fills a WinForms ComboBox with one entry per GrauEssencialidade member, showing each member's
 * DescriptionAttribute text, or its name when it has none, while the bound value is the member's
 * byte value. An optional placeholder entry with value 0 can come first in the list.
 */
namespace UTEIS
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public static class EnumComboBinder
    {
        // Simple binder to display description (DescriptionAttribute) but use underlying value
        public static ComboBox BindGrauEssencialidade(ComboBox combo, bool addSelecione = true, string selecioneText = "(Selecione)")
        {
            var items = new List<ComboItem>();
            if (addSelecione)
            {
                items.Add(new ComboItem { Text = selecioneText, Value = 0 });
            }
            // Enum.GetValues yields only defined members, so GetEnumDescription always finds a
            // matching field by name for each value passed from here.
            foreach (POJOS.essencialidade.GrauEssencialidade v in Enum.GetValues(typeof(POJOS.essencialidade.GrauEssencialidade)))
            {
                items.Add(new ComboItem
                {
                    Text = GetEnumDescription(v),
                    Value = (byte)v
                });
            }
            // The member names come from nameof, so renaming ComboItem properties keeps the
            // binding in step; SelectedValue then returns the byte, not the enum.
            combo.DisplayMember = nameof(ComboItem.Text);
            combo.ValueMember = nameof(ComboItem.Value);
            combo.DataSource = items;
            return combo;
        }

        private static string GetEnumDescription(Enum value)
        {
            var fi = value.GetType().GetField(value.ToString());
            var attrs = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            // Only the first DescriptionAttribute is used; the member's own name is the fallback.
            if (attrs != null && attrs.Length > 0) return attrs[0].Description;
            return value.ToString();
        }

        /// <summary>
        /// Row type for the data source: Text is shown and Value is what SelectedValue returns.
        /// </summary>
        private class ComboItem
        {
            public string Text { get; set; }
            public byte Value { get; set; }
        }
    }
}
