using System;
using System.IO;
using System.Linq;
using System.Text;
using PilnujGwarancji.Classes;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class FilePathTests : TestFolder
    {
        [Fact]
        public void AScannedPdfIsWrittenAsPdfAndAnImageByItsSignature()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            string temp = Environment.GetEnvironmentVariable("TMPDIR");
            // The temporary folder is this test's own, and no viewer is found to open the file.
            Environment.SetEnvironmentVariable("PATH", "");
            try
            {
                Open("pdf", Encoding.ASCII.GetBytes("%PDF-1.4 obj /Subtype /Image JFIF"));
                // A camera's JPEG: an Exif header, no JFIF, and PNG by chance in its data.
                Open("jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xE1, 0, 8 }.Concat(Encoding.ASCII.GetBytes("Exif PNG")).ToArray());
                // A bitmap whose size's low byte is not 0x36.
                Open("bmp", new byte[] { 0x42, 0x4D, 0x7A, 0x10, 0, 0 });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("TMPDIR", temp);
            }

            foreach (string type in new[] { "pdf", "jpg", "bmp" })
            {
                Assert.EndsWith("." + type, Directory.GetFiles(type).Single());
            }
        }

        static void Open(string folder, byte[] document)
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("TMPDIR", Path.GetFullPath(folder));
            new FilePath().OpenDocumentFile(document);
        }
    }
}
