using System.Windows.Forms;

namespace FORMSPADRAO
{
    /// <summary>
    /// Base of the plain tool windows. The keys reach the form before the focused field, so the
    /// derived forms' own KeyDown handlers (Esc, Enter) see them.
    /// </summary>
    public class FrmFormPadrao : Form
    {
        public FrmFormPadrao()
        {
            KeyPreview = true;
        }
    }
}
