/*
 * Checks that a thumbnail sized to 400 turns an 800 by 600 image into 400 by 300, halving both
 * sides so the proportions hold.
 */
using System.Drawing;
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
            byte[] thumbnail = new ChangeImageSize().ChangeImage(Image(800, 600), 400);

            using (Bitmap read = new Bitmap(new MemoryStream(thumbnail)))
            {
                Assert.Equal(400, read.Width);
                Assert.Equal(300, read.Height);
            }
        }
    }
}
