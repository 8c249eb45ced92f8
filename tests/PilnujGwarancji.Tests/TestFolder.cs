using System;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PilnujGwarancji.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PilnujGwarancji.Tests
{
    /// <summary>
    /// Data.db and log.log are relative, so each test runs in a fresh folder made current.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        protected const string Db = "Data Source=Data.db; Version=3;pooling=true;";
        readonly string previous = Directory.GetCurrentDirectory();
        readonly string folder = Path.Combine(Path.GetTempPath(), "pg-" + Guid.NewGuid().ToString("N"));

        protected TestFolder()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        public virtual void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            SQLiteConnection.ClearAllPools();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The schema and lookup rows, made by the program's own models.
        /// </summary>
        protected static void CreateDataBase()
        {
            new CreateDataBaseModel(Db).CreateNewDBAndTable(Db, "Data.db", true);
            AddDataToDataBaseModel add = new AddDataToDataBaseModel(Db);
            add.AddDataToSL_Filter();
            add.AddDataToSL_Status();
            add.AddDataToSL_Type();
            add.AddDataToSL_TypeOfWarranty();
        }

        /// <summary>
        /// An active item of the given type with a warranty of the given months from purchase.
        /// </summary>
        protected static void AddItem(int id, string name, DateTime purchase, int months, bool insurance = false, int type = 1, int receipt = 0)
        {
            new DataBaseModel(Db).AddNew(id, name, "M1", "P1", purchase, purchase, months, 0, 0, false,
                purchase.AddMonths(months).AddDays(-1).ToShortDateString(), type, "100", "SN", "", false, 0, 0,
                "", "", true, "", receipt, insurance, 0, 0, 0, false);
        }

        /// <summary>
        /// A blank PNG of the given size.
        /// </summary>
        protected static byte[] Image(int width, int height)
        {
            using (Bitmap bitmap = new Bitmap(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        protected static object Scalar(string sql, string db = Db)
        {
            using (SQLiteConnection con = new SQLiteConnection(db))
            {
                con.Open();
                return new SQLiteCommand(sql, con).ExecuteScalar();
            }
        }
    }
}
