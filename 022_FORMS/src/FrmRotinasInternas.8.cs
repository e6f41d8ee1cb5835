/*
 * Holds one shared processing message string, initially empty.
 */
using DAO;
using POJOS;
using System.Windows.Forms;


namespace FORMS
{
    public partial class FrmRotinasInternas : Form
    {
        public static string MensagemProcesando = "";
    }
}
