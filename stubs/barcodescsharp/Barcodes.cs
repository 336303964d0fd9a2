// Stand-in for the barcodescsharp library (NuGet does not serve it here). It draws real Code 39 barcodes:
// Barcode.CrearCodigoBarras returns the image of a text (the callers give it with the '*' start and stop
// characters); barcodes.convertir_cod writes the image of a code as bc.png into the site's barcodes/ and
// images/CodigosBarras/ folders, where the receipt pages show it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace barcodescsharp
{
    /// <summary>Draws Code 39 barcodes.</summary>
    public class Barcode
    {
        // Code 39: 9 elements a character (bar, space, bar, ... bar), 'w' wide and 'n' narrow, 3 of them wide.
        private static readonly Dictionary<char, string> Patterns = new Dictionary<char, string>
        {
            {'0', "nnnwwnwnn"}, {'1', "wnnwnnnnw"}, {'2', "nnwwnnnnw"}, {'3', "wnwwnnnnn"}, {'4', "nnnwwnnnw"},
            {'5', "wnnwwnnnn"}, {'6', "nnwwwnnnn"}, {'7', "nnnwnnwnw"}, {'8', "wnnwnnwnn"}, {'9', "nnwwnnwnn"},
            {'A', "wnnnnwnnw"}, {'B', "nnwnnwnnw"}, {'C', "wnwnnwnnn"}, {'D', "nnnnwwnnw"}, {'E', "wnnnwwnnn"},
            {'F', "nnwnwwnnn"}, {'G', "nnnnnwwnw"}, {'H', "wnnnnwwnn"}, {'I', "nnwnnwwnn"}, {'J', "nnnnwwwnn"},
            {'K', "wnnnnnnww"}, {'L', "nnwnnnnww"}, {'M', "wnwnnnnwn"}, {'N', "nnnnwnnww"}, {'O', "wnnnwnnwn"},
            {'P', "nnwnwnnwn"}, {'Q', "nnnnnnwww"}, {'R', "wnnnnnwwn"}, {'S', "nnwnnnwwn"}, {'T', "nnnnwnwwn"},
            {'U', "wwnnnnnnw"}, {'V', "nwwnnnnnw"}, {'W', "wwwnnnnnn"}, {'X', "nwnnwnnnw"}, {'Y', "wwnnwnnnn"},
            {'Z', "nwwnwnnnn"}, {'-', "nwnnnnwnw"}, {'.', "wwnnnnwnn"}, {' ', "nwwnnnwnn"}, {'*', "nwnnwnwnn"},
            {'$', "nwnwnwnnn"}, {'/', "nwnwnnnwn"}, {'+', "nwnnnwnwn"}, {'%', "nnnwnwnwn"},
        };

        private const int Narrow = 2;
        private const int Wide = 6;
        private const int BarHeight = 60;
        private const int Quiet = 10 * Narrow;
        private const int TextHeight = 16;

        /// <summary>
        /// The Code 39 image of the text, with the text written under the bars. '*' start and stop characters
        /// are added when the text does not already begin and end with them.
        /// </summary>
        public Bitmap CrearCodigoBarras(string texto)
        {
            if (texto == null) throw new ArgumentNullException("texto");
            string data = texto.ToUpperInvariant();
            if (data.Length < 2 || data[0] != '*' || data[data.Length - 1] != '*') data = "*" + data.Trim('*') + "*";
            string inner = data.Substring(1, data.Length - 2);
            if (inner.Length == 0) throw new ArgumentException("Nothing to encode.", "texto");
            foreach (char c in inner)
            {
                if (c == '*' || !Patterns.ContainsKey(c))
                    throw new ArgumentException("Code 39 cannot encode '" + c + "'.", "texto");
            }

            int width = Quiet * 2;
            foreach (char c in data) width += CharWidth(Patterns[c]) + Narrow;
            width -= Narrow;

            Bitmap bmp = new Bitmap(width, BarHeight + TextHeight + 4, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                int x = Quiet;
                foreach (char c in data)
                {
                    string p = Patterns[c];
                    for (int i = 0; i < p.Length; i++)
                    {
                        int w = p[i] == 'w' ? Wide : Narrow;
                        if (i % 2 == 0) g.FillRectangle(Brushes.Black, x, 2, w, BarHeight);
                        x += w;
                    }
                    x += Narrow; // gap between characters
                }
                using (Font font = new Font(FontFamily.GenericMonospace, 11f, FontStyle.Regular, GraphicsUnit.Pixel))
                using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center })
                {
                    g.DrawString(inner, font, Brushes.Black, new RectangleF(0, BarHeight + 3, width, TextHeight), sf);
                }
            }
            return bmp;
        }

        private static int CharWidth(string pattern)
        {
            int w = 0;
            foreach (char e in pattern) w += e == 'w' ? Wide : Narrow;
            return w;
        }
    }

    /// <summary>Writes a code's barcode as bc.png for the pages that show it.</summary>
    public class barcodes
    {
        /// <summary>Folders, under the site root, that receive bc.png.</summary>
        private static readonly string[] Folders = { "barcodes", Path.Combine("images", "CodigosBarras") };

        public void convertir_cod(string codigo)
        {
            string root = HostingEnvironment.ApplicationPhysicalPath;
            if (string.IsNullOrEmpty(root)) root = AppDomain.CurrentDomain.BaseDirectory;
            using (Bitmap bmp = new Barcode().CrearCodigoBarras(codigo))
            {
                foreach (string folder in Folders)
                {
                    string dir = Path.Combine(root, folder);
                    Directory.CreateDirectory(dir);
                    bmp.Save(Path.Combine(dir, "bc.png"), ImageFormat.Png);
                }
            }
        }
    }
}
