// Stand-in for Zen.Barcode: BarcodeDrawFactory.Code128WithChecksum.Draw(text, maxBarHeight)
// draws the text as a Code 128 symbol (its mod-103 check character included) with ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static Code128BarcodeDraw Code128WithChecksum { get; } = new Code128BarcodeDraw();
    }

    public class Code128BarcodeDraw
    {
        /// <summary>One pixel per module, bars maxBarHeight pixels high, no text under the bars.</summary>
        public Image Draw(string text, int maxBarHeight)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Height = maxBarHeight, Width = 1, Margin = 0, PureBarcode = true }
            };
            return writer.Write(text);
        }
    }
}
