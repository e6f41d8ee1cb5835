/*
 * Adds a static 20000-byte buffer, `_recebido`, that every FrmFechamentoConta instance shares.
 */
#pragma warning disable IDE1006

using System.Net.Sockets;
using System.Windows.Forms;

namespace RESTAURANTE
{
    public partial class FrmFechamentoConta:Form
    {
        static byte[] _recebido = new byte[20000];
    }
}
