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
        public void AScannedPdfIsWrittenAsPdfAndAnImageByItsMarker()
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            string temp = Environment.GetEnvironmentVariable("TMPDIR");
            Directory.CreateDirectory("pdf");
            Directory.CreateDirectory("jpg");
            // The temporary folder is this test's own, and no viewer is found to open the file.
            Environment.SetEnvironmentVariable("PATH", "");
            try
            {
                Environment.SetEnvironmentVariable("TMPDIR", Path.GetFullPath("pdf"));
                new FilePath().OpenDocumentFile(Encoding.ASCII.GetBytes("%PDF-1.4 obj /Subtype /Image JFIF"));
                Environment.SetEnvironmentVariable("TMPDIR", Path.GetFullPath("jpg"));
                new FilePath().OpenDocumentFile(Encoding.ASCII.GetBytes("JFIF"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("TMPDIR", temp);
            }

            Assert.EndsWith(".pdf", Directory.GetFiles("pdf").Single());
            Assert.EndsWith(".jpg", Directory.GetFiles("jpg").Single());
        }
    }
}
