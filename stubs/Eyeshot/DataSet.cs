// Stand-in for devDept Eyeshot (CAD engine and renderer): the sample data set - texture images drawn procedurally; the sample files are not part of the stand-in.
using System;
using System.Drawing;
using System.IO;

namespace devDept.DataSet
{
    /// <summary>Sample textures and files.</summary>
    public static class DataSet
    {
        /// <summary>Square texture: color a where pattern(x, y) holds, else b.</summary>
        static Bitmap Texture(Color a, Color b, Func<int, int, bool> pattern)
        {
            const int size = 128;
            Bitmap bmp = new Bitmap(size, size);
            for (int y = 0; y < size; y++)
                for (int x = 0; x < size; x++)
                    bmp.SetPixel(x, y, pattern(x, y) ? a : b);
            return bmp;
        }

        static bool Grain(int x, int y, int period) => (int)(y + 6 * Math.Sin(x / 9.0)) % period < period / 3;

        public static Bitmap GetCherry() => Texture(Color.FromArgb(120, 45, 30), Color.FromArgb(150, 65, 40), (x, y) => Grain(x, y, 11));
        public static Bitmap GetMaple() => Texture(Color.FromArgb(205, 170, 120), Color.FromArgb(225, 195, 150), (x, y) => Grain(x, y, 13));
        public static Bitmap GetWenge() => Texture(Color.FromArgb(45, 30, 25), Color.FromArgb(75, 55, 45), (x, y) => Grain(x, y, 7));
        public static Bitmap GetBricks() => Texture(Color.FromArgb(210, 205, 195), Color.FromArgb(160, 60, 45), (x, y) => y % 16 < 2 || (x + (y / 16 % 2) * 16) % 32 < 2);
        public static Bitmap GetFloorColorMap() => Texture(Color.FromArgb(200, 200, 200), Color.FromArgb(90, 90, 90), (x, y) => (x / 32 + y / 32) % 2 == 0);
        public static Bitmap GetMarble() => Texture(Color.FromArgb(235, 235, 230), Color.FromArgb(170, 170, 175), (x, y) => Math.Sin((x + y) / 6.0 + 3 * Math.Sin(x / 17.0) * Math.Cos(y / 13.0)) > -0.8);
        public static Bitmap GetStrips() => Texture(Color.White, Color.FromArgb(40, 90, 160), (x, y) => x % 16 < 8);

        /// <summary>A sample file of the data set; none is shipped with the stand-in.</summary>
        public static Stream GetStream(string name)
        {
            throw new FileNotFoundException("The sample file is not part of the Eyeshot stand-in.", name);
        }
    }
}
