using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PilnujGwarancji.Classes;
using Xunit;

namespace PilnujGwarancji.Tests
{
    /// <summary>
    /// Runs on GDI+, which .ci/run installs as libgdiplus.
    /// </summary>
    public class ChangeImageSizeTests : TestFolder
    {
        [Fact]
        public void ThumbnailFitsTheSizeAndKeepsProportions()
        {
            byte[] image;
            using (Bitmap bitmap = new Bitmap(800, 600))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                image = stream.ToArray();
            }

            byte[] thumbnail = new ChangeImageSize().ChangeImage(image, 400);

            using (Bitmap read = new Bitmap(new MemoryStream(thumbnail)))
            {
                Assert.Equal(400, read.Width);
                Assert.Equal(300, read.Height);
            }
        }
    }
}
