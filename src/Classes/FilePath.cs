/*
 * Moves receipt documents between disk and memory as byte arrays. Pickers return chosen paths for
 * the database, CSV, Excel and PDF output. Loaders read a picked image or PDF into memory. The
 * save and open methods write stored bytes back out, either to a path the user picks or to a
 * temporary file opened in its associated program. Each of them tests the content in a fixed
 * order: a text search of the UTF-8 decoded bytes for the JPEG dc:format tag or the %PDF-1 marker,
 * then leading-byte signatures through HasSignature, with PDF placed differently per method.
 * Loaders refuse files over 10 MB, and the image loaders also refuse bytes already found in the
 * Data.db receipt store. Failures show message boxes and TryProblems records, with a separate code
 * per catch site, instead of being thrown; LoadImageAndGetShortFileName is the only writer of
 * NameFileImage.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using Caliburn.Micro;
using PilnujGwarancji.ViewModels;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.Classes
{
    /// <summary>
    /// Wraps the file dialogs and the byte handling of receipt images and PDF documents. The file
    /// type is never taken from the extension, only from the content's signature or marker text.
    /// WPF dialogs shown here are modal, so these methods must run on the UI thread.
    /// </summary>
    class FilePath
    {
        /// <summary>
        /// Zapisywanie ścieżki do pliku csv.
        /// </summary>
        /// <returns>string</returns>
        public string SavePathCSV()
        {
            string filename = "";

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Plik csv (*.csv)|*.csv";
            saveFileDialog1.Title = "Eksportuj jako csv ...";
            // The dialog result is not checked, so on cancel FileName keeps its initial empty
            // string and the method returns "" rather than null. Callers of this picker and of the
            // Excel and PDF pickers must treat an empty string as cancelled, unlike GetPathPG and
            // SavePathPG, which return null.
            saveFileDialog1.ShowDialog();

            filename = saveFileDialog1.FileName;

            return filename;
        }

        /// <summary>
        /// Właściwość nazwy pliku.
        /// </summary>
        /// <value>Ustawienie nazwy pliku.</value>
        public string NameFileImage { get; private set; }

        /// <summary>
        /// Sprawdza, czy zawartość zaczyna się od sygnatury danego formatu.
        /// </summary>
        public static bool HasSignature(byte[] content, params byte[] signature)
        {
            // Take yields at most signature.Length bytes, so content shorter than the signature
            // gives fewer items and SequenceEqual fails. For the BMP test, {0x42} gives one byte
            // against two and returns false, and an empty array never matches a non-empty
            // signature. An empty signature would match any content, and a null content throws
            // ArgumentNullException from Take.
            return content.Take(signature.Length).SequenceEqual(signature);
        }

        /// <summary>
        /// Wczytywanie ścieżki do pliku bazy danych programu PilnujGwarancji.
        /// </summary>
        /// <returns>string</returns>
        public string GetPathPG()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Only .db files are listed; the chosen path is returned as is and is not opened or
            // validated here.
            openFileDialog.Filter = "Plik bazy danych PG (*.db)|*.db";

            // ShowDialog returns a nullable bool, and only an explicit true counts, so both a
            // cancel (false) and null lead to the null result below.
            if (openFileDialog.ShowDialog() == true)
            {
                return openFileDialog.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Zapisywanie ścieżki do pliku bazy danych programu PilnujGwarancji.
        /// </summary>
        /// <returns>string</returns>
        public string SavePathPG()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Plik bazy danych PG (*.db)|*.db";
            saveFileDialog1.Title = "Zapisz bazę danych ...";

            // As in GetPathPG, a cancelled dialog yields null instead of an empty path, so callers
            // can test for null alone.
            if (saveFileDialog1.ShowDialog() == true)
            {
                return saveFileDialog1.FileName;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Zapisywanie ścieżki do pliku Excel.
        /// </summary>
        /// <returns>string</returns>
        public string SavePathExcel()
        {
            string filename = "";

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Plik Excel (*.xlsx)|*.xlsx";
            saveFileDialog1.Title = "Eksportuj do pliku excel ...";
            // As with SavePathCSV, the result is not checked: a cancel returns an empty string,
            // which callers must test before writing anything.
            saveFileDialog1.ShowDialog();

            filename = saveFileDialog1.FileName;

            return filename;
        }

        /// <summary>
        /// Zapisywanie ścieżki do pliku PDF.
        /// </summary>
        /// <returns>string</returns>
        public string SavePathPdf()
        {
            string filename = "";

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Plik PDF (*.pdf)|*.pdf";
            saveFileDialog1.Title = "Drukuj do pliku PDF ...";
            // Same cancel behaviour as the CSV and Excel pickers, an empty string when no file was
            // chosen.
            saveFileDialog1.ShowDialog();

            filename = saveFileDialog1.FileName;

            return filename;
        }

        /// <summary>
        /// Metoda zapisuje plik obrazka na dysk.
        /// </summary>
        public bool SaveImageToDisk(byte[] imageByte)
        {
            // compare holds the whole array decoded as UTF-8. Bytes that are not valid UTF-8
            // become replacement characters, but ASCII runs such as the dc:format tag survive,
            // which is all the text search needs.
            string compare;

            if (!string.IsNullOrEmpty(imageByte.ToString()))
            {
                // Everything inside is guarded: a decoding, dialog or file error is logged under
                // P048 and the method returns false. A cancelled dialog in any branch still ends
                // at return true.
                try
                {
                    // Konwersja do odczytanie kilku pierwszych bajtów.
                    compare = Encoding.UTF8.GetString(imageByte);

                    // The dc:format metadata tag is searched in the whole array; PNG, GIF, JPEG
                    // and BMP are told by the signature their first bytes carry.
                    if (compare.Contains("dc:format=\"image/jpeg\""))
                    {
                        // A new dialog is built per branch so its default extension and filter
                        // name the format found in the content, and the list shows only that one
                        // type.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".jpg";
                        saveFileDialog.Filter = "JPG Files (*.jpg)|*.jpg";

                        // ShowDialog blocks until the user closes the dialog and returns true only
                        // for an accepted path; false and null both skip the write.
                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            // A file already at the chosen path is deleted and then written again
                            // from imageByte, so the result holds exactly these bytes. WPF's
                            // SaveFileDialog asks before overwriting by default, so this branch
                            // runs after the user confirmed.
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            }
                        }
                    }
                    else if (HasSignature(imageByte, 0x89, 0x50, 0x4E, 0x47))
                    {
                        // Reached only when the dc:format tag is absent. The four signature tests
                        // cannot overlap, since their first bytes (0x89, 0x47, 0xFF, 0x42) all
                        // differ; only the text search, which comes first, can claim content whose
                        // leading bytes would match another branch.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".png";
                        saveFileDialog.Filter = "PNG Files (*.png)|*.png";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            }
                        }
                    }
                    else if (HasSignature(imageByte, 0x47, 0x49, 0x46))
                    {
                        // GIF data begins with the ASCII letters G, I, F, shared by the GIF87a and
                        // GIF89a headers, so three bytes cover either version.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".gif";
                        saveFileDialog.Filter = "GIF Files (*.gif)|*.gif";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            }
                        }
                    }
                    else if (HasSignature(imageByte, 0xFF, 0xD8, 0xFF))
                    {
                        // A JPEG without the dc:format tag, JFIF or Exif alike.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        // A JPEG that does carry the tag was already taken by the first branch
                        // with the same extension, so both paths write .jpg files.
                        saveFileDialog.DefaultExt = ".jpg";
                        saveFileDialog.Filter = "JPG Files (*.jpg)|*.jpg";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            }
                        }
                    }
                    else if (HasSignature(imageByte, 0x42, 0x4D))
                    {
                        // A bitmap starts with BM; content that matches nothing falls through to
                        // the message below.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        // The signature is only two bytes, so any content whose first two bytes
                        // are 0x42 0x4D is offered as .bmp.
                        saveFileDialog.DefaultExt = ".bmp";
                        saveFileDialog.Filter = "BMP Files (*.bmp)|*.bmp";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, imageByte);
                            }
                        }
                    }else
                    {
                        // Content that matches no test is not written. The user sees a modal
                        // message and the method returns false, the one false result here that
                        // does not come from an exception.
                        var vm = new MessageBoxViewModel(
                            "Coś poszło nie tak z obrazkiem",
                            "Ups ...",
                            MessageBoxModel.Info);

                        var wm = new WindowManager();
                        // ShowDialog here is Caliburn.Micro's, opening a window for the view model
                        // and blocking until it closes. The two nulls pass no context and no
                        // window settings.
                        wm.ShowDialog(vm, null, null);

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // TryProblems receives the exception and the site code P048, which sets this
                    // catch apart from the other sites in the file, P048 to P059; Save is called
                    // on it before returning false.
                    TryProblems tryproblems = new TryProblems(ex, "P048");
                    tryproblems.Save();

                    return false;
                }
            }
            // Reached after a successful write, after a cancelled dialog, or when the guard above
            // is false, so true means no failure was seen, not that a file was written.
            return true;
        }

        /// <summary>
        /// Metoda zapisuje dokument (obrazek lub plik pdf) na dysk.
        /// </summary>
        /// <param name="document">document In document.</param>
        public bool SaveDocumentToDisk(byte[] document)
        {
            // Decoding happens before the try, so an exception here, for instance on a null
            // document, leaves the method instead of being logged under P049. An empty array
            // decodes to an empty string, which skips everything and returns true.
            string compare = Encoding.UTF8.GetString(document);

            if (!string.IsNullOrEmpty(compare))
            {
                // The try covers the dialogs and file access; any error in them is logged under
                // P049 and turns into false.
                try
                {
                    // PDF is tested first, as in OpenDocumentFile, since a scanned PDF holds the
                    // markers of its pictures; then the order of SaveImageToDisk. Content matching
                    // none of the markers shows no message and still returns true.
                    if (compare.Contains("%PDF-1"))
                    {
                        // The PDF marker is searched anywhere in the decoded text, not only at
                        // offset zero, so any content holding that text is saved as .pdf before
                        // the image tests are reached.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".pdf";
                        saveFileDialog.Filter = "PDF Files (*.pdf)|*.pdf";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            }
                        }
                    }
                    else if (compare.Contains("dc:format=\"image/jpeg\""))
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".jpg";
                        saveFileDialog.Filter = "JPG Files (*.jpg)|*.jpg";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            }
                        }
                    }
                    else if (HasSignature(document, 0x89, 0x50, 0x4E, 0x47))
                    {
                        // The image branches repeat SaveImageToDisk's tests in the same order, so
                        // a given image is offered the same extension by either method.
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".png";
                        saveFileDialog.Filter = "PNG Files (*.png)|*.png";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            }
                        }
                    }
                    else if (HasSignature(document, 0x47, 0x49, 0x46))
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".gif";
                        saveFileDialog.Filter = "GIF Files (*.gif)|*.gif";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            }
                        }
                    }
                    else if (HasSignature(document, 0xFF, 0xD8, 0xFF))
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".jpg";
                        saveFileDialog.Filter = "JPG Files (*.jpg)|*.jpg";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            }
                        }
                    }
                    else if (HasSignature(document, 0x42, 0x4D))
                    {
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.DefaultExt = ".bmp";
                        saveFileDialog.Filter = "BMP Files (*.bmp)|*.bmp";

                        var result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            if (!File.Exists(saveFileDialog.FileName))
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            else
                            {
                                File.Delete(saveFileDialog.FileName);
                                File.WriteAllBytes(saveFileDialog.FileName, document);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TryProblems tryproblems = new TryProblems(ex, "P049");
                    tryproblems.Save();

                    return false;
                }
            }
            // True covers success, a cancelled dialog and content that matched no test alike; only
            // an exception inside the try yields false.
            return true;
        }

        /// <summary>
        /// Metoda otwiera plik w odpowiednim programie.
        /// </summary>
        /// <param name="document">document In document.</param>
        public bool OpenDocumentFile(byte[] document)
        {
            // Three nested handlers separate the stages: P050 for writing the temporary file, P051
            // for starting the viewer, and P052 for anything else, such as reading the temp path.
            try
            {
                // Patch do folderu roboczego systemu windows.
                string tempPath = Path.GetTempPath();
                // GetRandomFileName returns a random 8.3 name with its own extension, so the type
                // extension added below makes a double one. For a temp folder C:\Temp\ and a name
                // like abcd1234.xyz, a PDF becomes C:\Temp\abcd1234.xyz.pdf, and the shell picks
                // the viewer from the last extension.
                string pathfileName = Path.GetRandomFileName();
                // Plain concatenation works because GetTempPath returns the folder with a trailing
                // separator.
                pathfileName = tempPath + pathfileName;
                // isPresent becomes true once the type tests finish without an exception, and it
                // gates the viewer start below.
                bool isPresent = false;

                // Odczyt zawartości bajtów i jeśli jest coś wypisanego to znaczy że mamy dokument.
                string compare = Encoding.UTF8.GetString(document);

                // An empty array decodes to an empty string; then nothing is written or opened and
                // the method still returns true.
                if (!string.IsNullOrEmpty(compare))
                {
                    try
                    {
                        // Plik *.pdf, tested first: a scanned PDF holds the markers of its pictures.
                        if (compare.Contains("%PDF-1"))
                        {
                            pathfileName += ".pdf";
                            // If the random name already exists, a second random name is drawn
                            // once and written without another check, so the existing file is left
                            // alone.
                            if (!File.Exists(pathfileName))
                            {
                                // The document bytes are written unchanged; only the extension
                                // tells the shell which program should open them.
                                File.WriteAllBytes(pathfileName, document);
                            }
                            else
                            {
                                pathfileName = tempPath + Path.GetRandomFileName();
                                pathfileName += ".pdf";
                                File.WriteAllBytes(pathfileName, document);
                            }
                        }
                        // Obrazek jpg.
                        else if (compare.Contains("dc:format=\"image/jpeg\""))
                        {
                            // The image tests follow SaveDocumentToDisk's order, so the temporary
                            // copy gets the same extension the save dialog would offer.
                            pathfileName += ".jpg";
                            if (!File.Exists(pathfileName))
                            {
                                File.WriteAllBytes(pathfileName, document);
                            }
                            else
                            {
                                pathfileName = tempPath + Path.GetRandomFileName();
                                pathfileName += ".jpg";
                                File.WriteAllBytes(pathfileName, document);
                            }
                        }
                        // Obrazek png.
                        else if (HasSignature(document, 0x89, 0x50, 0x4E, 0x47))
                        {
                            pathfileName += ".png";
                            if (!File.Exists(pathfileName))
                            {
                                File.WriteAllBytes(pathfileName, document);
                            }
                            else
                            {
                                pathfileName = tempPath + Path.GetRandomFileName();
                                pathfileName += ".png";
                                File.WriteAllBytes(pathfileName, document);
                            }
                        }
                        // Obrazek gif.
                        else if (HasSignature(document, 0x47, 0x49, 0x46))
                        {
                            pathfileName += ".gif";
                            if (!File.Exists(pathfileName))
                            {
                                File.WriteAllBytes(pathfileName, document);
                            }
                            else
                            {
                                pathfileName = tempPath + Path.GetRandomFileName();
                                pathfileName += ".gif";
                                File.WriteAllBytes(pathfileName, document);
                            }
                        }
                        // Obrazek jpg.
                        else if (HasSignature(document, 0xFF, 0xD8, 0xFF))
                        {
                            pathfileName += ".jpg";
                            if (!File.Exists(pathfileName))
                            {
                                File.WriteAllBytes(pathfileName, document);
                            }
                            else
                            {
                                pathfileName = tempPath + Path.GetRandomFileName();
                                pathfileName += ".jpg";
                                File.WriteAllBytes(pathfileName, document);
                            }
                        }
                        // Obrazek bitmapa.
                        else if (HasSignature(document, 0x42, 0x4D))
                        {
                            pathfileName += ".bmp";
                            if (!File.Exists(pathfileName))
                            {
                                File.WriteAllBytes(pathfileName, document);
                            }
                            else
                            {
                                pathfileName = tempPath + Path.GetRandomFileName();
                                pathfileName += ".bmp";
                                File.WriteAllBytes(pathfileName, document);
                            }
                        }

                        isPresent = true;

                    }
                    catch (Exception ex)
                    {
                        // A write failure is logged as P050 and returns false before the viewer is
                        // started.
                        TryProblems tryproblems = new TryProblems(ex, "P050");
                        tryproblems.Save();

                        return false;
                    }

                    // Wczytanie pliku z dysku i wyświetlenie dokumentu *.pdf lub obrazka w formacie: jpg, png, gif, bmp.
                    if (isPresent)
                    {
                        try
                        {
                            // The file must be fully written before this call, because the viewer
                            // reads it from disk. UseShellExecute sends the path through the
                            // shell, so file associations are honoured.
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(pathfileName) { UseShellExecute = true });
                        }
                        catch (Exception ex)
                        {
                            // If starting the associated program fails, the error is logged as
                            // P051 and false is returned.
                            TryProblems tryproblems = new TryProblems(ex, "P051");
                            tryproblems.Save();

                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The outer handler catches failures outside the two inner stages, such as from
                // GetTempPath or decoding, and logs P052.
                TryProblems tryproblems = new TryProblems(ex, "P052");
                tryproblems.Save();

                return false;
            }

            // True is returned after the viewer was started or when the content decoded to
            // nothing; a failure at any stage returns false after logging.
            return true;
        }

        /// <summary>
        /// Metoda wczytuje obrazki i pliki pdf z dysku.
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] LoadDocument()
        {
            // byteImage stays null on every path except an accepted file, so null is the single
            // result for cancel, oversize, unknown type or error. The messages shown are what tell
            // the user which case occurred.
            byte[] byteImage = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".png";
            // Filter entries alternate label and pattern, one per image type plus PDF, yet the
            // entry chosen plays no part in the checks below.
            openFileDialog.Filter = "JPG Files (*.jpg)|*.jpg|JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|GIF Files (*.gif)|*.gif|BMP Files (*.bmp)|*.bmp|PDF Files (*.pdf)|*.pdf";

            if (openFileDialog.ShowDialog() == true)
            {
                // The inner handler logs I/O and other errors under P053 without a message. This
                // outer one catches only what escapes that handler, such as an exception thrown
                // while logging, and then shows a message and logs P054.
                try
                {
                    // The limit 10485760 is 10 × 1024 × 1024 bytes and is inclusive: a file of
                    // exactly 10485760 bytes passes, one of 10485761 is refused before any content
                    // is read.
                    try
                    {
                        // Sprawdzenie rozmiaru pliku
                        FileInfo fileSize = new FileInfo(openFileDialog.FileName);

                        // Maksymalny rozmiar 10 MB
                        if (fileSize.Length <= 10485760)
                        {
                            // Jpg
                            if (Encoding.UTF8.GetString(File.ReadAllBytes(openFileDialog.FileName)).Contains("dc:format=\"image/jpeg\""))
                            {
                                // Unlike SaveDocumentToDisk and OpenDocumentFile, the PDF marker
                                // is tested last here. Every branch returns the same unchanged
                                // bytes, so the order only decides whether a file is accepted; a
                                // PDF carrying JPEG dc:format metadata is accepted by this first
                                // branch.
                                byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                return byteImage;
                            }
                            // Png
                            else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x89, 0x50, 0x4E, 0x47))
                            {
                                byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                return byteImage;
                            }
                            // Gif
                            else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x47, 0x49, 0x46))
                            {
                                byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                return byteImage;
                            }
                            // Jpg
                            else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0xFF, 0xD8, 0xFF))
                            {
                                byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                return byteImage;
                            }
                            // Bmp
                            else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x42, 0x4D))
                            {
                                byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                return byteImage;
                            }
                            // Pdf
                            else if (Encoding.UTF8.GetString(File.ReadAllBytes(openFileDialog.FileName)).Contains("%PDF-1"))
                            {
                                // Each test reads the file again and this line reads it once more,
                                // so an accepted PDF is read from disk seven times: six tests plus
                                // this read.
                                byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                return byteImage;
                            }
                            else
                            {
                                // Refused content returns null after the message, the same value a
                                // cancelled dialog gives.
                                var vm = new MessageBoxViewModel(
                                    "Wybrany plik nie jest obrazkiem, bądź plikiem pdf",
                                    "Problem",
                                    MessageBoxModel.Info);

                                // The message window is modal, so null is returned only after the
                                // user closes it.
                                var wm = new WindowManager();
                                wm.ShowDialog(vm, null, null);

                                return byteImage;
                            }
                        }
                        else
                        {
                            var vm = new MessageBoxViewModel(
                                "Plik ma zbyt duży rozmiar!",
                                "Nie dodano pliku",
                                MessageBoxModel.Info);

                            var wm = new WindowManager();
                            wm.ShowDialog(vm, null, null);
                            return byteImage;
                        }
                    }
                    catch (Exception ex)
                    {
                        TryProblems tryproblems = new TryProblems(ex, "P053");
                        tryproblems.Save();

                        return byteImage;
                    }
                }
                catch (Exception ex)
                {
                    var vm = new MessageBoxViewModel(
                        "Nie wczytano pliku, z innych powodów.",
                        "Błąd",
                        MessageBoxModel.Info);

                    var wm = new WindowManager();
                    wm.ShowDialog(vm, null, null);

                    // The message is shown before the problem is logged, so logging waits until
                    // the user closes the window.
                    TryProblems tryproblems = new TryProblems(ex, "P054");
                    tryproblems.Save();

                    return byteImage;
                }
            }
            else
            {
                return byteImage;
            }

        }

        /// <summary>
        /// Metoda wczytuje obrazek z dysku.
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] LoadImage()
        {
            // The same flow as LoadDocument without the PDF case, plus a duplicate check against
            // the receipt store before the type tests.
            byte[] byteImage = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".png";
            // PDF is absent from both the filter and the tests, so a PDF picked by typing its name
            // is refused as not an image.
            openFileDialog.Filter = "JPG Files (*.jpg)|*.jpg|JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|GIF Files (*.gif)|*.gif|BMP Files (*.bmp)|*.bmp";
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    try
                    {
                        // Sprawdzenie rozmiaru pliku.
                        FileInfo fileSize = new FileInfo(openFileDialog.FileName);

                        // Maksymalny rozmiar 10 MB.
                        if (fileSize.Length <= 10485760)
                        {
                            // A new ReceiptDataBaseModel is built on each call from a fixed
                            // connection string naming Data.db.
                            var imagedb = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");

                            // The full file bytes are passed for the check, and a match stops the
                            // load before the type tests. A duplicate therefore returns null with
                            // its own message even when its format is valid.
                            if (!imagedb.ReceiptAlreadyExists(File.ReadAllBytes(openFileDialog.FileName)))
                            {
                                // Jpg
                                if (Encoding.UTF8.GetString(File.ReadAllBytes(openFileDialog.FileName)).Contains("dc:format=\"image/jpeg\""))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                    return byteImage;
                                }
                                // Png
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x89, 0x50, 0x4E, 0x47))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                    return byteImage;
                                }
                                // Gif
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x47, 0x49, 0x46))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                    return byteImage;
                                }
                                // Jpg
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0xFF, 0xD8, 0xFF))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                    return byteImage;
                                }
                                // Bmp
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x42, 0x4D))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);

                                    return byteImage;
                                }
                                else
                                {
                                    // Unrecognised bytes produce the not-an-image message and
                                    // return null.
                                    var vm = new MessageBoxViewModel(
                                        "Wybrany plik nie jest obrazkiem.",
                                        "Nie ten typ pliku",
                                        MessageBoxModel.Info);

                                    var wm = new WindowManager();
                                    wm.ShowDialog(vm, null, null);

                                    return byteImage;
                                }
                            }
                            else
                            { 
                                // Wiadomość, że wybrany obrazek już istnieje.
                                var vm = new MessageBoxViewModel(
                                    "Wybrany plik już istnieje w bazie, wybierz już dodany.",
                                    "Nie dubluj danych",
                                    MessageBoxModel.Info);

                                var wm = new WindowManager();
                                wm.ShowDialog(vm, null, null);

                                return byteImage;
                            }
                        }
                        else
                        {
                            var vm = new MessageBoxViewModel(
                                "Obrazek ma zbyt duży rozmiar!",
                                "Duuuuży plik",
                                MessageBoxModel.Info);

                            var wm = new WindowManager();
                            wm.ShowDialog(vm, null, null);
                            return byteImage;
                        } 
                    }
                    catch (NotSupportedException ex)
                    {
                        // This handler must precede the general one, since C# rejects a catch made
                        // unreachable by an earlier catch of a base type. It shows the
                        // not-an-image message and logs P055, while any other error shows a
                        // generic message and logs P056.
                        var vm = new MessageBoxViewModel(
                            "Wybrany plik nie jest obrazkiem.",
                            "Nie ten typ pliku",
                            MessageBoxModel.Info);

                        var wm = new WindowManager();
                        wm.ShowDialog(vm, null, null);

                        TryProblems tryproblems = new TryProblems(ex, "P055");
                        tryproblems.Save();

                        return byteImage;
                    }
                    catch (Exception ex)
                    {
                        var vm = new MessageBoxViewModel(
                                "Wystąpił nieznany błąd podczas dodawania obrazka.",
                                "Coś nie tak z obrazkiem",
                                MessageBoxModel.Info);

                        var wm = new WindowManager();
                        wm.ShowDialog(vm, null, null);

                        TryProblems tryproblems = new TryProblems(ex, "P056");
                        tryproblems.Save();

                        return byteImage;
                    }
                }
                catch (Exception ex)
                {
                    // As in LoadDocument, this is reached only when an inner handler throws; it
                    // shows a message and logs P057.
                    var vm = new MessageBoxViewModel(
                       "Wystąpił nieznany błąd podczas wczytywania obrazka.",
                       "Coś nie tak z obrazkiem.",
                       MessageBoxModel.Info);

                    var wm = new WindowManager();
                    wm.ShowDialog(vm, null, null);

                    TryProblems tryproblems = new TryProblems(ex, "P057");
                    tryproblems.Save();

                    return byteImage;
                }
            }

            // Reached when the dialog is cancelled, returning null without any message.
            return byteImage;
        }

        /// <summary>
        /// Metoda wczytuje obrazek z dysku.
        /// </summary>
        /// <returns>byte[]</returns>
        public byte[] LoadImageAndGetShortFileName()
        {
            // The same checks and order as LoadImage, but a successful load also records a
            // shortened display name in NameFileImage.
            byte[] byteImage = null;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".png";
            openFileDialog.Filter = "JPG Files (*.jpg)|*.jpg|JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|GIF Files (*.gif)|*.gif|BMP Files (*.bmp)|*.bmp";
            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    try
                    {
                        // Sprawdzenie rozmiaru pliku.
                        FileInfo fileSize = new FileInfo(openFileDialog.FileName);

                        // Maksymalny rozmiar 10 MB.
                        if (fileSize.Length <= 10485760)
                        {
                            var imagedb = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");

                            // The duplicate check runs before the format tests, as in LoadImage,
                            // and a refused duplicate leaves NameFileImage unchanged.
                            if (!imagedb.ReceiptAlreadyExists(File.ReadAllBytes(openFileDialog.FileName)))
                            {
                                // Jpg
                                if (Encoding.UTF8.GetString(File.ReadAllBytes(openFileDialog.FileName)).Contains("dc:format=\"image/jpeg\""))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);
                                    // The display name drops the folders: C:\Scans\receipt.png
                                    // becomes ...\receipt.png. It is set only on success, so after
                                    // a refused, cancelled or failed call the property still holds
                                    // the name from the last successful load.
                                    NameFileImage = "...\\" + System.IO.Path.GetFileName(openFileDialog.FileName);
                                    return byteImage;
                                }
                                // Png
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x89, 0x50, 0x4E, 0x47))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);
                                    NameFileImage = "...\\" + System.IO.Path.GetFileName(openFileDialog.FileName);
                                    return byteImage;
                                }
                                // Gif
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x47, 0x49, 0x46))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);
                                    NameFileImage = "...\\" + System.IO.Path.GetFileName(openFileDialog.FileName);
                                    return byteImage;
                                }
                                // Jpg
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0xFF, 0xD8, 0xFF))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);
                                    NameFileImage = "...\\" + System.IO.Path.GetFileName(openFileDialog.FileName);
                                    return byteImage;
                                }
                                // Bmp
                                else if (HasSignature(File.ReadAllBytes(openFileDialog.FileName), 0x42, 0x4D))
                                {
                                    byteImage = File.ReadAllBytes(openFileDialog.FileName);
                                    NameFileImage = "...\\" + System.IO.Path.GetFileName(openFileDialog.FileName);
                                    return byteImage;
                                }
                                else
                                {
                                    // Unlike LoadImage, unrecognised content gets the generic
                                    // unknown-error text rather than a not-an-image message.
                                    var vm = new MessageBoxViewModel(
                                        "Wystąpił nieznany błąd podczas wczytywania obrazka.",
                                        "Coś nie tak z obrazkiem.",
                                        MessageBoxModel.Info);

                                    var wm = new WindowManager();
                                    wm.ShowDialog(vm, null, null);

                                    return byteImage;
                                }
                            }
                            else
                            {
                                // Wiadomość, że wybrany obrazek już istnieje.
                                var vm = new MessageBoxViewModel(
                                    "Wybrany plik już istnieje w bazie, wybierz już dodany.",
                                    "Nie dubluj danych",
                                    MessageBoxModel.Info);

                                var wm = new WindowManager();
                                wm.ShowDialog(vm, null, null);

                                return byteImage;
                            }
                        }
                        else
                        {
                            var vm = new MessageBoxViewModel(
                                "Obrazek ma zbyt duży rozmiar!",
                                "Duuuuży plik",
                                MessageBoxModel.Info);

                            var wm = new WindowManager();
                            wm.ShowDialog(vm, null, null);
                            return byteImage;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any inner error is logged as P058 with no message, and null is returned.
                        TryProblems tryproblems = new TryProblems(ex, "P058");
                        tryproblems.Save();

                        return byteImage;
                    }
                }
                catch (Exception ex)
                {
                    // Reached only if the inner handler throws; it shows a message and logs P059.
                    var vm = new MessageBoxViewModel(
                        "Wystąpił nieznany błąd podczas wczytywania obrazka.",
                        "Coś nie tak z obrazkiem.",
                        MessageBoxModel.Info);

                    var wm = new WindowManager();
                    wm.ShowDialog(vm, null, null);

                    TryProblems tryproblems = new TryProblems(ex, "P059");
                    tryproblems.Save();

                    return byteImage;
                }
            }
            else
            {
                // A cancel returns null and leaves NameFileImage as it was.
                return byteImage;
            }

        }
    }
}
