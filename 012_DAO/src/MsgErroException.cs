/*
 * Accumulates error text in one static string shared process-wide, one newline-terminated line per
 * GeraMsgException call.
 */
using System;
using System.Windows.Forms;


namespace DAO
{
    public class MsgErroException
    {
        public static String MensagemException { get; set; } = "";

        public static void GeraMsgException(String MsgErro)
        {
            MensagemException = MensagemException + MsgErro + "\n";
        }
    }
}
