/*
 * Checks program start and the database checksum. Constructing the primary view-model in an empty
 * folder is expected to create Data.db, fill the lookup tables, and read saved settings, all
 * without logging a failure. The second test checks that MD5Check's saved sum matches the one
 * computed from the current file after the file has been overwritten.
 */
using System.IO;
using PilnujGwarancji.Classes;
using PilnujGwarancji.Properties;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class StartTests : TestFolder
    {
        [Fact]
        public void StartCreatesDataBaseWithTablesAndLookupRowsAndReadsSettings()
        {
            // StatusView is a persisted setting; it is saved so the constructor reads true, and
            // the finally block saves false again for later tests.
            Settings.Default.StatusView = true;
            Settings.Default.Save();
            try
            {
                PrimaryWindowViewModel primary = new PrimaryWindowViewModel();

                // The table and lookup row counts the schema and seeding are expected to produce.
                Assert.Equal(13L, Scalar("SELECT count(*) FROM sqlite_master WHERE type='table'"));
                Assert.Equal(12L, Scalar("SELECT count(*) FROM SL_Type"));
                Assert.Equal(16L, Scalar("SELECT count(*) FROM SL_Status"));
                Assert.Equal(4L, Scalar("SELECT count(*) FROM SL_Interval"));
                // The database check ran on the new file and found nothing to report: a dialog
                // cannot open here, and each failure is logged.
                Assert.False(File.Exists("log.log"));
                // A new database holds no items.
                Assert.Equal(0, primary.ItemsCount);
                Assert.True(primary.StatusViewPanel);
            }
            finally
            {
                Settings.Default.StatusView = false;
                Settings.Default.Save();
            }
        }

        [Fact]
        public void TheSumSavedForARecreatedDataBaseIsTheOneReadBack()
        {
            MD5Check md5 = new MD5Check();
            File.WriteAllText("Data.db", "Data 1");
            // A first sum is saved, so the later save must replace an existing value rather than
            // write the first one.
            md5.SaveDBMD5SUM(md5.DBCheckMD5());
            // The new file's MD5 holds a line-break byte.
            File.WriteAllText("Data.db", "Data 10");

            md5.SaveDBMD5SUM(md5.DBCheckMD5());

            // The sum read back must equal the sum of the file as it is now.
            Assert.Equal(md5.DBCheckMD5(), md5.LoadMD5());
        }
    }
}
