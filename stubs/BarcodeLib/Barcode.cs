// Stand-in for the BarcodeLib package, which no registry serves: the Code 128 encoding is handed on to ZXing.Net.
using System;
using System.Drawing;
using System.Linq;
using ZXing;
using ZXing.OneD;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128C
    }

    public class Barcode : IDisposable
    {
        /// <summary>
        /// CODE128C packs pairs of digits, so only an even count of digits is accepted.
        /// </summary>
        public Image Encode(TYPE type, string value, Color foreColor, Color backColor, int width, int height)
        {
            if (string.IsNullOrEmpty(value) || value.Length % 2 != 0 || value.Any(c => c < '0' || c > '9'))
                throw new ArgumentException("CODE128C takes only an even count of digits.", nameof(value));

            var matrix = new Code128Writer().encode(value, BarcodeFormat.CODE_128, width, height);
            var image = new Bitmap(width, height);
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    image.SetPixel(x, y, matrix[x, y] ? foreColor : backColor);
            return image;
        }

        public void Dispose()
        {
        }
    }
}
