/*
 * Seeds the lookup tables of a SQLite database with fixed rows and keeps a version record in
 * TB_Version up to date. Each method opens its own connection from the connection string in Path
 * and runs its statements. On any exception it builds a Classes.TryProblems with its own code and
 * calls Save, so no method throws to its caller. The four SL_ seeding methods insert literal rows
 * with hard-coded ids. AddDataToTB_Version first reads the stored version row, then either updates
 * that row or inserts the first one.
 */
using System;
using System.Data.SQLite;

namespace PilnujGwarancji.Model
{
    class AddDataToDataBaseModel
    {
        /// <summary>
        /// Holds a full SQLite connection string, not a file path; every method opens a fresh
        /// connection with it.
        /// </summary>
        private string Path;

        /// <summary>
        /// The default points at Data.db with pooling on, the same string SettingsWindowViewModel
        /// passes to DataBaseModel.
        /// </summary>
        public AddDataToDataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        public void AddDataToSL_Filter()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(Path))
                {
                    connection.Open();

                    // One statement inserts three rows, each pairing a PLColumnName value with a
                    // ColumnName value.
                    string query = "INSERT INTO SL_Filter (PLColumnName, ColumnName) VALUES('Nazwa', 'Name'),('Model','Model'),('Producent','Producer')";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded under this method's code and not rethrown, so a failed
                // insert is invisible to the caller.
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B001");
                tryProblems.Save();
            }
        }

        public void AddDataToSL_Type()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(Path))
                {
                    connection.Open();

                    // Twelve rows with ids 0 to 11, inserted in one statement; the row with id 0
                    // is the parenthesised entry.
                    string query = "INSERT INTO SL_Type (Type, IdType) VALUES ('(nie dotyczy)',0),('AGD',1),('RTV',2),('Komputery',3),('Wyposażenie wnętrz',4),('AGD małe',5),('Fotooptyka',6),('Narzędzia',7),('Ogród',8),('Pojazdy',9),('Biżuteria',10),('Inne',11);";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B002");
                tryProblems.Save();
            }
        }

        public void AddDataToSL_Status()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(Path))
                {
                    connection.Open();

                    // Sixteen statuses with ids 0 to 15.
                    string query = "INSERT INTO SL_Status (Status, IdStatus) VALUES ('Nie dotyczy',0),('Gwarancja obowiązuje - aktywny',1),('Gwarancja obowiązuje - wyłączony',2),('W naprawie',3),('Po gwarancji - aktywny',4),('Po gwarancji - wyłączony',5),('Gwarancja na część - aktywny',6),('Gwarancja na część - wyłączony',7),('Na gwarancji oraz ubezpieczony - aktywny',8),('Na gwarancji oraz ubezpieczony - wyłączony',9),('Czynne ubezpieczenie obiektu po gwarancji - aktywny',10),('Czynne ubezpieczenie obiektu po gwarancji - wyłączony',11),('Upłynął czas trwania gwarancji i ubezpieczenia - aktywny',12),('Upłynął czas trwania gwarancji i ubezpieczenia - wyłączony',13),('Czynna gwarancja obiektu bez ubezpieczenia - aktywny',14),('Czynna gwarancja obiektu bez ubezpieczenia - wyłączony',15);";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B003");
                tryProblems.Save();
            }
        }

        public void AddDataToSL_TypeOfWarranty()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(Path))
                {
                    connection.Open();

                    // Four rows with ids 0 to 3.
                    string query = "INSERT INTO SL_TypeOfWarranty (TypeOfWarranty, IdTypeOfWarranty) VALUES ('Producenta',0),('Sprzedawcy',1),('Specjalna',2),('Inny',3);";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B004");
                tryProblems.Save();
            }
        }

        public void AddDataToSL_Interval()
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(Path))
                {
                    connection.Open();

                    // Ids here start at 1 rather than 0, so for four rows the ids run 1 to 4. The
                    // id column is named IdInverval, exactly as written in the query.
                    string query = "INSERT INTO SL_Interval (Interval, IdInverval) VALUES ('Dni',1),('Tygodnie',2),('Miesiące',3),('Lata',4);";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B360");
                // The error code here does not follow the B001 to B004 pattern of the other
                // seeding methods.
                tryProblems.Save();
            }
        }

        /// <summary>
        /// Writes the given database and program versions, choosing UPDATE or INSERT based on
        /// whether TB_Version already has a row.
        /// </summary>
        public void AddDataToTB_Version(string DBVersion, string PGVersion)
        {
            // These start as "no row found", so if the read below fails they stay that way and the
            // method falls through to the INSERT branch.
            bool ItsDBVersion = false;
            string OldPGVersion = "";
            string OldDBVersion = "";

            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(Path))
                {
                    string query = "SELECT DBVersion, PGVersion FROM TB_Version";
                    using (SQLiteCommand dbcmd = new SQLiteCommand(query, connection))
                    {
                        dbcmd.Connection.Open();
                        using (SQLiteDataReader reader = dbcmd.ExecuteReader())
                        {
                            // Read is called once before HasRows is checked, so only the first
                            // row's values are captured and any further rows are ignored.
                            reader.Read();
                            if (reader.HasRows)
                            {
                                ItsDBVersion = true;
                                OldDBVersion = reader["DBVersion"].ToString();
                                OldPGVersion = reader["PGVersion"].ToString();
                            }

                            reader.Close();
                        }
                        dbcmd.Connection?.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Example: if TB_Version cannot be queried, this records the exception,
                // ItsDBVersion stays false, and an INSERT is attempted next.
                Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B005");
                tryProblems.Save();
            }

            if (ItsDBVersion)
            {
                try
                {
                    using (SQLiteConnection connection = new SQLiteConnection(Path))
                    {
                        connection.Open();

                        // Rows are matched on the program version read earlier, so only rows still
                        // holding that old PGVersion are overwritten.
                        string query = "UPDATE TB_Version SET PGVersion = @PGVersion, DBVersion = @DBVersion WHERE PGVersion = @OldPGVersion";
                        using (SQLiteCommand command = new SQLiteCommand(query, connection))
                        {
                            // Values are trimmed and any straight apostrophe is replaced by ʻ
                            // before binding; for example " 2.1'a " is stored as "2.1ʻa". A null
                            // argument throws here and is recorded under code B006.
                            command.Parameters.AddWithValue("@PGVersion", PGVersion.Trim().Replace("'", "ʻ"));
                            command.Parameters.AddWithValue("@DBVersion", DBVersion.Trim().Replace("'", "ʻ"));
                            // The old version gets the same trim and replacement, so the WHERE
                            // clause only matches if the stored value was written the same way.
                            command.Parameters.AddWithValue("@OldPGVersion", OldPGVersion.Trim().Replace("'", "ʻ"));
                            command.ExecuteNonQuery();
                        }

                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B006");
                    tryProblems.Save();
                }
            }
            else
            {
                try
                {
                    using (SQLiteConnection connection = new SQLiteConnection(Path))
                    {
                        connection.Open();

                        // Reached when the table had no row or the read failed.
                        string query = "INSERT INTO TB_Version (PGVersion, DBVersion) VALUES (@PGVersion, @DBVersion);";
                        using (SQLiteCommand command = new SQLiteCommand(query, connection))
                        {
                            // A null argument throws here and is recorded under code B007.
                            command.Parameters.AddWithValue("@PGVersion", PGVersion.Trim().Replace("'", "ʻ"));
                            command.Parameters.AddWithValue("@DBVersion", DBVersion.Trim().Replace("'", "ʻ"));
                            command.ExecuteNonQuery();
                        }

                        connection.Close();
                    }
                }
                catch (Exception ex)
                {
                    Classes.TryProblems tryProblems = new Classes.TryProblems(ex, "B007");
                    tryProblems.Save();
                }
            }
        }
    }
}
