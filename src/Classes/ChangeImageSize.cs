using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PilnujGwarancji.Classes
{
    /// <summary>
    /// Makes the receipt thumbnail.
    /// </summary>
    class ChangeImageSize
    {
        /// <summary>
        /// Scales the image down so that neither side exceeds size, keeping its proportions, and
        /// returns it as PNG. A smaller image keeps its size. An image that cannot be read is
        /// logged and returned unchanged, so the result is never null.
        /// </summary>
        public byte[] ChangeImage(byte[] image, int size)
        {
            try
            {
                using (MemoryStream input = new MemoryStream(image))
                using (Image original = Image.FromStream(input))
                {
                    double scale = Math.Min(1.0, Math.Min((double)size / original.Width, (double)size / original.Height));
                    int width = Math.Max(1, (int)(original.Width * scale));
                    int height = Math.Max(1, (int)(original.Height * scale));
                    using (Bitmap thumbnail = new Bitmap(original, width, height))
                    using (MemoryStream output = new MemoryStream())
                    {
                        thumbnail.Save(output, ImageFormat.Png);
                        return output.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems tryProblems = new TryProblems(ex, "P073");
                tryProblems.Save();
                return image;
            }
        }
    }
}
