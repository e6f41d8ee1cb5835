using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ESTOQUE
{
    /// <summary>
    /// Lays out the fields of the plain designers written for the invoice screens (FrmNfEntradaDetalhe, FrmNfSaidaDetalhe):
    /// a caption (when given) and its control(s) side by side straight in the container (the item screens find them there
    /// by name), wrapping to a new row at the container's width; a group box grows to hold its rows.
    /// </summary>
    internal sealed class DisposicaoCampos
    {
        // per container: X, Y where the next field goes; Height: the current row's height
        private readonly Dictionary<Control, Rectangle> linhas = new Dictionary<Control, Rectangle>();

        public void Campo(Control grupo, string rotulo, params Control[] campos)
        {
            var lista = new List<Control>();
            if (rotulo != null) lista.Add(new Label { Text = rotulo, AutoSize = true });
            lista.AddRange(campos);
            int largura = 0, altura = 0;
            foreach (var c in lista) { largura += Tamanho(c).Width + 4; altura = System.Math.Max(altura, Tamanho(c).Height); }
            Rectangle r;
            if (!linhas.TryGetValue(grupo, out r)) r = new Rectangle(8, grupo is GroupBox ? 20 : 8, 0, 0);
            if (r.X > 8 && r.X + largura > (grupo is TabPage ? 940 : grupo.Width) - 8) r = new Rectangle(8, r.Y + r.Height + 6, 0, 0);
            int x = r.X;
            foreach (var c in lista)
            {
                c.Location = new Point(x, r.Y + (c is Label ? 4 : 0));
                grupo.Controls.Add(c);
                x += Tamanho(c).Width + 4;
            }
            linhas[grupo] = r = new Rectangle(x + 12, r.Y, 0, System.Math.Max(r.Height, altura));
            if (grupo is GroupBox) grupo.Height = r.Y + r.Height + 10;
        }

        private static Size Tamanho(Control c) => c is Label && ((Label)c).AutoSize || c is CheckBox || c is Button ? c.PreferredSize : c.Size;
    }
}
