/*
 * Builds a SQLite database of warranty records and copies rows into it from the database reached
 * through the connection string in Path. CreateNewDBAndTable can create the file and then runs one
 * CREATE TABLE per table. ClearAll drops the same thirteen tables, and CreateIndex adds one index
 * to each. Each CreateCopy method reads one source table and inserts its rows one statement at a
 * time through a second connection string, so the target must already hold tables with these
 * columns. CREATE TABLE and CREATE INDEX fail on names that already exist, so a reused target
 * needs ClearAll first. ChangedDataBase fires after table creation and after indexing.
 */
using System.Data.SQLite;
using System;
using Caliburn.Micro;
using PilnujGwarancji.Classes;
using PilnujGwarancji.ViewModels;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Holds the source connection string and two byte-array buffers. It offers three kinds of work
    /// on a target given by its own connection string: creating the schema, removing tables and
    /// adding indexes, and copying table by table. No method keeps a connection open between calls;
    /// each opens its own, and a using block closes it. Every failure path passes the exception and
    /// a short code to TryProblems.Save. The copy methods then also show a modal dialog through
    /// Caliburn.Micro's WindowManager, so such a call does not return until the user closes that
    /// dialog.
    /// </summary>
    class CreateDataBaseModel
    {
        /// <summary>
        /// Connection string of the source database. Only the CreateCopy methods read it.
        /// CreateNewDBAndTable, ClearAll and CreateIndex work on the connection string passed to
        /// them, so Path is never the target of a schema change in this class.
        /// </summary>
        private string Path;
        public byte[] Receipt;
        public byte[] ReceiptThumbnail;

        /// <summary>
        /// DBPath is a full connection string, not a file path. The default names Data.db, which
        /// SQLite resolves against the process's current directory, and turns pooling on so later
        /// opens with the same string can reuse closed connections.
        /// </summary>
        public CreateDataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        /// <summary>
        /// A date column's value as yyyy-MM-dd text, or NULL when it holds none.
        /// </summary>
        static object IsoDate(object value)
        {
            // Returning DBNull.Value unchanged lets AddWithValue bind SQL NULL; Convert.ToDateTime
            // would throw on it. Any other value goes through Convert.ToDateTime, so a DateTime is
            // formatted directly and a string must parse as a date or the call throws.
            return value == DBNull.Value ? value : Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Sets up an empty target: it can create the file, then runs the thirteen CREATE TABLE
        /// statements in turn on one connection. dataSource is the connection string used to open
        /// the database, while filePath is only the file handed to CreateFile, so the two must name
        /// the same file for the tables to land in the new file. Each statement has its own try, so
        /// a table that already exists or a statement that fails is passed to TryProblems and the
        /// next table is still attempted. The method then raises ChangedDataBase and returns true
        /// on every path that gets that far.
        /// </summary>
        public bool CreateNewDBAndTable(string dataSource, string filePath = "", bool createFile = true)
        {
            // With createFile false, filePath is not used, and the tables go into whatever
            // database dataSource opens, including a file that already exists.
            if (createFile)
            {
                // CreateFile runs before any connection opens. An exception here is not caught in
                // this method, so it reaches the caller and nothing else runs.
                SQLiteConnection.CreateFile(filePath);
            }

            // dataSource must be a connection string in the same form as the constructor's
            // default, not a bare file name.
            using (var conn = new SQLiteConnection(dataSource))
            {
                // Open is outside every try block. If it throws, the caller gets the exception, no
                // table is attempted and ChangedDataBase is not raised.
                conn.Open();

                //Tworzenie tabeli z przedmiotami gwarancyjnymi
                const string createSqlEquipment = "CREATE TABLE TB_EquipmentModel (" +
                    "Id INT PRIMARY KEY NOT NULL, Name VARCHAR (50) NOT NULL, " +
                    "Model VARCHAR (30), Producer VARCHAR (50), PurchaseDate DATE NOT NULL, " +
                    "StartWarrantyDate DATE NOT NULL, WarrantyPeriod NUMERIC (3) DEFAULT (0), " +
                    "WarrantyPeriodDay NUMERIC (3) DEFAULT (0), WarrantyPeriodYear NUMERIC (3) DEFAULT (0)," +
                    " LifeTimeWarranty BOOLEAN DEFAULT False, EndOfWarranty DATE NOT NULL, " +
                    "Type INT NOT NULL, Price NUMERIC (10, 2), SerialNumber VARCHAR (30), " +
                    "WhatIsIncludedInWarranty VARCHAR (100), ExtendedWarranty BOOLEAN, " +
                    "TimeExtendedWarranty NUMERIC (5), TypeOfWarranty INT NOT NULL, " +
                    "Accessories VARCHAR (100), Comment VARCHAR (200), Active BOOLEAN, " +
                    "WhereIsReceipt VARCHAR (50), Receipt INT, Insurance BOOLEAN, " +
                    "StatusOfEquipment INT NOT NULL DEFAULT(0), Person INT, Firm INT, WhetherIsWarrantyCard BOOLEAN" +
                    "); ";

                // Id is declared INT PRIMARY KEY, which SQLite treats as an ordinary unique key
                // rather than an alias of the rowid, so inserting a second row with the same Id
                // fails; CreateCopyEquipment catches that per row under B183. The seven NOT NULL
                // columns without a default must be supplied by every insert into this table.
                try
                {
                    using (var command = new SQLiteCommand(createSqlEquipment, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    // The short code goes with the exception to TryProblems. After Save, the
                    // method carries on with the next CREATE rather than stopping, so it can end
                    // with only some tables made.
                    TryProblems issue = new TryProblems(ex, "B172");
                    issue.Save();
                }

                //Tworzenie tabeli ze Slownikiem z typami przedmiotow gwarancjynych 
                const string createSqlType = "CREATE TABLE SL_Type (" +
                    "IdType INT PRIMARY KEY NOT NULL," +
                    "Type VARCHAR(50))";

                // SL_Type has IdType as its unique key, so CreateCopyType fails on a repeated
                // IdType. There, one failing row ends the whole copy.
                try
                {
                    using (var command = new SQLiteCommand(createSqlType, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B173");
                    issue.Save();
                }

                // Tworzenie tabeli ze Slownikiem z rodzajami gwarancji
                const string createSqlTypeOfWarranty = "CREATE TABLE SL_TypeOfWarranty (" +
                    "IdTypeOfWarranty INT PRIMARY KEY NOT NULL, " +
                    "TypeOfWarranty VARCHAR(50))";

                // Same shape as SL_Type: IdTypeOfWarranty is the unique, non-null key, and the
                // text column may be NULL.
                try
                {
                    using (var command = new SQLiteCommand(createSqlTypeOfWarranty, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B174");
                    issue.Save();
                }

                //Tworzenie tabeli ze Slownikiem kolumn przedmiotów gwarancyjnych
                const string createSqFilter = "CREATE TABLE SL_Filter (" +
                    "ColumnName VARCHAR (50) NOT NULL, " +
                    "PLColumnName VARCHAR (50) NOT NULL)";

                // SL_Filter has no key at all, so identical ColumnName and PLColumnName pairs can
                // be stored more than once. Both columns reject NULL, which CreateCopyFilter meets
                // because ToString turns a NULL into empty text.
                try
                {
                    using (var command = new SQLiteCommand(createSqFilter, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B176");
                    issue.Save();
                }

                //Tworzenie tabeli z wersjami aplikacji i bazy danych
                const string createSqlVersion = "CREATE TABLE TB_Version (" +
                    "DBVersion VARCHAR (100), PGVersion VARCHAR(30))";

                // TB_Version has neither a key nor NOT NULL, so any number of rows are accepted.
                // CreateIndex later adds a non-unique index on PGVersion.
                try
                {
                    using (var command = new SQLiteCommand(createSqlVersion, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B177");
                    issue.Save();
                }

                //Tworzenie tabeli z ubezpieczeniami
                const string createSqlInsurance = "CREATE TABLE TB_Insurance (" +
                    "Id INT NOT NULL, Underwriter VARCHAR (50), StartDateInsurance DATE NOT NULL, " +
                    "InsurancePeriod NUMERC (3) NOT NULL, EndOfInsurance DATE NOT NULL, " +
                    "AdditionalInformation VARCHAR (200), InsuranceCoverage VARCHAR (300), " +
                    "Documents BLOB, PolicyNumber VARCHAR (50));";

                // Id here is neither unique nor a key, so several insurance rows can share one Id.
                // SQLite does not enforce declared lengths such as VARCHAR (50), so longer text is
                // stored as given in this table and every other one. Documents is the only blob
                // column and may be NULL.
                try
                {
                    using (var command = new SQLiteCommand(createSqlInsurance, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B178");
                    issue.Save();
                }

                //Tworzenie tabeli z paragonami
                const string createSqlReceipt = "CREATE TABLE TB_Receipt (" +
                    "IdReceipt INT PRIMARY KEY NOT NULL, Name VARCHAR (20) NOT NULL, " +
                    "Receipt BLOB NOT NULL, ReceiptThumbnail BLOB);";

                // Receipt is declared BLOB NOT NULL, while ReceiptThumbnail may be NULL, and
                // CreateCopyReceipt writes a row with or without a thumbnail to match. IdReceipt
                // is the unique key.
                try
                {
                    using (var command = new SQLiteCommand(createSqlReceipt, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B179");
                    issue.Save();
                }

                //Tworzenie tabeli z naprawami
                const string createSqlRepairs = "CREATE TABLE TB_Repairs (" +
                    "Id INT NOT NULL, IdRepair INT PRIMARY KEY NOT NULL, " +
                    "WhyItWasUnderRepair VARCHAR (500), Name VARCHAR (20), " +
                    "Documents BLOB, DateDispatchToGuarantor DATE, DateOfRepairsByOwner DATE, " +
                    "CalculateTimeWithoutAccessToObject BOOLEAN DEFAULT True, IsEquipmentComeBack BOOLEAN); ";

                // In TB_Repairs the unique key is IdRepair, and Id may repeat across repairs. The
                // DEFAULT True on CalculateTimeWithoutAccessToObject only applies to inserts that
                // leave the column out, and CreateCopyRepairs always supplies it. Both dates may
                // be NULL, and CreateCopyRepairs keeps them NULL through IsoDate.
                try
                {
                    using (var command = new SQLiteCommand(createSqlRepairs, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B180");
                    issue.Save();
                }

                //Tworzenie słownika statusu przedmiotów
                const string createSqlStatus = "CREATE TABLE SL_Status(" +
                                               "IdStatus INT NOT NULL, Status VARCHAR(50))";

                // SL_Status has no key, so nothing stops two rows with the same IdStatus.
                // CreateIndex gives IdStatus a non-unique index.
                try
                {
                    using (var command = new SQLiteCommand(createSqlStatus, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B181");
                    issue.Save();
                }

                //Tworzenie tabeli z osobami odpowiedzialnymi
                const string createSqlPerson = "CREATE TABLE TB_Person (" +
                                               "IdPerson INT NOT NULL, Name VARCHAR(100), Surname VARCHAR (100), " +
                                               "Address VARCHAR(100), PostalCode VARCHAR(6)," +
                                               "City VARCHAR(50), Email VARCHAR(30), PhoneNumber VARCHAR(20))";

                // IdPerson must be present but need not be unique, since the table declares no
                // key.
                try
                {
                    using (var command = new SQLiteCommand(createSqlPerson, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B182");
                    issue.Save();
                }

                //Tworzenie tabeli z podmiotami odpowiedzialnymi
                const string createSqlFirm = "CREATE TABLE TB_Firm (" +
                                             "IdFirm INT NOT NULL, Name VARCHAR(100), Address VARCHAR (100), " +
                                             "PostalCode VARCHAR(6), City VARCHAR(50));";

                // TB_Firm, like TB_Person, declares no key; IdFirm only has to be present.
                try
                {
                    using (var command = new SQLiteCommand(createSqlFirm, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B361");
                    issue.Save();
                }

                //Tworzenie tabeli z przeglądami
                const string createSqlMaintenance = "CREATE TABLE TB_Maintenance (" +
                                                    "IdMaintenance INT NOT NULL, IdEquipment INT NOT NULL, " +
                                                    "Name VARCHAR (100) NOT NULL, RangeOfMaintenance VARCHAR(300), " +
                                                    "StartMaintenance DATE NOT NULL, Periodically BOOLEAN, Read BOOLEAN, " +
                                                    "Remind BOOLEAN NOT NULL DEFAULT False, RemindEvery INT, IdInterval INT, " +
                                                    "EveryUnits INT, IntervalUnits VARCHAR(50));";

                // IdMaintenance, IdEquipment, Name and StartMaintenance must be given. Remind
                // falls back to False when an insert leaves it out, and the rest may be NULL.
                try
                {
                    using (var command = new SQLiteCommand(createSqlMaintenance, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B362");
                    issue.Save();
                }

                //Tworzenie tabeli ze slownikiem interwaly
                const string createSqlInterval = "CREATE TABLE SL_Interval (" +
                                                 "IdInverval INT NOT NULL, Interval VARCHAR(50));";

                // Last of the thirteen tables. Its id column is spelled IdInverval, and
                // CreateCopyInterval and CreateIndex use that same spelling, so a rename has to
                // change all three places.
                try
                {
                    using (var command = new SQLiteCommand(createSqlInterval, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B362");
                    issue.Save();
                }
            }
            // Raised after the connection is closed, whether or not every CREATE succeeded, since
            // their failures were caught above. With no subscriber, the null-conditional call does
            // nothing.
            ChangedDataBase?.Invoke();
            return true;
        }

        /// <summary>
        /// Handlers take no arguments, so a subscriber learns only that table creation or indexing
        /// has finished, not which of the two it was or what failed.
        /// </summary>
        public delegate void ChangeInDataBase();

        /// <summary>
        /// Raised at the end of CreateNewDBAndTable and CreateIndex, and never by ClearAll or the
        /// copy methods.
        /// </summary>
        public event ChangeInDataBase ChangedDataBase;

        /// <summary>
        /// Copies every row of TB_EquipmentModel from Path into the target named by pathNewDb, one
        /// INSERT per row. Each row has its own try, so a row that fails is skipped and the rest
        /// still arrive. Failures outside the rows, such as opening either connection or running
        /// the SELECT, end the method in the outer catch with code B184 and a dialog.
        /// </summary>
        public void CreateCopyEquipment(string pathNewDb)
        {
            try
            {
                // The source is read through Path, the connection string given to the constructor,
                // and stays open until the whole loop has finished.
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    // The select names each column rather than using *, so the lookups by name
                    // below match it. If the source table lacks any of these columns,
                    // ExecuteReader throws and no equipment row is copied.
                    const string sql = "select Id, Name, Model, Producer, PurchaseDate, " +
                                       "StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, " +
                                       "WarrantyPeriodYear, LifeTimeWarranty, EndOfWarranty, Type, Price, " +
                                       "SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, " +
                                       "TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, " +
                                       "Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, " +
                                       "Person, Firm, WhetherIsWarrantyCard from TB_EquipmentModel";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        // The reader keeps the source connection busy for the whole loop, so
                        // inserts go through a second connection, connNew, opened on the target.
                        // Both are disposed when the loop ends, connNew first.
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            // The target is opened only after ExecuteReader has run, so a bad
                            // target string is found at this point and ends in the outer catch
                            // before any row is read.
                            connNew.Open();
                            // Rows come in the order SQLite returns them. No ORDER BY is given, so
                            // the copy's insertion order follows that order.
                            while (reader.Read())
                            {
                                // This try wraps one row. A row that fails to convert or insert is
                                // logged as B183 and the loop moves on, so the copy keeps every
                                // row that did succeed. Convert.ToInt32, ToBoolean and ToDateTime
                                // throw on a NULL column, so a row holding NULL in any converted
                                // column is dropped this way; Price, Receipt, Person and Firm are
                                // not converted.
                                try
                                {
                                    // The column list holds the 28 columns of the schema. The
                                    // values text built below must keep exactly this order, since
                                    // SQLite matches values to columns by position.
                                    var insertNewDB =
                                        "insert into TB_EquipmentModel (Id, Name, Model, Producer, " +
                                        "PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, " +
                                        "WarrantyPeriodYear, LifeTimeWarranty, EndOfWarranty, Type, Price, " +
                                        "SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, " +
                                        "TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, " +
                                        "Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, " +
                                        "Person, Firm, WhetherIsWarrantyCard) " +
                                        "values (";


                                    // The statement is built as SQL text. Numbers and dates are
                                    // spliced in directly, with each date in single quotes in the
                                    // yyyy-MM-dd form. Every free-text column goes
                                    // through a named parameter, so quotes inside names or
                                    // comments cannot end the statement early.
                                    insertNewDB += Convert.ToInt32(reader["Id"]) + ",@name,@model,@producer,'" +
                                                   Convert.ToDateTime(reader["PurchaseDate"]).ToString("yyyy-MM-dd") + "','" + Convert.ToDateTime(reader["StartWarrantyDate"]).ToString("yyyy-MM-dd") + "'," +
                                                   Convert.ToInt32(reader["WarrantyPeriod"]) + "," + Convert.ToInt32(reader["WarrantyPeriodDay"]) + "," +
                                                   Convert.ToInt32(reader["WarrantyPeriodYear"]) + ",";

                                    // For a lifetime warranty, the source EndOfWarranty is not
                                    // read at all. Its slot gets the quoted text '' instead, which
                                    // is not NULL and so passes the column's NOT NULL rule. A
                                    // lifetime row with a NULL end date is therefore still copied,
                                    // while the other branch would drop it. For example, with Type
                                    // 2 and a lifetime warranty, the values run on as
                                    // ...,'True','',2,@price,@serialNumber,...
                                    if (Convert.ToBoolean(reader["LifeTimeWarranty"]))
                                    {
                                        // Booleans become the quoted text 'True' or 'False', the
                                        // same spelling the schema uses for its defaults.
                                        insertNewDB += "'" + Convert.ToBoolean(reader["LifeTimeWarranty"]) +
                                        "',''," + Convert.ToInt32(reader["Type"]) + ",@price,@serialNumber,@whatIsIncludedInWarranty,'" +
                                        Convert.ToBoolean(reader["ExtendedWarranty"]) + "'," + Convert.ToInt32(reader["TimeExtendedWarranty"]) + "," +
                                        Convert.ToInt32(reader["TypeOfWarranty"]) + ",@accessories,@comment,'" + Convert.ToBoolean(reader["Active"]) + "'," +
                                        "@whereIsReceipt,@receipt,'" + Convert.ToBoolean(reader["Insurance"]) + "'," + Convert.ToInt32(reader["StatusOfEquipment"]) + "," +
                                        "@person,@firm,'" + Convert.ToBoolean(reader["WhetherIsWarrantyCard"]) + "')";
                                    }
                                    else
                                    {
                                        // Other rows carry their EndOfWarranty as a quoted
                                        // yyyy-MM-dd date. The LifeTimeWarranty slot holds 'False'
                                        // here, since this branch is only taken when that
                                        // conversion gave false.
                                        insertNewDB += "'" + Convert.ToBoolean(reader["LifeTimeWarranty"]) + "','" + Convert.ToDateTime(reader["EndOfWarranty"]).ToString("yyyy-MM-dd") +
                                        "'," + Convert.ToInt32(reader["Type"]) + ",@price,@serialNumber,@whatIsIncludedInWarranty,'" +
                                        Convert.ToBoolean(reader["ExtendedWarranty"]) + "'," + Convert.ToInt32(reader["TimeExtendedWarranty"]) + "," +
                                        Convert.ToInt32(reader["TypeOfWarranty"]) + ",@accessories,@comment,'" + Convert.ToBoolean(reader["Active"]) + "'," +
                                        "@whereIsReceipt,@receipt,'" + Convert.ToBoolean(reader["Insurance"]) + "'," + Convert.ToInt32(reader["StatusOfEquipment"]) + "," +
                                        "@person,@firm,'" + Convert.ToBoolean(reader["WhetherIsWarrantyCard"]) + "')";
                                    }


                                    // A new command is made for each row, so each row binds its
                                    // own twelve parameters. The names added here must match the @
                                    // markers in insertNewDB one for one.
                                    using (var commandNewDB = new SQLiteCommand(insertNewDB, connNew))
                                    {
                                        // ToString on a NULL column yields empty text, so a NULL
                                        // Name, Model or other free-text value arrives in the copy
                                        // as empty text rather than NULL.
                                        commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@model", reader["Model"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@producer", reader["Producer"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@serialNumber", reader["SerialNumber"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@whatIsIncludedInWarranty", reader["WhatIsIncludedInWarranty"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@accessories", reader["Accessories"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@comment", reader["Comment"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@whereIsReceipt", reader["WhereIsReceipt"].ToString());
                                        // These four keep their numbers, and a NULL stays NULL.
                                        commandNewDB.Parameters.AddWithValue("@price", reader["Price"]);
                                        commandNewDB.Parameters.AddWithValue("@receipt", reader["Receipt"]);
                                        commandNewDB.Parameters.AddWithValue("@person", reader["Person"]);
                                        commandNewDB.Parameters.AddWithValue("@firm", reader["Firm"]);

                                        // No transaction surrounds the loop, so each insert is
                                        // committed on its own, and a later failure leaves the
                                        // earlier rows in the target.
                                        commandNewDB.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // B183 marks one skipped row. The loop then reads the next
                                    // row, so one run can record this code many times.
                                    TryProblems issue = new TryProblems(ex, "B183");
                                    issue.Save();
                                }
                                
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // B184 covers failures outside a single row: opening either connection, running
                // the SELECT, or reading. Rows already inserted stay in the target. The dialog is
                // modal, so the method returns only after it is closed.
                TryProblems issue = new TryProblems(ex, "B184");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii danych przedmiotów!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies SL_Type row by row into the target. The whole loop sits in one try, so the first
        /// row that fails ends the copy, for example a NULL IdType that Convert.ToInt32 rejects or
        /// an IdType already present in the target. Rows before it stay committed.
        /// </summary>
        public void CreateCopyType(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdType, Type from SL_Type";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into SL_Type (IdType, Type) " +
                                                           "values (";

                                // The id is spliced into the text and the name is bound as @type.
                                // For IdType 4 the statement reads insert into SL_Type (IdType,
                                // Type) values (4,@type).
                                var insert = insertNewDB + Convert.ToInt32(reader["IdType"]) + ",@type)";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    // A NULL Type becomes empty text here, although the target
                                    // column would accept NULL.
                                    commandNewDB.Parameters.AddWithValue("@type", reader["Type"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // TryProblems gets B185 before the dialog appears, so the record exists even if
                // the dialog cannot be shown.
                TryProblems issue = new TryProblems(ex, "B185");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii słownika typów przedmiotów!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies SL_Filter. The table has no id column, so both values travel as parameters and
        /// nothing is spliced into the SQL text. One try covers the loop, so a failing row ends the
        /// copy with code B186.
        /// </summary>
        public void CreateCopyFilter(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select ColumnName, PLColumnName from SL_Filter";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into SL_Filter (ColumnName, PLColumnName) " +
                                                           "values (";

                                // Every row runs the same statement, insert into SL_Filter
                                // (ColumnName, PLColumnName) values (@columnName,@plColumnName),
                                // and only the bound values differ.
                                var insert = insertNewDB + "@columnName,@plColumnName)";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    commandNewDB.Parameters.AddWithValue("@columnName", reader["ColumnName"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@plColumnName", reader["PLColumnName"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B186");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii filtra!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Follows the same pattern as CreateCopyType, for SL_TypeOfWarranty: the id is spliced as
        /// an integer, the label is bound as text, and the first failure ends the copy under B187.
        /// </summary>
        public void CreateCopyTypeOfWarranty(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdTypeOfWarranty, TypeOfWarranty from SL_TypeOfWarranty";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into SL_TypeOfWarranty (IdTypeOfWarranty, TypeOfWarranty) " +
                                                           "values (";

                                // IdTypeOfWarranty is the target's unique key, so a source holding
                                // the same id twice stops at the second such row.
                                var insert = insertNewDB + Convert.ToInt32(reader["IdTypeOfWarranty"]) + ",@typeOfWarranty)";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    commandNewDB.Parameters.AddWithValue("@typeOfWarranty", reader["TypeOfWarranty"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B187");
                issue.Save();

                MessageBoxViewModel msg =
                    new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii słownika typów gwarancji!",
                        "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies TB_Insurance, choosing for each row between an INSERT that carries the Documents
        /// blob and one that leaves the column out. The integer and date conversions sit outside
        /// any inner try, so a row with a NULL Id, InsurancePeriod or date ends the whole copy in
        /// the outer catch with code B190.
        /// </summary>
        public void CreateCopyInsurance(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select Id, Underwriter, StartDateInsurance, InsurancePeriod, " +
                                       "EndOfInsurance, AdditionalInformation, InsuranceCoverage, " +
                                       "Documents, PolicyNumber from TB_Insurance";


                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                // The branch is chosen on the Documents column alone. A NULL there
                                // leads to the shorter INSERT below, which leaves Documents NULL
                                // in the copy too.
                                if (reader["Documents"] != DBNull.Value)
                                {
                                    try
                                    {
                                        if (reader["Documents"] != DBNull.Value)
                                        {
                                            // The bytes are kept in the shared Receipt field and
                                            // bound from there, and they stay in the field after
                                            // the row is written.
                                            Receipt = (byte[])reader["Documents"];
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TryProblems issue = new TryProblems(ex, "B189");
                                        issue.Save();
                                        Receipt = null;
                                    }
                                    // Nine columns, matched by position to the values built next;
                                    // @img carries the document bytes.
                                    const string insertNewDB = "insert into TB_Insurance (Id, Underwriter, StartDateInsurance, InsurancePeriod, " +
                                                               "EndOfInsurance, AdditionalInformation, InsuranceCoverage, Documents, PolicyNumber) " +
                                                               "values (";

                                    // Both dates are quoted in yyyy-MM-dd form,
                                    // and InsurancePeriod is written as an integer.
                                    var insert = insertNewDB + Convert.ToInt32(reader["Id"]) + ",@underwriter,'" +
                                                 Convert.ToDateTime(reader["StartDateInsurance"]).ToString("yyyy-MM-dd") +
                                                 "'," + Convert.ToInt32(reader["InsurancePeriod"]) + ",'" + Convert.ToDateTime(reader["EndOfInsurance"]).ToString("yyyy-MM-dd") +
                                                 "',@additionalInformation,@insuranceCoverage" +
                                                 ",@img,@policyNumber)";

                                    // The four text columns are bound through ToString, so a NULL
                                    // Underwriter or other text value arrives as empty text.
                                    using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                    {
                                        commandNewDB.Parameters.AddWithValue("@underwriter", reader["Underwriter"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@additionalInformation", reader["AdditionalInformation"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@insuranceCoverage", reader["InsuranceCoverage"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@policyNumber", reader["PolicyNumber"].ToString());

                                        // The parameter is declared Binary with the blob's length
                                        // as its size and then given the array, so the value is
                                        // bound as a blob.
                                        commandNewDB.Parameters.Add("@img", System.Data.DbType.Binary, Receipt.Length);
                                        commandNewDB.Parameters["@img"].Value = Receipt;

                                        commandNewDB.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Without Documents the column list has eight columns. The
                                    // omitted column takes its default, which is NULL since the
                                    // schema declares none.
                                    const string insertNewDB = "insert into TB_Insurance (Id, Underwriter, StartDateInsurance, InsurancePeriod, " +
                                                               "EndOfInsurance, AdditionalInformation, InsuranceCoverage, PolicyNumber) " +
                                                               "values (";

                                    // The values text is the same as above without @img. The dates
                                    // are quoted as yyyy-MM-dd and InsurancePeriod is spliced as
                                    // an integer, so a period of 12 appears as ,12, between the
                                    // two quoted dates.
                                    var insert = insertNewDB + Convert.ToInt32(reader["Id"]) + ",@underwriter,'" +
                                                 Convert.ToDateTime(reader["StartDateInsurance"]).ToString("yyyy-MM-dd") +
                                                 "'," + Convert.ToInt32(reader["InsurancePeriod"]) + ",'" + Convert.ToDateTime(reader["EndOfInsurance"]).ToString("yyyy-MM-dd") +
                                                 "',@additionalInformation,@insuranceCoverage,@policyNumber)";
                                    using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                    {
                                        commandNewDB.Parameters.AddWithValue("@underwriter", reader["Underwriter"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@additionalInformation", reader["AdditionalInformation"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@insuranceCoverage", reader["InsuranceCoverage"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@policyNumber", reader["PolicyNumber"].ToString());

                                        commandNewDB.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // B190 ends the insurance copy. Rows already inserted stay, and the modal dialog
                // must be closed before the method returns.
                TryProblems issue = new TryProblems(ex, "B190");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii ubezpieczenia!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies TB_Receipt by one of three cases per row: both blobs present, only the receipt
        /// present, or no receipt. Only the first two write anything. Each insert has its own try
        /// that records the failure, shows a dialog and moves on, so several failing rows mean
        /// several dialogs in turn. Failures outside those tries, such as a NULL IdReceipt, end the
        /// copy under B193.
        /// </summary>
        public void CreateCopyReceipt(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdReceipt, Name, Receipt, ReceiptThumbnail from TB_Receipt";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                // When both blobs are present, both buffers are filled and the
                                // four-column INSERT is used.
                                if (reader["Receipt"] != DBNull.Value && reader["ReceiptThumbnail"] != DBNull.Value)
                                {
                                    try
                                    {
                                        if (reader["Receipt"] != DBNull.Value && reader["ReceiptThumbnail"] != DBNull.Value)
                                        {
                                            // Receipt and ReceiptThumbnail are fields, so these
                                            // arrays are what the insert below binds.
                                            Receipt = (byte[]) reader["Receipt"];
                                            ReceiptThumbnail = (byte[]) reader["ReceiptThumbnail"];
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TryProblems issue = new TryProblems(ex, "B364");
                                        issue.Save();
                                        Receipt = null;
                                        ReceiptThumbnail = null;
                                    }

                                    // For IdReceipt 5 the text reads insert into TB_Receipt
                                    // (IdReceipt, Name, Receipt, ReceiptThumbnail) values
                                    // (5,@name,@img,@smallImg).
                                    const string insertNewDB = "insert into TB_Receipt (IdReceipt, Name, Receipt, ReceiptThumbnail) " +
                                                               "values (";

                                    var insert = insertNewDB + Convert.ToInt32(reader["IdReceipt"]) +
                                                 ",@name,@img,@smallImg)";

                                    // This try covers only building and running the insert. On
                                    // failure it records B365, shows a dialog for this row, and
                                    // the loop goes on with the next one.
                                    try
                                    {
                                        using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                        {
                                            commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());

                                            // Each blob parameter is declared Binary with its
                                            // array's length as size before the array is assigned.
                                            commandNewDB.Parameters.Add("@img", System.Data.DbType.Binary, Receipt.Length);
                                            commandNewDB.Parameters["@img"].Value = Receipt;

                                            commandNewDB.Parameters.Add("@smallImg", System.Data.DbType.Binary, ReceiptThumbnail.Length);
                                            commandNewDB.Parameters["@smallImg"].Value = ReceiptThumbnail;

                                            commandNewDB.ExecuteNonQuery();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TryProblems issue = new TryProblems(ex, "B365");
                                        issue.Save();

                                        MessageBoxViewModel msg =
                                            new MessageBoxViewModel("Wystąpił błąd podczas przenoszenia paragonów!",
                                                "Problem z bazą danych", MessageBoxModel.Info);

                                        WindowManager wm = new WindowManager();
                                        wm.ShowDialog(msg);
                                    }
                                }
                                else if (reader["Receipt"] != DBNull.Value)
                                {
                                    // Reached when Receipt has bytes and ReceiptThumbnail is NULL.
                                    // A row whose Receipt is NULL matches neither test and is
                                    // passed over with no insert and no record; the schema
                                    // declares that column NOT NULL.
                                    try
                                    {
                                        if (reader["Receipt"] != DBNull.Value)
                                        {
                                            Receipt = (byte[])reader["Receipt"];
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TryProblems issue = new TryProblems(ex, "B191");
                                        issue.Save();
                                        Receipt = null;
                                    }

                                    // ReceiptThumbnail is left out of the column list, so the copy
                                    // stores NULL there, as the source did.
                                    const string insertNewDB = "insert into TB_Receipt (IdReceipt, Name, Receipt) " +
                                                               "values (";

                                    var insert = insertNewDB + Convert.ToInt32(reader["IdReceipt"]) +
                                                 ",@name,@img)";

                                    // Same per-row handling as above, under B192: record the
                                    // failure, show a dialog, continue with the next row.
                                    try
                                    {
                                        using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                        {
                                            commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());

                                            commandNewDB.Parameters.Add("@img", System.Data.DbType.Binary, Receipt.Length);
                                            commandNewDB.Parameters["@img"].Value = Receipt;

                                            commandNewDB.ExecuteNonQuery();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TryProblems issue = new TryProblems(ex, "B192");
                                        issue.Save();

                                        MessageBoxViewModel msg =
                                            new MessageBoxViewModel("Wystąpił błąd podczas przenoszenia paragonów!",
                                                "Problem z bazą danych", MessageBoxModel.Info);

                                        WindowManager wm = new WindowManager();
                                        wm.ShowDialog(msg);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // B193 covers the connections, the SELECT, reading and the id conversions. Rows
                // written earlier stay in the target.
                TryProblems issue = new TryProblems(ex, "B193");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii paragonów!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies TB_Repairs the same way as CreateCopyInsurance: rows with Documents get an INSERT
        /// that binds the blob through the shared Receipt field, and other rows leave Documents
        /// out. Dates go through IsoDate, so NULL dates survive. Id, IdRepair and the two flags
        /// must convert, or the copy ends at that row under B195.
        /// </summary>
        public void CreateCopyRepairs(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();

                    const string sql = "select Id, IdRepair, WhyItWasUnderRepair, Name, Documents, " +
                                       "DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, " +
                                       "IsEquipmentComeBack from TB_Repairs";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                // The branch is chosen on Documents only; both branches bind the
                                // same text and date parameters.
                                if (reader["Documents"] != DBNull.Value)
                                {
                                    try
                                    {
                                        if (reader["Documents"] != DBNull.Value)
                                        {
                                            Receipt = (byte[])reader["Documents"];
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        TryProblems issue = new TryProblems(ex, "B194");
                                        issue.Save();
                                        Receipt = null;
                                    }
                                    // Nine columns, with Documents fifth, matched by position to
                                    // @img in the values text.
                                    const string insertNewDB = "insert into TB_Repairs (Id, IdRepair, WhyItWasUnderRepair, Name, " +
                                                               "Documents, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, " +
                                                               "IsEquipmentComeBack) values (";

                                    // Both dates are written as yyyy-MM-dd, and a date not yet
                                    // recorded stays NULL. The two flags are read as text and
                                    // parsed, so the stored text must be True or False, in any
                                    // letter case.
                                    var insert = insertNewDB + Convert.ToInt32(reader["Id"]) + "," + Convert.ToInt32(reader["IdRepair"]) +
                                                 ",@whyItWasUnderRepair" +
                                                 ",@name,@img,@dateDispatchToGuarantor,@dateOfRepairsByOwner,'" +
                                                 Convert.ToBoolean(reader["CalculateTimeWithoutAccessToObject"].ToString()) + "','" +
                                                 Convert.ToBoolean(reader["IsEquipmentComeBack"].ToString()) + "')";

                                    // The two dates are bound as yyyy-MM-dd text or NULL through
                                    // IsoDate, not spliced in, so a missing date cannot break the
                                    // SQL text.
                                    using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                    {
                                        commandNewDB.Parameters.AddWithValue("@whyItWasUnderRepair", reader["WhyItWasUnderRepair"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@dateDispatchToGuarantor", IsoDate(reader["DateDispatchToGuarantor"]));
                                        commandNewDB.Parameters.AddWithValue("@dateOfRepairsByOwner", IsoDate(reader["DateOfRepairsByOwner"]));
                                        // Declared Binary with the blob's length and then
                                        // assigned, as in the insurance copy.
                                        commandNewDB.Parameters.Add("@img", System.Data.DbType.Binary, Receipt.Length);
                                        commandNewDB.Parameters["@img"].Value = Receipt;
                                        commandNewDB.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    // Without Documents the column is omitted and gets NULL, since
                                    // no default is declared for it.
                                    const string insertNewDB =
                                        "insert into TB_Repairs (Id, IdRepair, WhyItWasUnderRepair, Name, " +
                                        "DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, " +
                                        "IsEquipmentComeBack) values (";

                                    // Flags are spliced in as 'True' or 'False' after parsing. For
                                    // Id 2 and IdRepair 9 the values begin
                                    // (2,9,@whyItWasUnderRepair,@name,@dateDispatchToGuarantor,...
                                    var insert = insertNewDB + Convert.ToInt32(reader["Id"]) + "," + Convert.ToInt32(reader["IdRepair"]) + ",@whyItWasUnderRepair" +
                                                 ",@name,@dateDispatchToGuarantor,@dateOfRepairsByOwner,'" +
                                                 Convert.ToBoolean(reader["CalculateTimeWithoutAccessToObject"].ToString()) + "','" +
                                                 Convert.ToBoolean(reader["IsEquipmentComeBack"].ToString()) + "')";

                                    using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                    {
                                        commandNewDB.Parameters.AddWithValue("@whyItWasUnderRepair", reader["WhyItWasUnderRepair"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());
                                        commandNewDB.Parameters.AddWithValue("@dateDispatchToGuarantor", IsoDate(reader["DateDispatchToGuarantor"]));
                                        commandNewDB.Parameters.AddWithValue("@dateOfRepairsByOwner", IsoDate(reader["DateOfRepairsByOwner"]));
                                        commandNewDB.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B195");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii napraw!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies SL_Status. It is the only copy here that splices an id without Convert.ToInt32:
        /// the raw value is concatenated inside quotes. A failing row ends the copy with code B196.
        /// </summary>
        public void CreateCopyStatus(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdStatus, Status from SL_Status";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into SL_Status (IdStatus, Status) " +
                                                           "values (";

                                // The id goes in quoted, as text. SL_Status.IdStatus is declared
                                // INT, and SQLite's integer affinity stores text such as '3' as
                                // the integer 3.
                                var insert = insertNewDB + "'" + reader["IdStatus"] + "',@status" +
                                             ")";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    // Status text is bound as a parameter, so a NULL becomes empty
                                    // text, as in the other copies.
                                    commandNewDB.Parameters.AddWithValue("@status", reader["Status"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B196");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii filtra!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies TB_Person: IdPerson is spliced as an integer and the seven text columns are bound
        /// as parameters. One try covers the loop, so the first failing row ends the copy under
        /// B197.
        /// </summary>
        public void CreateCopyPerson(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdPerson, Name, Surname, Address, PostalCode, " +
                                       "City, Email, PhoneNumber from TB_Person";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into TB_Person (IdPerson, Name, Surname, Address, PostalCode, " +
                                                           "City, Email, PhoneNumber) values (";

                                // For IdPerson 12 the values read
                                // (12,@name,@surname,@address,@postalCode,@city,@email,@phoneNumber).
                                var insert = insertNewDB + Convert.ToInt32(reader["IdPerson"]) +
                                             ",@name,@surname,@address,@postalCode,@city,@email,@phoneNumber" +
                                             ")";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    // Each text column is read with ToString, so NULLs in the
                                    // source become empty text in the copy. The declared lengths,
                                    // such as six for PostalCode, are not enforced by SQLite.
                                    commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@surname", reader["Surname"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@address", reader["Address"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@postalCode", reader["PostalCode"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@city", reader["City"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@email", reader["Email"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@phoneNumber", reader["PhoneNumber"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B197");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii osób!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies every TB_Version row, with both columns bound as text. The table has no id, so
        /// nothing is spliced into the SQL.
        /// </summary>
        public void CreateCopyVersion(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select DBVersion, PGVersion from TB_Version";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into TB_Version (DBVersion, PGVersion) " +
                                                           "values (";

                                // Rows are inserted in the order the reader returns them, and a
                                // NULL version becomes empty text.
                                var insert = insertNewDB + "@dbVersion,@pgVersion" +
                                             ")";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    commandNewDB.Parameters.AddWithValue("@dbVersion", reader["DBVersion"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@pgVersion", reader["PGVersion"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B198");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii wersji!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies TB_Firm: IdFirm is spliced as an integer and four text columns are bound. The
        /// first failing row ends the copy under B366.
        /// </summary>
        public void CreateCopyFirm(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdFirm, Name, Address, PostalCode, City from TB_Firm";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into TB_Firm (IdFirm, Name, Address, PostalCode, City" +
                                                           ") values (";

                                // For IdFirm 1 the values text is
                                // (1,@name,@address,@postalCode,@city).
                                var insert = insertNewDB + Convert.ToInt32(reader["IdFirm"]) + ",@name,@address" +
                                             ",@postalCode,@city" +
                                             ")";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@address", reader["Address"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@postalCode", reader["PostalCode"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@city", reader["City"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B366");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii podmiotów odpowiedzialnych!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies TB_Maintenance with both ids and the start date spliced in, the flags quoted, and
        /// the remaining columns bound. There is no per-row try, so a NULL in any spliced or
        /// converted column ends the copy under B367.
        /// </summary>
        public void CreateCopyMaintenance(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdMaintenance, IdEquipment, Name, RangeOfMaintenance, " +
                                       "StartMaintenance, Periodically, Read, Remind, RemindEvery, IdInterval, " +
                                       "EveryUnits, IntervalUnits from TB_Maintenance";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into TB_Maintenance (IdMaintenance, IdEquipment, Name, RangeOfMaintenance, " +
                                                           "StartMaintenance, Periodically, Read, Remind, RemindEvery, IdInterval, " +
                                                           "EveryUnits, IntervalUnits) values (";

                                // The three flags become quoted 'True' or 'False'. RemindEvery,
                                // IdInterval and EveryUnits are copied as they are, NULL
                                // included.
                                var insert = insertNewDB + Convert.ToInt32(reader["IdMaintenance"]) + "," + Convert.ToInt32(reader["IdEquipment"]) +
                                             ",@name,@rangeOfMaintenance" +
                                             ",'" + Convert.ToDateTime(reader["StartMaintenance"]).ToString("yyyy-MM-dd") + "','" +
                                             Convert.ToBoolean(reader["Periodically"]) +
                                             "','" + Convert.ToBoolean(reader["Read"]) + "','" + Convert.ToBoolean(reader["Remind"]) +
                                             "',@remindEvery,@idInterval,@everyUnits," +
                                             "@intervalUnits)";

                                // Name, RangeOfMaintenance and IntervalUnits go through ToString,
                                // so their NULLs become empty text, while the three numeric
                                // columns are bound as read.
                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    commandNewDB.Parameters.AddWithValue("@name", reader["Name"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@rangeOfMaintenance", reader["RangeOfMaintenance"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@intervalUnits", reader["IntervalUnits"].ToString());
                                    commandNewDB.Parameters.AddWithValue("@remindEvery", reader["RemindEvery"]);
                                    commandNewDB.Parameters.AddWithValue("@idInterval", reader["IdInterval"]);
                                    commandNewDB.Parameters.AddWithValue("@everyUnits", reader["EveryUnits"]);
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B367");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii konserwacji!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Copies SL_Interval. Its id column keeps the spelling IdInverval in the SELECT, the
        /// INSERT and the reader lookup, and all three must agree with the schema.
        /// </summary>
        public void CreateCopyInterval(string pathNewDb)
        {
            try
            {
                using (var conn = new SQLiteConnection(Path))
                {
                    conn.Open();
                    const string sql = "select IdInverval, Interval from SL_Interval";

                    using (var command = new SQLiteCommand(sql, conn))
                    {
                        using (var reader = command.ExecuteReader())
                        using (var connNew = new SQLiteConnection(pathNewDb))
                        {
                            connNew.Open();
                            while (reader.Read())
                            {
                                const string insertNewDB = "insert into SL_Interval (IdInverval, Interval) " +
                                                           "values (";

                                // For id 2 the statement is insert into SL_Interval (IdInverval,
                                // Interval) values (2,@interval).
                                var insert = insertNewDB + Convert.ToInt32(reader["IdInverval"]) + ",@interval" +
                                             ")";

                                using (var commandNewDB = new SQLiteCommand(insert, connNew))
                                {
                                    commandNewDB.Parameters.AddWithValue("@interval", reader["Interval"].ToString());
                                    commandNewDB.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TryProblems issue = new TryProblems(ex, "B368");
                issue.Save();

                MessageBoxViewModel msg = new MessageBoxViewModel("Wystąpił błąd podczas tworzenia kopii Interwału!",
                    "Problem z bazą danych", MessageBoxModel.Info);

                WindowManager wm = new WindowManager();
                wm.ShowDialog(msg);
            }
        }

        /// <summary>
        /// Removes all thirteen tables from the database opened by the path connection string,
        /// which here is a parameter rather than the Path field. IF EXISTS makes a missing table
        /// harmless. Dropping a table also drops its indexes, so CreateNewDBAndTable and
        /// CreateIndex can run again on the result. All drops share one try: the first that throws
        /// stops the rest and is recorded as B199, with no dialog and no ChangedDataBase.
        /// </summary>
        public void ClearAll(string path)
        {
            try
            {
                using (var conn = new SQLiteConnection(path))
                {
                    conn.Open();

                    const string sql = "DROP TABLE IF EXISTS TB_EquipmentModel";

                    // No foreign keys are declared in this schema, so the order of the drops does
                    // not matter for constraints. Each DROP runs as soon as its command is made,
                    // on the same open connection.
                    var command = new SQLiteCommand(sql, conn);
                    command.ExecuteNonQuery();

                    const string dropType = "DROP TABLE IF EXISTS SL_Type";

                    command = new SQLiteCommand(dropType, conn);
                    command.ExecuteNonQuery();

                    const string dropTypeOfWarranty = "DROP TABLE IF EXISTS SL_TypeOfWarranty";

                    command = new SQLiteCommand(dropTypeOfWarranty, conn);
                    command.ExecuteNonQuery();

                    const string dropFilter = "DROP TABLE IF EXISTS SL_Filter";

                    command = new SQLiteCommand(dropFilter, conn);
                    command.ExecuteNonQuery();

                    const string dropVersion = "DROP TABLE IF EXISTS TB_Version";

                    command = new SQLiteCommand(dropVersion, conn);
                    command.ExecuteNonQuery();

                    const string dropInsurance = "DROP TABLE IF EXISTS TB_Insurance";

                    command = new SQLiteCommand(dropInsurance, conn);
                    command.ExecuteNonQuery();


                    const string dropRepairs = "DROP TABLE IF EXISTS TB_Repairs";

                    command = new SQLiteCommand(dropRepairs, conn);
                    command.ExecuteNonQuery();

                    const string dropReceipt = "DROP TABLE IF EXISTS TB_Receipt";

                    command = new SQLiteCommand(dropReceipt, conn);
                    command.ExecuteNonQuery();

                    const string dropStatus = "DROP TABLE IF EXISTS SL_Status";

                    command = new SQLiteCommand(dropStatus, conn);
                    command.ExecuteNonQuery();

                    const string dropPerson = "DROP TABLE IF EXISTS TB_Person";

                    command = new SQLiteCommand(dropPerson, conn);
                    command.ExecuteNonQuery();

                    const string dropMaintenance = "DROP TABLE IF EXISTS TB_Maintenance";

                    command = new SQLiteCommand(dropMaintenance, conn);
                    command.ExecuteNonQuery();

                    const string dropFirm = "DROP TABLE IF EXISTS TB_Firm";

                    command = new SQLiteCommand(dropFirm, conn);
                    command.ExecuteNonQuery();

                    const string dropInterval = "DROP TABLE IF EXISTS SL_Interval";

                    command = new SQLiteCommand(dropInterval, conn);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Only B199 is recorded and the caller is not told. A table that survived then
                // makes its later CREATE TABLE fail, and that failure is recorded there.
                TryProblems issue = new TryProblems(ex, "B199");
                issue.Save();
            }
        }

        /// <summary>
        /// Adds one index per table to the database opened by pathNewDb. Each CREATE INDEX has its
        /// own try, so an existing index or a missing table is recorded and the next one is still
        /// tried. Opening the connection is outside any try, so that failure goes to the caller and
        /// ChangedDataBase is not raised.
        /// </summary>
        public void CreateIndex(string pathNewDb)
        {
            using (var conn = new SQLiteConnection(pathNewDb))
            {
                conn.Open();

                // Index names are shared by the whole SQLite database rather than scoped to a
                // table, so each of these thirteen names must differ. None uses IF NOT EXISTS, so
                // running this twice on the same file records a failure for each index.
                const string createIndexTB_STATUS = "CREATE INDEX IDX_STATUS ON SL_Status (IdStatus ASC); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_STATUS, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B324");
                    issue.Save();
                }

                const string createIndexTB_EquipmentModel = "CREATE INDEX IDX_EQ_ID ON TB_EquipmentModel (Id ASC); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_EquipmentModel, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B325");
                    issue.Save();
                }

                const string createIndexSL_Type = "CREATE INDEX IDX_ID ON SL_Type (IdType); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexSL_Type, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B326");
                    issue.Save();
                }

                const string createIndexSL_TypeOfWarranty = "CREATE INDEX IDX_ID_ToW ON SL_TypeOfWarranty (IdTypeOfWarranty); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexSL_TypeOfWarranty, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B327");
                    issue.Save();
                }

                const string createIndexTB_Receipt = "CREATE INDEX IDX_ID_REC ON TB_Receipt (IdReceipt); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Receipt, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B328");
                    issue.Save();
                }

                const string createIndexTB_Insurance = "CREATE INDEX IDX_ID_INS ON TB_Insurance (Id ASC); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Insurance, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B329");
                    issue.Save();
                }

                const string createIndexTB_Person = "CREATE INDEX IDX_ID_PER ON TB_Person (IdPerson ASC); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Person, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B330");
                    issue.Save();
                }

                // A composite index ordered by Id and then IdRepair, so lookups by Id alone can
                // also use it.
                const string createIndexTB_Repairs = "CREATE INDEX IDX_ID_REP ON TB_Repairs (Id ASC, IdRepair ASC); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Repairs, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B331");
                    issue.Save();
                }

                const string createIndexSL_Filter = "CREATE INDEX IDX_COL_NAME ON SL_Filter (ColumnName ASC); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexSL_Filter, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B332");
                    issue.Save();
                }

                // The version table is indexed on PGVersion only; no index covers DBVersion.
                const string createIndexTB_Version = "CREATE INDEX IDX_VER ON TB_Version (PGVersion); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Version, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B334");
                    issue.Save();
                }

                const string createIndexTB_Firm = "CREATE INDEX IDX_FIRM ON TB_Firm (IdFirm); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Firm, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B369");
                    issue.Save();
                }

                const string createIndexTB_Maintenance = "CREATE INDEX IDX_MAIN ON TB_Maintenance (IdMaintenance); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Maintenance, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B370");
                    issue.Save();
                }

                // Uses the IdInverval spelling that CreateNewDBAndTable gave the column. A
                // mismatch would only be recorded as B371, and the method would go on.
                const string createIndexTB_Interval = "CREATE INDEX IDX_INVERVAL ON SL_Interval (IdInverval); ";

                try
                {
                    using (var command = new SQLiteCommand(createIndexTB_Interval, conn))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    TryProblems issue = new TryProblems(ex, "B371");
                    issue.Save();
                }
            }

            // Raised after the connection has closed, however many of the indexes were actually
            // created.
            ChangedDataBase?.Invoke();
        }
    }
}
