/*
 * Exercises the database layer, and the view models built on it, against a freshly created
 * database in each test, under the Polish culture so that dates and prices are written with dots
 * and decimal commas. Each test seeds rows through DataBaseModel or through raw SQL via the
 * inherited Scalar helper, runs one step and then reads the tables back. Backup and restore share
 * the CopyTables sequence, and the status checks rely on PrimaryWindowViewModel's constructor
 * writing StatusOfEquipment. The constructor swaps the culture and Dispose puts it back, so that
 * other test classes keep the culture they started with.
 */
using System;
using System.Globalization;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    public class DataLayerTests : TestFolder
    {
        /// <summary>
        /// A date one month back keeps an item bought then inside any 12 or 24 month period,
        /// whatever day the tests run.
        /// </summary>
        static readonly DateTime Recent = DateTime.Today.AddMonths(-1);
        /// <summary>
        /// Captured before the constructor replaces the culture, so that Dispose can restore it.
        /// </summary>
        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public DataLayerTests()
        {
            // The culture writes "13.12.2026 00:00:00" for a date, which SQLite's dates must not
            // take.
            CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
            CreateDataBase();
        }

        public override void Dispose()
        {
            CultureInfo.CurrentCulture = culture;
            base.Dispose();
        }

        [Fact]
        public void StartSetsStatusesFromWarrantyInsuranceAndOpenRepairs()
        {
            DataBaseModel data = new DataBaseModel(Db);
            AddItem(1, "Laptop", Recent, 24);
            AddItem(2, "Telefon", Recent, 24);
            AddItem(3, "Rower", Recent, 24, insurance: true);
            AddItem(4, "Radio", new DateTime(2015, 1, 1), 12);
            data.AddNewInsurance(3, "PZU", "", null, Recent, DateTime.Today.AddMonths(11), "", "P-3", 12);
            // Item 1 gets a repair dated today, item 3 differs from item 2 only by its policy, and
            // item 4's 12 months from 2015 ran out long ago.
            data.AddNewRepairs(1, 0, "", "ekran", null, DateTime.Today, DateTime.Today, true, false);

            // Building the main window's view model is the step that writes each item's
            // StatusOfEquipment.
            new PrimaryWindowViewModel();

            // Each of the four setups ends with a status code of its own.
            Assert.Equal(3, Status(1));
            Assert.Equal(1, Status(2));
            Assert.Equal(8, Status(3));
            Assert.Equal(4, Status(4));
        }

        [Fact]
        public void BackupRestoresWhatItHeldUnderACommaCulture()
        {
            AddItem(1, "Laptop", new DateTime(2024, 3, 10), 24, insurance: true);
            DataBaseModel data = new DataBaseModel(Db);
            data.AddNewInsurance(1, "PZU", "", null, new DateTime(2024, 3, 10), new DateTime(2025, 3, 9), "", "P-1", 12);
            data.AddNewRepairs(1, 0, "", "ekran", null, new DateTime(2024, 5, 1), new DateTime(2024, 5, 8), true, true);

            // The steps of MakeCopyDB and of OpenDB, after the dialogs that ask for the file.
            string copy = "Data Source=Kopia.db; Version=3;pooling=true;";
            // Backup: a model over the live database creates Kopia.db and copies every table into
            // it.
            CreateDataBaseModel copyDB = new CreateDataBaseModel(Db);
            copyDB.CreateNewDBAndTable(copy, "Kopia.db", true);
            CopyTables(copyDB, copy);
            // This item is added after the backup, so the restore has to remove it.
            AddItem(2, "Radio", Recent, 12);
            // Restore runs the other way: a model over the copy clears the live database,
            // recreates its tables and copies the rows back into it.
            CreateDataBaseModel restore = new CreateDataBaseModel(copy);
            restore.ClearAll(Db);
            restore.CreateNewDBAndTable(Db, "Kopia.db", false);
            CopyTables(restore, Db);

            DataBaseModel restored = new DataBaseModel(Db);
            // Only the item that existed at backup time comes back.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_EquipmentModel"));
            restored.GetSelectedData(1);
            Assert.Equal("Laptop", restored.Name);
            Assert.Equal(new DateTime(2024, 3, 10), restored.PurchaseDate);
            // The end is kept as text: 10 March 2024 plus 24 months, less one day, is 9 March
            // 2026, written in the short date form.
            Assert.Equal(new DateTime(2026, 3, 9).ToShortDateString(), restored.EndOfWarranty);
            restored.GetInsurance(1);
            Assert.Equal(new DateTime(2024, 3, 10), restored.StartDateInsurance);
            // 1 May to 8 May is seven days without access to the item.
            Assert.Equal(7, restored.GetDaysWithoutAccessToObject(restored.GetIdRepair(1)));
            Assert.Equal(12L, Scalar("SELECT count(*) FROM SL_Type"));
            // No log file means that no step of the backup or restore went through
            // TryProblems.Save, which writes log.log.
            Assert.False(System.IO.File.Exists("log.log"));
        }

        [Fact]
        public void BackupKeepsRowsWithEmptyColumns()
        {
            DataBaseModel data = new DataBaseModel(Db);
            AddItem(1, "Laptop", new DateTime(2024, 3, 10), 24);
            // The price is typed with a decimal comma, as the Polish culture writes it.
            data.AddNew(2, "Rower", "M1", "P1", Recent, Recent, 12, 0, 0, false, Recent.AddMonths(12).ToShortDateString(), 1,
                "1299,99", "SN", "", false, 0, 0, "", "", true, "", 0, false, 0, 0, 0, false);
            data.AddNewRepairs(1, 0, "", "ekran", null, new DateTime(2024, 5, 1), new DateTime(2024, 5, 8), true, false);
            data.AddNewRepairs(1, 1, "", "bateria", null, new DateTime(2024, 6, 1), new DateTime(2024, 6, 8), true, false);
            Scalar("INSERT INTO TB_Maintenance (IdMaintenance, IdEquipment, Name, StartMaintenance, Periodically, Read) VALUES (1, 1, 'Przegląd', '2024-05-01', 'False', 'False')");
            // Nulls in item 1's columns and in a repair's owner date must not stop those rows from
            // being copied.
            Scalar("UPDATE TB_EquipmentModel SET Receipt = NULL, Price = NULL, Person = NULL, Firm = NULL WHERE Id = 1");
            Scalar("UPDATE TB_Repairs SET DateOfRepairsByOwner = NULL WHERE IdRepair = 0");

            string copy = "Data Source=Kopia.db; Version=3;pooling=true;";
            CreateDataBaseModel copyDB = new CreateDataBaseModel(Db);
            copyDB.CreateNewDBAndTable(copy, "Kopia.db", true);
            CopyTables(copyDB, copy);

            Assert.Equal(2L, Scalar("SELECT count(*) FROM TB_EquipmentModel", copy));
            // The comma price arrives in the copy as a SQLite real, not as text.
            Assert.Equal("real", Scalar("SELECT typeof(Price) FROM TB_EquipmentModel WHERE Id = 2", copy));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM TB_Repairs", copy));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Maintenance", copy));
        }

        [Fact]
        public void DuplicateCopiesTheItemItsRepairsAndItsInsuranceDocument()
        {
            byte[] policy = { 37, 80, 68, 70 };
            AddItem(1, "Laptop", new DateTime(2024, 3, 10), 24, insurance: true);
            DataBaseModel data = new DataBaseModel(Db);
            data.AddNewInsurance(1, "PZU", "", policy, new DateTime(2024, 3, 10), new DateTime(2025, 3, 9), "", "P-1", 12);
            data.AddNewRepairs(1, 0, "", "ekran", null, new DateTime(2024, 5, 1), new DateTime(2024, 5, 8), true, true);
            PrimaryWindowViewModel primary = new PrimaryWindowViewModel();
            // Selects item 1 at list position 0, which is the item ButtonDuplicateClick copies.
            primary.EquipmentModelsSelectionChanged(1, 0);

            primary.ButtonDuplicateClick();

            DataBaseModel copy = new DataBaseModel(Db);
            copy.GetSelectedData(2);
            Assert.Equal("Laptop", copy.Name);
            Assert.Equal(new DateTime(2024, 3, 10), copy.PurchaseDate);
            // The copy takes the next free id, 2, and gets its own repair row that keeps the 1 May
            // dispatch date.
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Repairs WHERE Id = 2"));
            Assert.Equal(new DateTime(2024, 5, 1), Convert.ToDateTime(Scalar("SELECT DateDispatchToGuarantor FROM TB_Repairs WHERE Id = 2")));
            copy.GetInsurance(2);
            // The policy document's bytes are carried over unchanged.
            Assert.Equal(policy, copy.InsuranceDocuments);
        }

        [Fact]
        public void LifetimeCopyStaysUnderWarrantyAndIsNeverTheNearestEnd()
        {
            AddItem(1, "Radio", new DateTime(2015, 1, 1), 12);
            // As the form saves a lifetime item.
            new DataBaseModel(Db).AddNew(2, "Zegarek", "M1", "P1", Recent, Recent, 0, 0, 0, true, "Dożywotnia gwarancja", 1, "100", "SN", "",
                false, 0, 0, "", "", true, "", 0, false, 1, 0, 0, false);
            // Selects the lifetime item, id 2 at list position 1, and duplicates it as id 3.
            PrimaryWindowViewModel primary = new PrimaryWindowViewModel();
            primary.EquipmentModelsSelectionChanged(2, 1);
            primary.ButtonDuplicateClick();

            // A fresh view model recomputes the statuses and the notice from the database.
            primary = new PrimaryWindowViewModel();

            // The lifetime item and its copy both get status 1, the same code that the plain
            // insured-free item within warranty got in the status test.
            Assert.Equal(1, Status(2));
            Assert.Equal(1, Status(3));
            // Neither lifetime item, nor the item whose warranty expired, counts as ending soon,
            // so the notice shows the text for an empty list.
            Assert.Equal("Brak obiektów w bazie, którym niedługo skończy się gwarancja.", primary.Notice);
        }

        [Fact]
        public void DuplicateCopiesOnlyTheOriginalsPolicies()
        {
            DataBaseModel data = new DataBaseModel(Db);
            AddItem(1, "Laptop", Recent, 24, insurance: true);
            AddItem(2, "Rower", Recent, 24, insurance: true);
            AddItem(3, "Radio", Recent, 24);
            data.AddNewInsurance(1, "PZU", "", new byte[] { 37, 80, 68, 70 }, Recent, Recent.AddMonths(12), "", "P-1", 12);
            data.AddNewInsurance(2, "PZU", "", null, Recent, Recent.AddMonths(12), "", "P-2", 12);
            PrimaryWindowViewModel primary = new PrimaryWindowViewModel();

            // Each item is duplicated in turn, so the copies take ids 4, 5 and 6.
            foreach (int id in new[] { 1, 2, 3 })
            {
                primary.EquipmentModelsSelectionChanged(id, id - 1);
                primary.ButtonDuplicateClick();
            }

            // The two original policies plus copies for items 1 and 2; item 3 had no policy, so
            // its copy gets none.
            Assert.Equal(4L, Scalar("SELECT count(*) FROM TB_Insurance"));
            Assert.Equal("P-2", Scalar("SELECT PolicyNumber FROM TB_Insurance WHERE Id = 5"));
            // Id 5 is item 2's copy: it has its own policy number and no document, so item 1's
            // document did not pass into it.
            Assert.Equal(DBNull.Value, Scalar("SELECT Documents FROM TB_Insurance WHERE Id = 5"));
        }

        [Fact]
        public void ListsReadTwiceHoldEachRowOnce()
        {
            DataBaseModel data = new DataBaseModel(Db);
            PersonDataBaseModel persons = new PersonDataBaseModel(Db);
            AddItem(1, "Laptop", Recent, 24);
            persons.AddNewPerson("Jan", "Kowalski", "", "", "", "", "");

            // A first read fills the lists, and the asserts below read them a second time.
            data.EquipmentModelAllList();
            persons.GetListOfPerson();

            // The second read still holds the one item and the one person, not each of them twice.
            Assert.Single(data.EquipmentModelAllList());
            Assert.Equal(new[] { "Jan Kowalski" }, persons.GetListOfPerson());
        }

        [Fact]
        public void CheckRecreatesAMissingTable()
        {
            Scalar("DROP TABLE TB_Firm");

            // The check recreates the dropped table and reports true.
            Assert.True(new CheckDataBaseModel(Db).CheckExistsTB_Firm());

            Assert.Equal(0L, Scalar("SELECT count(*) FROM TB_Firm"));
            // With the table already in place, the check also returns true.
            Assert.True(new CheckDataBaseModel(Db).CheckExistsTB_Firm());
        }

        [Fact]
        public void CheckAddsTheMissingInsuranceColumns()
        {
            Scalar("DROP TABLE TB_Insurance");
            // An older, three-column shape of the table, holding one row.
            Scalar("CREATE TABLE TB_Insurance (Id INT NOT NULL, Underwriter VARCHAR (50), StartDateInsurance DATE NOT NULL)");
            Scalar("INSERT INTO TB_Insurance VALUES (1, 'PZU', '2024-03-10')");

            new CheckDataBaseModel(Db).CheckExistsTB_Insurance();

            Assert.True(new CheckDataBaseModel(Db).CheckExistsTB_Insurance());
            // The check brings the table up to nine columns.
            Assert.Equal(9L, Scalar("SELECT count(*) FROM pragma_table_info('TB_Insurance')"));
        }

        [Fact]
        public void ChoosingARepairWithoutADocumentShowsNone()
        {
            DataBaseModel data = new DataBaseModel(Db);
            // Only the first repair has a document.
            data.AddNewRepairs(1, 0, "", "ekran", new byte[] { 1, 2 }, Recent, Recent, true, true);
            data.AddNewRepairs(1, 1, "", "bateria", null, Recent, Recent, true, true);
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            form.ID = 0;

            form.SelectRepairsSelectedChanged("ekran");
            Assert.True(form.ManagementDocumentsRepairsVisibility);
            // Switching to a repair without a document must hide the document controls again, not
            // keep the state left by the previous repair.
            form.SelectRepairsSelectedChanged("bateria");

            Assert.False(form.ManagementDocumentsRepairsVisibility);
        }

        /// <summary>
        /// Copies every table in the order that backup and restore both use, ending with the
        /// indexes; target is the connection string of the database being written.
        /// </summary>
        static void CopyTables(CreateDataBaseModel model, string target)
        {
            model.CreateCopyEquipment(target);
            model.CreateCopyType(target);
            model.CreateCopyTypeOfWarranty(target);
            model.CreateCopyFilter(target);
            model.CreateCopyInsurance(target);
            model.CreateCopyReceipt(target);
            model.CreateCopyRepairs(target);
            model.CreateCopyStatus(target);
            model.CreateCopyPerson(target);
            model.CreateCopyVersion(target);
            model.CreateCopyInterval(target);
            model.CreateCopyFirm(target);
            model.CreateCopyMaintenance(target);
            model.CreateIndex(target);
        }

        /// <summary>
        /// Reads one item's status code as an int, whatever numeric type SQLite hands back.
        /// </summary>
        static int Status(int id)
        {
            return Convert.ToInt32(Scalar("SELECT StatusOfEquipment FROM TB_EquipmentModel WHERE Id = " + id));
        }
    }
}
