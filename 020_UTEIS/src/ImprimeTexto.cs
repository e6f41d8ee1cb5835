using System;
using System.IO;
using System.Text;

namespace UTEIS
{
    /// <summary>
    /// Text-mode printing for dot-matrix printers (ImpressaoMatricial): writes lines and columns to a
    /// port or file opened by Inicio, with the printer's ESC/P codes for bold, expanded, condensed
    /// and normal print, line feeds and page eject.
    /// </summary>
    public class ImprimeTexto
    {
        private StreamWriter _saida;
        private int _coluna;

        public string NegritoOn { get { return "\x1B" + "E"; } }
        public string NegritoOff { get { return "\x1B" + "F"; } }
        public string Expandido { get { return "\x1B" + "W1"; } }
        public string Comprimido { get { return "\x0F"; } }
        public string Normal { get { return "\x12" + "\x1B" + "W0"; } }

        /// <summary>Opens the port or file (LPT1, a share or a path) that receives the text.</summary>
        public void Inicio(string porta)
        {
            Encoding codificacao;
            try { codificacao = Encoding.GetEncoding(850); } catch { codificacao = Encoding.ASCII; }
            _saida = new StreamWriter(new FileStream(porta, FileMode.Create, FileAccess.Write), codificacao);
            _coluna = 0;
        }

        /// <summary>Writes the text where the print head is.</summary>
        public void Imp(string texto)
        {
            _saida.Write(texto);
            _coluna += Visivel(texto);
        }

        /// <summary>Writes the text and ends the line.</summary>
        public void ImpLF(string texto)
        {
            Imp(texto);
            Pula(1);
        }

        /// <summary>
        /// Writes the text from column coluna of the current line (0 is the first); if the head is
        /// already past it, the text goes on the next line at that column.
        /// </summary>
        public void ImpCol(int coluna, string texto)
        {
            if (_coluna > coluna) Pula(1);
            _saida.Write(new string(' ', coluna - _coluna));
            _coluna = coluna;
            Imp(texto);
        }

        /// <summary>Feeds the given number of lines.</summary>
        public void Pula(int linhas)
        {
            for (int i = 0; i < linhas; i++) _saida.Write("\r\n");
            _coluna = 0;
        }

        /// <summary>Ejects the page (form feed).</summary>
        public void Eject()
        {
            _saida.Write("\f");
            _coluna = 0;
        }

        /// <summary>Closes the port or file.</summary>
        public void Fim()
        {
            if (_saida != null) _saida.Close();
            _saida = null;
        }

        // Printed width of a text: the control codes above take no column.
        private int Visivel(string texto)
        {
            foreach (string codigo in new[] { NegritoOn, NegritoOff, Expandido, Normal, Comprimido })
                texto = texto.Replace(codigo, "");
            return texto.Length;
        }
    }
}
