using System;
using System.Linq;
using System.Windows.Forms;

namespace ACBrConfig
{
    /// <summary>
    /// ComboBox helpers for the ACBrLib settings screens: a combo lists the members of an enum and
    /// the selected member is read back and written as the enum itself, not as the text shown.
    /// </summary>
    public static class UIExtensions
    {
        /// <summary>Fills the combo with every member of T (shown by name) and selects valorPadrao.</summary>
        public static void EnumDataSource<T>(this ComboBox cmb, T valorPadrao) where T : struct
        {
            cmb.DataSource = null;
            cmb.Items.Clear();
            cmb.Items.AddRange(Enum.GetValues(typeof(T)).Cast<object>().ToArray());
            cmb.SelectedItem = valorPadrao;
        }

        /// <summary>Selects the member; a combo not yet holding T's members is filled with them first.</summary>
        public static void SetSelectedValue<T>(this ComboBox cmb, T valor) where T : struct
        {
            if (cmb.Items.Count == 0 || !(cmb.Items[0] is T))
            {
                cmb.EnumDataSource(valor);
                return;
            }
            cmb.SelectedItem = valor;
        }

        /// <summary>The selected member, or T's default when nothing is selected.</summary>
        public static T GetSelectedValue<T>(this ComboBox cmb) where T : struct
        {
            return cmb.SelectedItem is T valor ? valor : default(T);
        }
    }
}
