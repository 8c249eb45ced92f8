using System;
using System.IO;
using System.Security.Cryptography;

namespace PilnujGwarancji.Classes
{
    /// <summary>
    /// Stores and reads the MD5 of the database file. Both default file names are relative, so they
    /// resolve against the current working directory.
    /// </summary>
    class MD5Check
    {
        /// <summary>
        /// Zapisuje sume kontrolną do pliku stworzonej bazy.
        /// </summary>
        /// <param name="sum">string</param>
        public void SaveDBMD5SUM(string sum)
        {
            try
            {
                FileInfo fileInfo = new FileInfo("data.sum");

                // The file is overwritten, so it holds only the latest sum, which LoadMD5 reads
                // back as its first line.
                using (StreamWriter writer = new StreamWriter("data.sum", false))
                {
                    writer.Write(sum);
                }
            }
            catch (Exception ex)
            {
                TryProblems tryProblems = new TryProblems(ex, "P060");
                tryProblems.Save();

            }
        }

        /// <summary>
        /// Sprawdza md5 pilki.
        /// </summary>
        public string DBCheckMD5(string filename = "Data.db")
        {
            string sout = "";
            try
            {
                using (var md5 = MD5.Create())
                {
                    using (var stream = File.OpenRead(filename))
                    {
                        // The 16-byte hash becomes hex text, which survives the text file.
                        return BitConverter.ToString(md5.ComputeHash(stream));
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems tryProblems = new TryProblems(ex, "P061");
                tryProblems.Save();

            }
            // An empty string means the file could not be hashed.
            return sout;
        }

        /// <summary>
        /// Wczytuje MD5 z pliku.
        /// </summary>
        public string LoadMD5(string filename = "data.sum")
        {
            string headerString = "";

            // Sprawdzi czy plik istnieje.
            FileInfo fileInfo = new FileInfo(filename);
            if (fileInfo.Exists)
            {
                try
                {
                    using (StreamReader reader = new StreamReader(filename))
                    {
                        // ReadLine gives null for an empty file, so the result can be null as well
                        // as empty.
                        headerString = reader.ReadLine();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems tryProblems = new TryProblems(ex, "P062");
                    tryProblems.Save();
                }
            }

            return headerString;

        }

    }
}
