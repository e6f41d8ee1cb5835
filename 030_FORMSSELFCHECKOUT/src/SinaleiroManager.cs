using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace FORMSSELFCHECKOUT
{
    /// <summary>
    /// Signal tower of the self-checkout: one state at a time (in service, payment, success, error), sent as a
    /// text line to the serial port set in PortaSinaleiro and shown on the screen's LedIndicator.
    /// </summary>
    public static class SinaleiroManager
    {
        private static SerialPort porta;
        private static LedIndicator indicador;

        public static bool Conectado { get { return porta != null && porta.IsOpen; } }

        public static void RegistrarIndicadorVisual(LedIndicator led) { indicador = led; }

        public static void Inicializar(string nomePorta)
        {
            Finalizar();
            porta = new SerialPort(nomePorta, 9600, Parity.None, 8, StopBits.One) { WriteTimeout = 500 };
            try { porta.Open(); } catch { porta = null; }
            EmAtendimento();
        }

        public static void Finalizar()
        {
            if (porta != null) { try { if (porta.IsOpen) porta.Close(); } catch { } porta.Dispose(); porta = null; }
        }

        public static void EmAtendimento() { Sinalizar("ATENDIMENTO", Color.LimeGreen, false); }
        public static void Pagamento() { Sinalizar("PAGAMENTO", Color.DodgerBlue, true); }
        public static void Sucesso() { Sinalizar("SUCESSO", Color.LimeGreen, true); }
        public static void Erro() { Sinalizar("ERRO", Color.Red, true); }

        private static void Sinalizar(string estado, Color cor, bool destaque)
        {
            if (Conectado) { try { porta.WriteLine(estado); } catch { } }
            LedIndicator led = indicador;
            if (led == null || led.IsDisposed) return;
            Action a = () => { led.LedColor = cor; led.Glow = destaque; };
            if (led.InvokeRequired) led.BeginInvoke(a); else a();
        }
    }
}
