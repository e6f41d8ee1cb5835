/*
 * Builds six accent-color variations from a theme and returns them in a fixed order. Every entry
 * keeps the theme's AcentoPrimario and changes only AcentoValor. The first entry copies the theme,
 * two use fixed colors, and three are computed from the primary accent: it goes through RgbToHsl,
 * its hue, saturation or lightness is shifted, and HslToRgb with HueToRgb turns it back into a
 * color. Everything works in memory on local values, with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

/// <summary>
/// Gerador de variações harmônicas do tema do Caixa (Self CheckOut).
///
/// Sabendo a cor do acento primário do tema escolhido, calcula versões
/// harmônicas (mesma cor, mas com matiz/intensidade diferente) e devolve
/// 6 variações, a primeira sendo o próprio tema para comparação.
/// Trabalha puramente em memória sobre TemaVisual.TemaPredefinido.
/// </summary>
namespace FORMSNFCE
{
    public static class VariacoesHarmonicas
    {
        public class Variacao
        {
            public string Nome { get; set; }
            public string Descricao { get; set; }
            public Color AcentoPrimario { get; set; }
            public Color AcentoValor { get; set; }
        }

        /// <summary>
        /// The list order is Original, Sóbrio, Vibrante, Quente, Monocromático, Análogo, so callers
        /// can rely on the first item being the unchanged theme.
        /// </summary>
        public static List<Variacao> Gerar(TemaVisual.TemaPredefinido temaBase)
        {
            var lista = new List<Variacao>();

            // ORIGINAL — repete o tema selecionado para comparação
            lista.Add(new Variacao
            {
                Nome = "Original",
                Descricao = "Cores do tema selecionado",
                AcentoPrimario = temaBase.AcentoPrimario,
                AcentoValor = temaBase.AcentoValor
            });

            // Hue comes out in degrees in [0, 360), and saturation and lightness in [0, 1]. A gray
            // accent gives h = 0 and s = 0, so the complementary and analogous results are the
            // same gray.
            RgbToHsl(temaBase.AcentoPrimario, out float h, out float s, out float l);

            // SÓBRIO — valor em prata neutro
            lista.Add(new Variacao
            {
                Nome = "Sóbrio",
                Descricao = "Profissional, com prata neutro",
                AcentoPrimario = temaBase.AcentoPrimario,
                AcentoValor = Color.FromArgb(192, 192, 192)
            });

            // VIBRANTE — cor complementar (matiz + 180°)
            var complementar = HslToRgb((h + 180f) % 360f, Clamp01(s * 0.90f), Clamp01(l));
            lista.Add(new Variacao
            {
                Nome = "Vibrante",
                Descricao = "Cor complementar (oposta no círculo)",
                AcentoPrimario = temaBase.AcentoPrimario,
                AcentoValor = complementar
            });

            // QUENTE — tendência dourada
            var quente = Color.FromArgb(255, 179, 0);
            lista.Add(new Variacao
            {
                Nome = "Quente",
                Descricao = "Acolhedor, com dourado vibrante",
                AcentoPrimario = temaBase.AcentoPrimario,
                AcentoValor = quente
            });

            // MONOCROMÁTICO — mesma matiz, intensidade diferente
            var monochrome = HslToRgb(h, Clamp01(s + 0.10f), Clamp01(l - 0.18f));
            // Lightness drops by 0.18 and saturation rises by 0.10, each clamped. For example, l =
            // 0.5 and s = 0.95 become 0.32 and 1.0.
            lista.Add(new Variacao
            {
                Nome = "Monocromático",
                Descricao = "Mesma matiz, intensidades diferentes",
                AcentoPrimario = temaBase.AcentoPrimario,
                AcentoValor = monochrome
            });

            // ANÁLOGO — matiz vizinha (+30°)
            var analoga = HslToRgb((h + 30f) % 360f, Clamp01(s), Clamp01(l));
            lista.Add(new Variacao
            {
                Nome = "Análogo",
                Descricao = "Matiz vizinha (transição suave)",
                AcentoPrimario = temaBase.AcentoPrimario,
                AcentoValor = analoga
            });

            return lista;
        }

        // ============================================================
        // CONVERSÕES HSL ↔ RGB
        // ============================================================

        private static void RgbToHsl(Color c, out float h, out float s, out float l)
        {
            // Channels are scaled from 0..255 to 0..1 because the HSL formulas below work on unit
            // values.
            float r = c.R / 255f, g = c.G / 255f, b = c.B / 255f;
            float max = Math.Max(r, Math.Max(g, b));
            float min = Math.Min(r, Math.Min(g, b));
            float delta = max - min;
            l = (max + min) / 2f;
            // When all channels are equal there is no hue, and returning here avoids dividing by a
            // zero delta.
            if (delta == 0f) { h = 0f; s = 0f; return; }
            // For pure red (255, 0, 0): max = 1, min = 0, and l = 0.5, which is not above 0.5, so
            // s = 1 / (1 + 0) = 1.
            s = l > 0.5f ? delta / (2f - max - min) : delta / (max + min);
            // Adding 6 when g < b keeps a red-dominant hue non-negative. For example, (1, 0, 0.5)
            // gives (-0.5 + 6) * 60 = 330°.
            if (max == r) h = ((g - b) / delta + (g < b ? 6f : 0f)) * 60f;
            else if (max == g) h = ((b - r) / delta + 2f) * 60f;
            else h = ((r - g) / delta + 4f) * 60f;
        }

        private static Color HslToRgb(float h, float s, float l)
        {
            float r, g, b;
            if (s == 0f) { r = g = b = l; }
            else
            {
                // q and p are the upper and lower channel bounds for this lightness and
                // saturation. HueToRgb interpolates between them.
                float q = l < 0.5f ? l * (1f + s) : l + s - l * s;
                float p = 2f * l - q;
                float hk = h / 360f;
                // Red and blue sample the hue a third of the circle ahead and behind, so hk can
                // leave [0, 1]. HueToRgb wraps it back.
                r = HueToRgb(p, q, hk + 1f / 3f);
                g = HueToRgb(p, q, hk);
                b = HueToRgb(p, q, hk - 1f / 3f);
            }
            // The cast truncates instead of rounding, so 0.5 becomes 127, not 128.
            return Color.FromArgb((int)(Clamp01(r) * 255), (int)(Clamp01(g) * 255), (int)(Clamp01(b) * 255));
        }

        private static float HueToRgb(float p, float q, float t)
        {
            // A single ±1 shift is enough because t only strays by at most a third outside [0, 1].
            if (t < 0f) t += 1f;
            if (t > 1f) t -= 1f;
            if (t < 1f / 6f) return p + (q - p) * 6f * t;
            if (t < 1f / 2f) return q;
            if (t < 2f / 3f) return p + (q - p) * (2f / 3f - t) * 6f;
            return p;
        }

        /// <summary>
        /// Keeps saturation and lightness shifts, and float error in the channels, inside [0, 1].
        /// </summary>
        private static float Clamp01(float v) => v < 0f ? 0f : (v > 1f ? 1f : v);
    }
}
