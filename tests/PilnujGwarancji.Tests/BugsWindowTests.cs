/*
 * Checks that the bugs window's text starts empty and, once TryProblems saves an exception with
 * its code, equals the whole log file, ending with that code and message.
 */
using System;
using System.IO;
using PilnujGwarancji.Classes;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class BugsWindowTests : TestFolder
    {
        [Fact]
        public void ShowsTheLogAsWritten()
        {
            BugsWindowViewModel bugs = new BugsWindowViewModel();
            Assert.Equal("", bugs.Bugs);

            new TryProblems(new Exception("brak pliku"), "B203").Save();

            Assert.EndsWith(" - B203 | brak pliku" + Environment.NewLine, bugs.Bugs);
            Assert.Equal(File.ReadAllText("log.log"), bugs.Bugs);
        }
    }
}
