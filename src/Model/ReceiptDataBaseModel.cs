/*
 * Stores receipt images in the TB_Receipt table of a SQLite database and reads them back by ID, by
 * content or as lists. Each method opens its own connection from the connection string given to
 * the constructor and runs its statements. Database exceptions are caught and logged through
 * TryProblems with a fixed code, so callers get a fallback result instead of an exception.
 * AddReceipt takes its new ID from GetLastIDReceipt. DeleteReceipt first counts TB_EquipmentModel
 * rows that point at the receipt. Successful adds, deletes and updates raise ChangedDataBase so
 * that listeners can reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using Caliburn.Micro;
using PilnujGwarancji.ViewModels;
using PilnujGwarancji.Classes;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// No connection is kept between calls. The only state is the connection string and the two
    /// collections that the list methods fill.
    /// </summary>
    internal class ReceiptDataBaseModel
    {
        /// <summary>
        /// Holds a full SQLite connection string, not a file path. The default names Data.db with
        /// pooling on, so repeated opens can reuse a pooled connection.
        /// </summary>
        private string Path;
        /// <summary>
        /// Filled by GetReceiptList and handed to the caller as this same instance. It is never
        /// cleared, so a second call on one object appends every row again after the rows from the
        /// first call.
        /// </summary>
        private BindableCollection<ReceiptModel> ReceiptList { get; set; } = new BindableCollection<ReceiptModel>();
        /// <summary>
        /// Plays the same role for GetReceiptThumbnailList: one shared instance that only grows.
        /// </summary>
        private BindableCollection<ReceiptModel> ReceiptThumbnailList { get; set; } = new BindableCollection<ReceiptModel>();

        /// <summary>
        /// Whatever connection string is passed here is used by every method of the class.
        /// </summary>
        public ReceiptDataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }
        /// <summary>
        /// RETURN MAX ID
        /// </summary>
        public int GetLastIDReceipt()
        {
            // Starts at 0, so a failed read returns 0.
            int id = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    // Sorting in descending order puts the highest ID first, so only one row is
                    // read; for IDs 3, 7 and 5 the result is 7. With an empty table Read returns
                    // false and the column lookup throws. The catch then returns 0, which makes
                    // AddReceipt use ID 1.
                    string cmd = "SELECT IdReceipt FROM TB_Receipt ORDER BY IdReceipt DESC";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        comm.Connection.Open();
                        // CloseConnection makes closing the reader also close the connection.
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            sqlite_datareader.Read();
                            // The value passes through ToString before Convert.ToInt32, so a
                            // stored 7 becomes "7" and parses back to 7.
                            id = Convert.ToInt32(sqlite_datareader["IdReceipt"].ToString());
                            sqlite_datareader.Close();
                        }
                        comm.Connection?.Close();
                    }
                }
                return id;
            }
            catch (Exception ex)
            {
                // The error is logged, and the initial 0 is still returned.
                TryProblems save = new TryProblems(ex, "B200");
                save.Save();

                return id;
            }
        }
        /// <summary>
        /// Loads every stored image and compares it byte by byte with receiptBytes, so the cost
        /// grows with the number and size of stored receipts. A null receiptBytes makes
        /// SequenceEqual throw, which ends in the catch and returns false.
        /// </summary>
        public bool ReceiptAlreadyExists(byte[] receiptBytes)
        {
            bool exists = false;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    // The IS NOT NULL filter and the DBNull check below both skip rows that have
                    // no image.
                    string cmd = "SELECT Receipt FROM TB_Receipt WHERE Receipt IS NOT NULL";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        comm.Connection.Open();
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                if (sqlite_datareader["Receipt"] != DBNull.Value)
                                {
                                    // Receipts count as equal when their bytes are equal. The loop
                                    // keeps reading after a match, and later rows cannot reset
                                    // exists to false.
                                    if(((byte[])sqlite_datareader["Receipt"]).SequenceEqual(receiptBytes))
                                    {
                                        exists = true;
                                    }
                                }
                            }
                            sqlite_datareader.Close();
                        }
                        comm.Connection?.Close();
                    }
                }
                return exists;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B201");
                save.Save();

                // A failed read reports false, the same as no match, so callers cannot tell the
                // two apart.
                return exists = false;
            }
        }
        /// <summary>
        /// Adding receipt to database
        /// </summary>
        public int AddReceipt(string Name, Byte[] Receipt, Byte[] ReceiptThumbnail)
        {
            // The new ID is the current maximum plus one, read on a separate connection before the
            // insert. With IDs 1, 4 and 9 stored, the new row gets 10. If GetLastIDReceipt fails
            // it yields 0, so the insert uses 1.
            int id = GetLastIDReceipt();
            id++;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    // The ID goes into the SQL text as a number, while the name and both images
                    // are passed as parameters.
                    String cmd = "insert into TB_Receipt (IdReceipt, Name, Receipt, ReceiptThumbnail)  values (" + id + ",@name,@img,@smallImg)";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        // The name is trimmed and every apostrophe is replaced with ʻ before it is
                        // stored, so " Shop's TV " is stored as "Shopʻs TV". A null Name throws
                        // here and lands in the catch.
                        comm.Parameters.AddWithValue("@name", Name.Trim().Replace("'", "ʻ"));
                        // Each binary parameter takes the byte length as its size. A null Receipt
                        // or ReceiptThumbnail throws on Length and ends in the catch.
                        comm.Parameters.Add("@img", DbType.Binary, Receipt.Length);
                        comm.Parameters["@img"].Value = Receipt;
                        comm.Parameters.Add("@smallImg", DbType.Binary, ReceiptThumbnail.Length);
                        comm.Parameters["@smallImg"].Value = ReceiptThumbnail;
                        comm.ExecuteNonQuery();
                    }
                }
                // Raised only after the insert ran without an exception. The null-conditional call
                // allows there to be no subscribers.
                ChangedDataBase?.Invoke();
                return id;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B203");
                save.Save();
                // Unlike the read methods, a failed insert also opens a modal dialog through the
                // Caliburn.Micro WindowManager. ShowDialog blocks until the user closes it.
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Błąd podczas dodawania paragonu!", "Problem z paragonem", MessageBoxModel.Info);
                WindowManager manager = new WindowManager();
                manager.ShowDialog(messageBox);
                // 0, no receipt, is returned on failure, after the error is logged and shown to
                // the user.
                return 0;
            }
        }
        /// <summary>
        /// Returns the ID of the receipt with the given content.
        /// </summary>
        public int GetIDReceipt(Byte[] Receipt)
        {
            // Stays 0 when no stored receipt matches.
            int id = 0;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    // Reads every row and compares the images in memory, because no WHERE clause
                    // narrows the query.
                    String cmd = "SELECT IdReceipt, Receipt FROM TB_Receipt";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {

                            while (sqlite_datareader.Read())
                            {
                                if (sqlite_datareader["Receipt"] != DBNull.Value)
                                {
                                    if (((Byte[])sqlite_datareader["Receipt"]).SequenceEqual(Receipt))
                                    {
                                        // Each match overwrites id, so when two stored receipts
                                        // hold identical bytes, the one read last wins. A null
                                        // Receipt argument makes SequenceEqual throw, and the
                                        // catch returns 0.
                                        id = Convert.ToInt32(sqlite_datareader["IdReceipt"]);
                                    }
                                }
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                return id;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B204");
                save.Save();
                return 0;
            }

        }
        /// <summary>
        /// Getting Receipt for edit.
        /// </summary>
        public Byte[] GetReceipt(int IdReceipt)
        {
            // Null is returned both when no row has this ID and when that row's Receipt column is
            // NULL.
            Byte[] image = null;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    // IdReceipt is an int, so the text appended to the query is a plain number.
                    String cmd = "SELECT Receipt FROM TB_Receipt Where IdReceipt = " + IdReceipt;
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            // The loop accepts any number of rows. If several rows share the ID,
                            // the last non-null image is the one returned.
                            while (sqlite_datareader.Read())
                            {
                                if (sqlite_datareader["Receipt"] != DBNull.Value)
                                {
                                    image = (Byte[])sqlite_datareader["Receipt"];

                                }
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                return image;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B205");
                save.Save();
                return null;
            }
        }
        /// <summary>
        /// Works like GetReceipt but reads the ReceiptThumbnail column and logs under its own code.
        /// </summary>
        public Byte[] GetReceiptThumbnail(int IdReceipt)
        {
            Byte[] image = null;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    String cmd = "SELECT ReceiptThumbnail FROM TB_Receipt Where IdReceipt = " + IdReceipt;
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                if (sqlite_datareader["ReceiptThumbnail"] != DBNull.Value)
                                {
                                    image = (Byte[])sqlite_datareader["ReceiptThumbnail"];

                                }
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                return image;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B432");
                save.Save();
                return null;
            }
        }
        /// <summary>
        /// Getting name of receipt for edit.
        /// </summary>
        public string GetNameReceipt(int IdReceipt)
        {
            // Starts empty and is returned unchanged when reading fails.
            string Name ="";
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    String cmd = "SELECT Name FROM TB_Receipt Where IdReceipt = " + IdReceipt;
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        comm.Connection.Open();
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            // Read is not checked. For an unknown ID there is no row, so the
                            // column lookup throws and the catch returns "". A NULL name comes
                            // back as DBNull, whose ToString is also empty.
                            sqlite_datareader.Read();
                            Name = sqlite_datareader["Name"].ToString();
                            sqlite_datareader.Close();
                        }
                        comm.Connection?.Close();
                    }
                }
                return Name;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B206");
                save.Save();
                return Name;
            }
        }
        /// <summary>
        /// Delete receipt
        /// </summary>
        public bool DeleteReceipt(int Id, bool add = false, bool edit = false)
        {
            bool deleted = false;
            // -1 marks that no count was read. It can reach the checks below only if the count row
            // is missing, and then it matches neither delete branch.
            int CountIdReceipt = -1;
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    // Counts the TB_EquipmentModel rows whose Receipt column holds this receipt
                    // ID. That count decides whether the receipt may be removed.
                    String cmd = "SELECT COUNT(Id) as Count FROM TB_EquipmentModel Where Receipt = " + Id;
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        comm.Connection.Open();
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            sqlite_datareader.Read();
                            if (sqlite_datareader.HasRows)
                            {
                                CountIdReceipt = Convert.ToInt32(sqlite_datareader["Count"]);
                            }
                            sqlite_datareader.Close();
                        }
                        comm.Connection?.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B207");
                save.Save();
                // If counting fails, nothing is deleted and false is returned.
                return false;
            }
            // No item uses the receipt, so it is deleted whatever add and edit say.
            if(CountIdReceipt == 0)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(Path))
                    {
                        // A DELETE for an ID that has no row still runs without an exception, so
                        // it also counts as deleted.
                        string cmd = "DELETE FROM TB_Receipt WHERE IdReceipt = " + Id;
                        using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                        {
                            comm.Connection.Open();
                            comm.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                    ChangedDataBase?.Invoke();
                    deleted = true;
                }
                catch (Exception ex)
                {
                    TryProblems save = new TryProblems(ex, "B208");
                    save.Save();
                    return false;
                }
            }
            else
            {
                // A count of 1 lets the receipt go only in edit, when that one item is the item
                // being edited. With any other count, or outside that, the receipt stays.
                if (CountIdReceipt == 1 && edit)
                {
                    try
                    {
                        using (SQLiteConnection conn = new SQLiteConnection(Path))
                        {
                            string cmd = "DELETE FROM TB_Receipt WHERE IdReceipt = " + Id;
                            using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                            {
                                comm.Connection.Open();
                                comm.ExecuteNonQuery();
                                conn.Close();
                            }
                        }
                        ChangedDataBase?.Invoke();
                        deleted = true;
                    }
                    catch (Exception ex)
                    {
                        TryProblems save = new TryProblems(ex, "B208");
                        save.Save();
                        return false;
                    }
                }
                else
                {
                    // The dialog appears only for a plain delete; with add or edit set, the
                    // refusal is silent. For example, ID 5 used by 2 items with edit set to true
                    // returns false and shows no dialog. This dialog code sits outside any try
                    // block.
                    if (!add && !edit)
                    {
                        MessageBoxViewModel messageBox = new MessageBoxViewModel("Nie można usunąć dowodu zakupu, jest on używany przez więcej niż 1 przedmiot!", "Nie usunięto dowodu zakupu!", MessageBoxModel.Info);
                        WindowManager manager = new WindowManager();
                        manager.ShowDialog(messageBox);
                    }
                }
            }
            // True only when a DELETE ran without an exception.
            return deleted;
        }
        /// <summary>
        /// Update Receipt
        /// </summary>
        public void UpdateReceipt(int Id, string name, Byte[] receipt)
        {
            // A null receipt means the stored image and thumbnail are kept and only the name
            // changes.
            if (receipt == null)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(Path))
                    {
                        conn.Open();
                        string cmd = "UPDATE TB_Receipt SET Name = @name WHERE IdReceipt = " + Id + ";";
                        using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                        {
                            // The name gets the same trim and apostrophe replacement as in
                            // AddReceipt. A null name throws and is only logged.
                            comm.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                            comm.ExecuteNonQuery();
                        }
                        conn.Close();
                    }
                    ChangedDataBase?.Invoke();
                }
                catch (Exception ex)
                {
                    // Failures are only logged. The method returns nothing, so callers get no sign
                    // of them, and ChangedDataBase is not raised.
                    TryProblems save = new TryProblems(ex, "B209");
                    save.Save();
                }
            }
            else
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(Path))
                    {
                        conn.Open();
                        // The image and the thumbnail are replaced together, so they stay
                        // consistent with each other.
                        string cmd = "UPDATE TB_Receipt SET Name = @name, Receipt = @img, ReceiptThumbnail = @smallImg WHERE IdReceipt = " + Id + ";";
                        using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                        {
                            comm.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                            comm.Parameters.Add("@img", DbType.Binary, receipt.Length);
                            comm.Parameters["@img"].Value = receipt;
                            // The thumbnail follows the image, made as AddReceiptViewModel makes it.
                            comm.Parameters.AddWithValue("@smallImg", new ChangeImageSize().ChangeImage(receipt, 400));
                            comm.ExecuteNonQuery();
                        }
                        conn.Close();
                    }
                    ChangedDataBase?.Invoke();
                }
                catch (Exception ex)
                {
                    TryProblems save = new TryProblems(ex, "B210");
                    save.Save();
                }
            }
        }
        /// <summary>
        /// Getting List of Receipts
        /// </summary>
        public BindableCollection<ReceiptModel> GetReceiptList()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    // Loads full images, not thumbnails, for every receipt.
                    string cmd = "SELECT IdReceipt, Name, Receipt FROM TB_Receipt";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                // The inner try means a row that fails to convert is logged and
                                // skipped, while the remaining rows still load.
                                try
                                {
                                    // Rows with a NULL image are left out of the list.
                                    if (sqlite_datareader["Receipt"] != DBNull.Value)
                                    {
                                        ReceiptList.Add(new ReceiptModel
                                        {
                                            Id = Convert.ToInt32(sqlite_datareader["IdReceipt"]),
                                            Name = sqlite_datareader["Name"].ToString(),
                                            Receipt = (Byte[])sqlite_datareader["Receipt"],
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    TryProblems save = new TryProblems(ex, "B211");
                                    save.Save();
                                }
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                // Returns the field itself, so the caller and later calls share and extend one
                // collection.
                return ReceiptList;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B212");
                save.Save();
                // Null, not an empty collection, signals that the query itself failed, so callers
                // must check for it.
                return null;
            }
        }
        /// <summary>
        /// Follows the same pattern as GetReceiptList but loads thumbnails. Each thumbnail goes
        /// into the Receipt property of ReceiptModel, because that model has no separate thumbnail
        /// property.
        /// </summary>
        public BindableCollection<ReceiptModel> GetReceiptThumbnailList()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    string cmd = "SELECT IdReceipt, Name, ReceiptThumbnail FROM TB_Receipt";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                try
                                {
                                    if (sqlite_datareader["ReceiptThumbnail"] != DBNull.Value)
                                    {
                                        ReceiptThumbnailList.Add(new ReceiptModel
                                        {
                                            Id = Convert.ToInt32(sqlite_datareader["IdReceipt"]),
                                            Name = sqlite_datareader["Name"].ToString(),
                                            Receipt = (Byte[])sqlite_datareader["ReceiptThumbnail"],
                                        });
                                    }
                                }
                                catch (Exception ex)
                                {
                                    TryProblems save = new TryProblems(ex, "B433");
                                    save.Save();
                                }
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                return ReceiptThumbnailList;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B434");
                save.Save();
                return null;
            }
        }
        //some events
        public event ChangeInDataBase ChangedDataBase;
        /// <summary>
        /// Parameterless callback type for ChangedDataBase. The event is raised after AddReceipt, a
        /// successful DeleteReceipt and a successful UpdateReceipt. Subscribers learn only that
        /// TB_Receipt changed, not which row.
        /// </summary>
        public delegate void ChangeInDataBase();
    }
}
