// Stand-in for UnityEngine.Texture2D: pixels read back from the screen, which is blank (black)
// because nothing is drawn, encoded as real PNG bytes through the NuGet package BigGustave.
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        // Three bytes (r, g, b) per pixel, rows from the bottom up as Unity counts them.
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>
        /// Copies the screen pixels in source (origin bottom-left) into this texture at (destX, destY).
        /// The screen is opaque black; pixels outside the screen or the texture are left as they are.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            int sx0 = (int)source.x, sy0 = (int)source.y;
            for (int j = 0; j < (int)source.height; j++)
            {
                for (int i = 0; i < (int)source.width; i++)
                {
                    int sx = sx0 + i, sy = sy0 + j, tx = destX + i, ty = destY + j;
                    if (sx < 0 || sy < 0 || sx >= Screen.width || sy >= Screen.height) continue;
                    if (tx < 0 || ty < 0 || tx >= width || ty >= height) continue;
                    int p = (ty * width + tx) * 3;
                    pixels[p] = 0;
                    pixels[p + 1] = 0;
                    pixels[p + 2] = 0;
                }
            }
        }

        /// <summary>Uploads the pixels to the graphics card in Unity; here the pixels are only kept in memory.</summary>
        public void Apply()
        {
        }

        /// <summary>PNG bytes of this texture (RGB, no alpha), top row first.</summary>
        public byte[] EncodeToPNG()
        {
            PngBuilder png = PngBuilder.Create(width, height, false);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int p = (y * width + x) * 3;
                    png.SetPixel(new Pixel(pixels[p], pixels[p + 1], pixels[p + 2]), x, height - 1 - y);
                }
            }
            return png.Save(new PngBuilder.SaveOptions());
        }
    }
}
