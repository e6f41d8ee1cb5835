using System.IO;

namespace UTEIS
{
    /// <summary>
    /// Sends bytes to a printer untouched (ESC/POS documents built by EscPosBuilder). The printer is
    /// named as the configuration holds it, a port or device path (LPT1, COM3, \\server\share, /dev/usb/lp0);
    /// the bytes are appended to it as to a file.
    /// </summary>
    public static class RawPrinter
    {
        public static void Send(string impressora, byte[] dados)
        {
            using (FileStream fs = new FileStream(impressora, FileMode.Append, FileAccess.Write))
            {
                fs.Write(dados, 0, dados.Length);
            }
        }
    }
}
