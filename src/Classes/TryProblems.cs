/*
 * Appends one line to log.log in the working directory with the current time, the given code and
 * the exception's message, and ignores any failure while doing so.
 */
using System;
using System.IO;

namespace PilnujGwarancji.Classes
{
    internal class TryProblems
    {
        private readonly Exception exception;
        private readonly string numerexception;
        public TryProblems(Exception e, string number)
        {
            exception = e;
            numerexception = number;
        }
        public void Save()
        {
            try
            {
                FileInfo info = new FileInfo("log.log");
                // Once the log exceeds 1,024,000 bytes, it is renamed to a random name, so the
                // next write starts a new log.log.
                if (info.Exists && info.Length > 1024000)
                    File.Move("log.log", Path.GetRandomFileName() + ".log");
                using (StreamWriter sw = new StreamWriter("log.log", true))
                {
                    sw.WriteLine(DateTime.Now.ToLocalTime() + " - " + numerexception + " | " + exception.Message);
                }
            }
            catch (Exception)
            { }
        }
    }
}
