using PilnujGwarancji.Classes;
using System;
using System.Data.Common;
using System.Data.SQLite;


namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Klasa, służąca do sprawdzania czy w bazie danych istnieją potrzebnezbiory danych
    /// </summary>
    class CheckDataBaseModel
    {
        /// <summary>
        /// Zmienna przechowująca ścieżkę do bazy danych
        /// </summary>
        string Path;
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="DBPath">Ścieżka do bazy danych</param>
        public CheckDataBaseModel(string DBPath = @"Data Source=Data.db; Version=3;pooling=true;")
        {
            // The value is handed unchanged to every SQLiteConnection the class opens, so despite
            // the field's name it must be a full connection string like the default, not a bare
            // file path. In the default, Data Source names a relative file, Version=3 selects the
            // SQLite 3 format and pooling=true lets the many open-and-close cycles in the methods
            // below reuse pooled connections instead of opening the file from scratch each time.
            Path = DBPath;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Version czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Version()
        {
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                // Step one opens its own connection just for the sqlite_master lookup. Every later
                // step builds a fresh connection from the same Path, so no connection or
                // transaction is shared between steps, and a failure in one step does not leave
                // another step's connection half used.
                using (var Connection = new SQLiteConnection(Path))
                {
                    // sqlite_master lists every schema object with its name. The filter is plain
                    // equality on name with no condition on the object type, and both this SQL
                    // equality and the C# comparison further down are case-sensitive, so only the
                    // exact text TB_Version counts as found.
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Version'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        // The connection is opened through the command. ExecuteReader is then
                        // called with CommandBehavior.CloseConnection, which closes the connection
                        // as soon as the reader is closed; the explicit Close calls and using
                        // blocks that follow find the connection already closed.
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            // A single Read is enough because at most one matching row is of
                            // interest. HasRows tells whether the result set has any row at all;
                            // when no object carries this name it is false, name keeps its initial
                            // value, and control goes on to the CREATE TABLE branch.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure anywhere in the lookup, for example when the database file cannot be
                // opened, is passed to TryProblems under code B164 and the method returns false at
                // once, so neither the structure check nor creation is attempted on that call.
                TryProblems tryp = new TryProblems(exp, "B164");
                tryp.Save();
                return false;
            }
            if (name == "TB_Version")
            {
                bool DBVersion = false;
                bool PGVersion = false;
                //Sprawdza czy jest stuktura jest poprawna
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Version')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                // The loop visits every column row of the table. Names other than
                                // DBVersion and PGVersion fall through the if-else chain
                                // untouched, so extra columns in TB_Version neither pass nor fail
                                // the check and raise no message.
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "DBVersion")
                                        {
                                            // Types are compared as exact strings, spacing and
                                            // letter case included. DBVersion must read VARCHAR
                                            // (100) with a space, the text this method itself
                                            // writes in its ALTER and CREATE statements;
                                            // VARCHAR(100) without the space, or the same words in
                                            // lower case, would count as changed.
                                            if (readers["type"].ToString() != "VARCHAR (100)")
                                            {
                                                // On a mismatch the user sees a modal message box
                                                // and the flag stays false, so the column is handled
                                                // by the add step below like a missing one.
                                                // ShowDialog waits until the dialog is closed, and
                                                // during that time the reader and its connection
                                                // remain open.
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie DBVersion, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                DBVersion = true;
                                        }
                                        else if (name == "PGVersion")
                                        {
                                            // PGVersion is expected as VARCHAR(30) with no space,
                                            // which is exactly the text used when this method adds
                                            // or creates that column. The two columns of this
                                            // table are spelled differently, and each expected
                                            // string must keep its own form to match what the
                                            // statements below produce.
                                            if (readers["type"].ToString() != "VARCHAR(30)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PGVersion, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PGVersion = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A failure while reading the column list is passed to TryProblems under B165,
                    // and the method returns false before the repair step, so no column is added
                    // on such a call.
                    TryProblems tryp = new TryProblems(exp, "B165");
                    tryp.Save();
                    return false;
                }
                //Jeżeli nie ma takiej kolumny, robi ją
                if (!DBVersion || !PGVersion)
                {
                    // Step three handles each unconfirmed column in its own block with its own
                    // connection, so a failure on one column does not prevent the other from being
                    // tried. Worked case: DBVersion present as VARCHAR (100) and PGVersion absent
                    // give DBVersion true and PGVersion false, so only the PGVersion block runs.
                    // Result is never set on this path, so the call returns false even when every
                    // ALTER succeeds; a later call that finds both columns returns true.
                    if (!DBVersion)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                // Failures are reported on two levels: the outer catch, code B167,
                                // covers constructing and opening the connection, and the inner
                                // catch, code B166, covers executing the ALTER statement, so the
                                // code tells which stage failed.
                                Connection.Open();
                                // DBVersion is added nullable and without a default, so every row
                                // already in TB_Version holds NULL in it; GetDBVersion turns such
                                // a NULL into the same empty result it returns for a table with no
                                // rows.
                                string query = @"ALTER TABLE TB_Version ADD COLUMN DBVersion VARCHAR (100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B166");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B167");
                            tryp.Save();
                        }
                    }
                    if (!PGVersion)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // PGVersion is added as a nullable VARCHAR(30), the exact text the
                                // check above expects, so a column added here passes the check on
                                // the next call and rows already present hold NULL for it.
                                string query = @"ALTER TABLE TB_Version ADD COLUMN PGVersion VARCHAR(30)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    // B168 marks a failed ALTER for PGVersion and B169 a failed
                                    // connection, the same inner and outer split as in the
                                    // DBVersion block above.
                                    TryProblems tryp = new TryProblems(exp, "B168");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B169");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // The new table has two nullable columns and no key or constraint, so it
                        // may hold any number of rows, including none. No method in this class
                        // inserts a row, and GetDBVersion reads whichever row SQLite returns
                        // first.
                        string query = @"CREATE TABLE TB_Version (DBVersion VARCHAR (100), PGVersion VARCHAR(30))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result becomes true only after ExecuteNonQuery returns without
                                // an exception; if CREATE TABLE fails, the error goes to
                                // TryProblems under B170 and Result stays false.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B170");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B171 covers failure to build or open the connection before CREATE TABLE;
                    // Result stays false in that case as well, and nothing is created.
                    TryProblems tryp = new TryProblems(exp, "B171");
                    tryp.Save();
                }
            }
            // Outcomes: true when the table was created now or both columns were already right;
            // false when the lookup or the column read failed, when a column was missing or had
            // other type text (whether or not the repair then worked), or when creation failed.
            return Result;
        }
        /// <summary>
        /// Metoda pobiera wartość z tabeli TB_Version 
        /// </summary>
        /// <returns>Wartość z tabeli TB_Version w postaci tekstowej</returns>
        public string GetDBVersion()
        {
            // result keeps its initial empty value unless a row is read, so the caller receives
            // the same empty result when TB_Version has no rows, when the first row's DBVersion is
            // NULL, and when any step throws.
            string result = "";
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    // The query has no WHERE or ORDER BY, so with several rows the value comes
                    // from whichever row SQLite returns first; the method reads only that one row
                    // and ignores the rest.
                    string query = @"SELECT DBVersion FROM TB_Version";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {

                        command.Connection.Open();
                        // Unlike the CheckExists methods, this reader is created without
                        // CommandBehavior.CloseConnection, so the connection is released by the
                        // explicit Close below and by the using blocks, not by closing the reader.
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // Read advances to the first row if there is one, and HasRows guards
                            // the column access. For a NULL cell the indexer returns DBNull.Value,
                            // whose ToString gives an empty string, so a NULL version reads the
                            // same as no row at all.
                            reader.Read();
                            if (reader.HasRows)
                            {
                                result = reader["DBVersion"].ToString();
                            }
                            reader.Close();
                        }
                        command.Connection?.Close();

                    }
                }
            }
            catch (Exception e)
            {
                // If TB_Version or its DBVersion column does not exist, the query throws; the
                // error goes to TryProblems under B011 and the empty result is returned instead of
                // an exception, so the return value alone does not distinguish a missing table
                // from an empty one. Calling CheckExistsTB_Version first makes sure the table and
                // column exist.
                TryProblems tryp = new TryProblems(e, "B011");
                tryp.Save();
            }
            return result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_EquipmentModel czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_EquipmentModel()
        {
            // Follows the same lookup, type check and repair-or-create steps as
            // CheckExistsTB_Version, here for the 28 columns of TB_EquipmentModel. Result turns
            // true only when the table is created on this call or when all 28 columns already
            // carry their expected type text.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    // The lookup is exact and case-sensitive on TB_EquipmentModel; when it finds
                    // nothing, name keeps its initial value and the CREATE branch at the end of
                    // the method runs.
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_EquipmentModel'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        // CommandBehavior.CloseConnection ties the connection to the reader, so
                        // closing the reader after the single Read also closes the connection
                        // opened just above.
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // A lookup failure is passed to TryProblems under B012 and returns false
                // immediately, so a database that cannot be opened is left untouched: no column is
                // checked, added or created on that call.
                TryProblems tryp = new TryProblems(exp, "B012");
                tryp.Save();
                return false;
            }
            //Jeżeli tak - sprawdza czy struktura jest poprawna
            if (name == "TB_EquipmentModel")
            {
                bool Id = false;
                bool Name = false;
                bool Model = false;
                bool Producer = false;
                bool PurchaseDate = false;
                bool WarrantyPeriod = false;
                bool WarrantyPeriodDay = false;
                bool WarrantyPeriodYear = false;
                bool LifeTimeWarranty = false;
                bool EndOfWarranty = false;
                bool Type = false;
                bool Price = false;
                bool SerialNumber = false;
                bool WhatIsIncludedInWarranty = false;
                bool ExtendedWarranty = false;
                bool TimeExtendedWarranty = false;
                bool TypeOfWarranty = false;
                bool Accessories = false;
                bool Comment = false;
                bool Active = false;
                bool WhereIsReceipt = false;
                bool Receipt = false;
                bool Insurance = false;
                bool StatusOfEquipment = false;
                bool Person = false;
                bool Firm = false;
                bool WhetherIsWarrantyCard = false;
                bool StartWarrantyDate = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_EquipmentModel')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        // Each column name is compared against the expected names
                                        // in turn. A name that matches none of them, such as a
                                        // column added by hand, is skipped without any message and
                                        // does not affect the result.
                                        name = readers["name"].ToString();
                                        if (name == "Id")
                                        {
                                            // Id is expected as INT. In SQLite only a column
                                            // declared exactly INTEGER PRIMARY KEY becomes an
                                            // alias of the rowid, so the INT PRIMARY KEY column
                                            // this method creates is an ordinary unique key whose
                                            // value must be supplied on every insert.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Id, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Id = true;
                                        }
                                        else if (name == "Name")
                                        {
                                            // Name and Producer are expected as VARCHAR (50) and
                                            // Model as VARCHAR (30), each with a space before the
                                            // parenthesis as in the CREATE statement. SQLite
                                            // stores text of any length in these columns; the
                                            // number matters here only as part of the compared
                                            // text.
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Name, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Name = true;
                                        }
                                        else if (name == "Model")
                                        {
                                            // A mismatch shows the message and the loop goes on
                                            // with the remaining rows, so one call can raise
                                            // several dialogs in a row, each waiting for the user
                                            // to close it before the next column row is read.
                                            if (readers["type"].ToString() != "VARCHAR (30)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Model, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Model = true;
                                        }
                                        else if (name == "Producer")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Producer, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Producer = true;
                                        }
                                        else if (name == "PurchaseDate")
                                        {
                                            // PurchaseDate, StartWarrantyDate and EndOfWarranty
                                            // are expected as DATE. SQLite has no date storage
                                            // class; under its affinity rules a column declared
                                            // DATE gets NUMERIC affinity, and the stored value is
                                            // whatever text or number the writing code supplies.
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PurchaseDate, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PurchaseDate = true;
                                        }
                                        else if (name == "StartWarrantyDate")
                                        {
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie StartWarrantyDate, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                StartWarrantyDate = true;
                                        }
                                        else if (name == "WarrantyPeriod")
                                        {
                                            // WarrantyPeriod, WarrantyPeriodDay and
                                            // WarrantyPeriodYear must each read NUMERIC (3) with a
                                            // space. The digit count is part of the compared text
                                            // only; SQLite does not limit the size of numbers
                                            // stored in such a column.
                                            if (readers["type"].ToString() != "NUMERIC (3)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WarrantyPeriod, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WarrantyPeriod = true;
                                        }
                                        else if (name == "WarrantyPeriodDay")
                                        {
                                            if (readers["type"].ToString() != "NUMERIC (3)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WarrantyPeriodDay, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WarrantyPeriodDay = true;
                                        }
                                        else if (name == "WarrantyPeriodYear")
                                        {
                                            if (readers["type"].ToString() != "NUMERIC (3)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WarrantyPeriodYear, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WarrantyPeriodYear = true;
                                        }
                                        else if (name == "LifeTimeWarranty")
                                        {
                                            // LifeTimeWarranty, ExtendedWarranty, Active,
                                            // Insurance and WhetherIsWarrantyCard are expected as
                                            // BOOLEAN. SQLite has no boolean storage class; this
                                            // declared name gives NUMERIC affinity, so values are
                                            // kept as numbers or text, and the check only needs
                                            // the declared name to match as text.
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie LifeTimeWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                LifeTimeWarranty = true;
                                        }
                                        else if (name == "EndOfWarranty")
                                        {
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie EndOfWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                EndOfWarranty = true;
                                        }
                                        else if (name == "Type")
                                        {
                                            // Type, TypeOfWarranty, Receipt, StatusOfEquipment,
                                            // Person and Firm are expected as INT, the same text
                                            // the ALTER and CREATE statements in this method write
                                            // for them, which gives these columns INTEGER
                                            // affinity.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Type, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Type = true;
                                        }
                                        else if (name == "Price")
                                        {
                                            // Price must read NUMERIC (10, 2) exactly, with a
                                            // space before the parenthesis and another after the
                                            // comma; NUMERIC(10,2) written without spaces would
                                            // count as changed and send Price into the add step.
                                            if (readers["type"].ToString() != "NUMERIC (10, 2)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Price, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Price = true;
                                        }
                                        else if (name == "SerialNumber")
                                        {
                                            // SerialNumber shares VARCHAR (30) with Model, while
                                            // WhatIsIncludedInWarranty and Accessories use VARCHAR
                                            // (100) and WhereIsReceipt VARCHAR (50); each expected
                                            // string must equal the text in this method's CREATE
                                            // statement, spacing included.
                                            if (readers["type"].ToString() != "VARCHAR (30)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie SerialNumber, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                SerialNumber = true;
                                        }
                                        else if (name == "WhatIsIncludedInWarranty")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WhatIsIncludedInWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WhatIsIncludedInWarranty = true;
                                        }
                                        else if (name == "ExtendedWarranty")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie ExtendedWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                ExtendedWarranty = true;
                                        }
                                        else if (name == "TimeExtendedWarranty")
                                        {
                                            // TimeExtendedWarranty is expected as NUMERIC (5),
                                            // unlike the three warranty period columns at NUMERIC
                                            // (3); each string is compared against its own column
                                            // only, so editing one does not change the others.
                                            if (readers["type"].ToString() != "NUMERIC (5)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie TimeExtendedWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                TimeExtendedWarranty = true;
                                        }
                                        else if (name == "TypeOfWarranty")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie TypeOfWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                TypeOfWarranty = true;
                                        }
                                        else if (name == "Accessories")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Accessories, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Accessories = true;
                                        }
                                        else if (name == "Comment")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (200)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Comment, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Comment = true;
                                        }
                                        else if (name == "Active")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Active, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Active = true;
                                        }
                                        else if (name == "WhereIsReceipt")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WhereIsReceipt, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WhereIsReceipt = true;
                                        }
                                        else if (name == "Receipt")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Receipt, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Receipt = true;
                                        }
                                        else if (name == "Insurance")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Insurance, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Insurance = true;
                                        }
                                        else if (name == "StatusOfEquipment")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie StatusOfEquipment, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                StatusOfEquipment = true;
                                        }
                                        else if (name == "Person")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Person, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Person = true;
                                        }
                                        else if (name == "Firm")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Firm, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Firm = true;
                                        }
                                        else if (name == "WhetherIsWarrantyCard")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WhetherIsWarrantyCard, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WhetherIsWarrantyCard = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A failure while reading the column list is passed to TryProblems under B013
                    // and returns false before any ALTER runs, so the table is left as it was.
                    TryProblems tryp = new TryProblems(exp, "B013");
                    tryp.Save();
                    return false;
                }
                //Jeżeli nie ma takiej kolumny, robi ją
                if (!Id || !Name || !Model || !Producer || !PurchaseDate || !WarrantyPeriod || !WarrantyPeriodDay || !WarrantyPeriodYear || !LifeTimeWarranty || !EndOfWarranty || !Type || !Price || !SerialNumber
                    || !WhatIsIncludedInWarranty || !ExtendedWarranty || !TimeExtendedWarranty || !TypeOfWarranty || !Accessories || !Comment || !Active || !WhereIsReceipt || !Receipt || !Insurance || !StatusOfEquipment
                    || !Person || !Firm || !WhetherIsWarrantyCard || !StartWarrantyDate)
                {
                    //Nie ma ID
                    if (!Id)
                    {
                        // Each unconfirmed column gets its own block with a fresh connection and a
                        // pair of codes, inner for the statement and outer for the connection, so
                        // one failing column never stops the later ones from being tried. Worked
                        // case: a table that has every column except Person and Firm sets just
                        // those two flags false, so only the Person and Firm blocks run and the
                        // call returns false; the next call finds all 28 and returns true.
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // This statement declares Id with PRIMARY KEY NOT NULL and no
                                // default; any exception SQLite raises for it is caught just below
                                // and passed to TryProblems under B014, and the remaining blocks
                                // still run.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Id INT PRIMARY KEY NOT NULL";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B014");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B015");
                            tryp.Save();
                        }
                    }
                    //Nie ma Name
                    if (!Name)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // For a column added with ALTER TABLE, SQLite accepts NOT NULL
                                // only together with a non-NULL default, so Name, PurchaseDate,
                                // StartWarrantyDate, EndOfWarranty, Type, TypeOfWarranty and
                                // StatusOfEquipment are all added with a DEFAULT clause here,
                                // while the CREATE statement at the end declares most of them NOT
                                // NULL with no default.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Name VARCHAR (50) NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B016");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B017");
                            tryp.Save();
                        }
                    }
                    //Nie ma Model
                    if (!Model)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Model is added nullable without a default, so rows already
                                // present hold NULL in it; its type text VARCHAR (30) is the
                                // string the check above expects, so it passes on the next call.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Model VARCHAR (30)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B018");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B019");
                            tryp.Save();
                        }
                    }
                    //Nie ma Producer
                    if (!Producer)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Producer is added as a nullable VARCHAR (50); a failed statement
                                // goes to TryProblems under B020 and a failed connection under
                                // B021.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Producer VARCHAR (50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B020");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B021");
                            tryp.Save();
                        }
                    }
                    //Nie ma PurchaseDate
                    if (!PurchaseDate)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // PurchaseDate is added NOT NULL with a default, so every row
                                // already in the table receives that default value rather than an
                                // actual purchase date; the type text DATE matches the check.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN PurchaseDate DATE NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B022");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B023");
                            tryp.Save();
                        }
                    }
                    //Nie ma StartWarrantyDate
                    if (!StartWarrantyDate)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // StartWarrantyDate uses codes B428 and B429, outside the B014 to
                                // B061 range used by most columns of this table, so search for
                                // those two codes when tracing a failure for this column.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN StartWarrantyDate DATE NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B428");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B429");
                            tryp.Save();
                        }
                    }
                    //Nie ma WarrantyPeriod
                    if (!WarrantyPeriod)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // The three warranty period columns are added with DEFAULT (0), so
                                // rows already present read 0 for them; the CREATE statement gives
                                // them the same default, so both paths start these columns alike.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN WarrantyPeriod NUMERIC (3) DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B024");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B025");
                            tryp.Save();
                        }
                    }
                    //Nie ma WarrantyPeriodDay
                    if (!WarrantyPeriodDay)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN WarrantyPeriodDay NUMERIC (3) DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B026");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B027");
                            tryp.Save();
                        }
                    }
                    //Nie ma WarrantyPeriodYear
                    if (!WarrantyPeriodYear)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN WarrantyPeriodYear NUMERIC (3) DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B028");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B029");
                            tryp.Save();
                        }
                    }
                    //Nie ma LifeTimeWarranty
                    if (!LifeTimeWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // LifeTimeWarranty is added with DEFAULT False, the same clause
                                // the CREATE statement uses, so a column added here and one
                                // created there start from the same default.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN LifeTimeWarranty BOOLEAN DEFAULT False";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B030");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B031");
                            tryp.Save();
                        }
                    }
                    //Nie ma EndOfWarranty
                    if (!EndOfWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // EndOfWarranty, like the other NOT NULL date columns of this
                                // table, is added with a default so that rows already present
                                // satisfy the constraint the moment the column appears.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN EndOfWarranty DATE NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B032");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B033");
                            tryp.Save();
                        }
                    }
                    //Nie ma Type
                    if (!Type)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Type is added NOT NULL DEFAULT (0), so rows already present read
                                // 0; the CREATE statement declares Type NOT NULL without a
                                // default, so in a table made there every insert must supply Type.
                                // The check reads only the type text, so both forms pass it.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Type INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B034");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B035");
                            tryp.Save();
                        }
                    }
                    //Nie ma Price
                    if (!Price)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Price is added as a nullable NUMERIC (10, 2) with no default;
                                // rows already present hold NULL, and failures go to B036 and
                                // B037.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Price NUMERIC (10, 2)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B036");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B037");
                            tryp.Save();
                        }
                    }
                    //Nie ma SerialNumber
                    if (!SerialNumber)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // SerialNumber is added nullable with the same VARCHAR (30) text
                                // the check expects; B038 marks a failed statement and B039 a
                                // failed connection.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN SerialNumber VARCHAR (30)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B038");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B039");
                            tryp.Save();
                        }
                    }
                    //Nie ma WhatIsIncludedInWarranty
                    if (!WhatIsIncludedInWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN WhatIsIncludedInWarranty VARCHAR (100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B040");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B041");
                            tryp.Save();
                        }
                    }
                    //Nie ma ExtendedWarranty
                    if (!ExtendedWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // ExtendedWarranty is added as a nullable BOOLEAN without a
                                // default, so rows already present hold NULL rather than a stored
                                // false value, unlike LifeTimeWarranty, which gets DEFAULT False.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN ExtendedWarranty BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B042");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B043");
                            tryp.Save();
                        }
                    }
                    //Nie ma TimeExtendedWarranty
                    if (!TimeExtendedWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // TimeExtendedWarranty is added as NUMERIC (5), the text the check
                                // compares against; rows already present hold NULL in it, and
                                // failures go to B044 and B045.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN TimeExtendedWarranty NUMERIC (5)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B044");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B045");
                            tryp.Save();
                        }
                    }
                    //Nie ma TypeOfWarranty
                    if (!TypeOfWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // TypeOfWarranty is added NOT NULL DEFAULT (0), so rows already
                                // present read 0, while the CREATE statement declares it NOT NULL
                                // with no default; only the type text INT is compared by the
                                // check.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN TypeOfWarranty INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B046");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B047");
                            tryp.Save();
                        }
                    }
                    //Nie ma Accessories
                    if (!Accessories)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Accessories VARCHAR (100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B048");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B049");
                            tryp.Save();
                        }
                    }
                    //Nie ma Comment
                    if (!Comment)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Comment is the widest text column of this table at VARCHAR
                                // (200); it is added nullable with codes B050 and B051.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Comment VARCHAR (200)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B050");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B051");
                            tryp.Save();
                        }
                    }
                    //Nie ma Active
                    if (!Active)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Active is added nullable without a default, so rows already
                                // present hold NULL for it rather than a stored true or false
                                // value; failures go to B052 and B053.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Active BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B052");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B053");
                            tryp.Save();
                        }
                    }
                    //Nie ma WhereIsReceipt
                    if (!WhereIsReceipt)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN WhereIsReceipt VARCHAR (50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B054");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B055");
                            tryp.Save();
                        }
                    }
                    //Nie ma Receipt
                    if (!Receipt)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Receipt is a nullable INT here as in CREATE. The schema declares
                                // no foreign key, so nothing in the database ties this value to a
                                // row of another table.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Receipt INT";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B056");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B057");
                            tryp.Save();
                        }
                    }
                    //Nie ma Insurance
                    if (!Insurance)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Insurance BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B058");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B059");
                            tryp.Save();
                        }
                    }
                    //Nie ma StatusOfEquipment
                    if (!StatusOfEquipment)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // StatusOfEquipment is added NOT NULL DEFAULT(0), the same clause
                                // as in CREATE, so on both paths rows without a given value read
                                // 0; failures go to B060 and B061.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN StatusOfEquipment INT NOT NULL DEFAULT(0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B060");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B061");
                            tryp.Save();
                        }
                    }
                    //Nie ma Person
                    if (!Person)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Person is a plain nullable INT, as is Firm below; the two use
                                // codes B372 to B375, outside the main range of this table.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Person INT";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B372");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B373");
                            tryp.Save();
                        }
                    }
                    //Nie ma Firm
                    if (!Firm)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN Firm INT";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B374");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B375");
                            tryp.Save();
                        }
                    }
                    //Nie ma WhetherIsWarrantyCard
                    if (!WhetherIsWarrantyCard)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // WhetherIsWarrantyCard is added as a nullable BOOLEAN with no
                                // default; a failed statement goes to B430 and a failed connection
                                // to B431.
                                string query = @"ALTER TABLE TB_EquipmentModel ADD COLUMN WhetherIsWarrantyCard BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B430");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B431");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                //Jeżelli nie to utórz
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // Creates all 28 columns in one statement. Id, Name, PurchaseDate,
                        // StartWarrantyDate, EndOfWarranty, Type and TypeOfWarranty are NOT NULL
                        // without a default, so every insert into a table made here must supply
                        // them; StatusOfEquipment is NOT NULL DEFAULT(0), the three period columns
                        // default to 0 and LifeTimeWarranty to False.
                        string query = @"CREATE TABLE TB_EquipmentModel (Id INT PRIMARY KEY NOT NULL, Name VARCHAR (50) NOT NULL, Model VARCHAR (30), Producer VARCHAR (50), PurchaseDate DATE NOT NULL, StartWarrantyDate DATE NOT NULL, WarrantyPeriod NUMERIC (3) DEFAULT (0), WarrantyPeriodDay NUMERIC (3) DEFAULT (0), WarrantyPeriodYear NUMERIC (3) DEFAULT (0), LifeTimeWarranty BOOLEAN DEFAULT False, EndOfWarranty DATE NOT NULL, Type INT NOT NULL, Price NUMERIC (10, 2), SerialNumber VARCHAR (30), WhatIsIncludedInWarranty VARCHAR (100), ExtendedWarranty BOOLEAN, TimeExtendedWarranty NUMERIC (5), TypeOfWarranty INT NOT NULL, Accessories VARCHAR (100), Comment VARCHAR (200), Active BOOLEAN, WhereIsReceipt VARCHAR (50), Receipt INT, Insurance BOOLEAN, StatusOfEquipment INT NOT NULL DEFAULT(0), Person INT, Firm INT, WhetherIsWarrantyCard BOOLEAN);";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after the statement returns; a CREATE
                                // error, code B062, or a connection error, code B063, leaves it
                                // false.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B062");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B063");
                    tryp.Save();
                }
            }
            // True on a fresh creation or when all 28 flags were set; one false flag makes the
            // call return false even if the matching ALTER succeeded during it.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę SL_Filter czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsSL_Filter()
        {
            // Same three steps for SL_Filter, a table of two text columns, ColumnName and
            // PLColumnName, with no key.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    // Exact, case-sensitive lookup of SL_Filter; when no row comes back, name
                    // keeps its initial value and the method goes on to CREATE TABLE.
                    string query = @"SELECT name FROM sqlite_master WHERE name='SL_Filter'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // A failed lookup is passed to TryProblems under B064 and returns false without
                // checking or creating anything.
                TryProblems tryp = new TryProblems(exp, "B064");
                tryp.Save();
                return false;
            }
            if (name == "SL_Filter")
            {
                // Two flags, one per expected column; both must end true for the call to return
                // true without altering the table.
                bool ColumnName = false;
                bool PLColumnName = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('SL_Filter')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "ColumnName")
                                        {
                                            // The expected type is "VARCHAR (50)", as created.
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie ColumnName, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                ColumnName = true;
                                        }
                                        else if (name == "PLColumnName")
                                        {
                                            // PLColumnName must match the same VARCHAR (50) text
                                            // as ColumnName, space included; VARCHAR(50) without
                                            // the space would raise the message and leave the flag
                                            // false.
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PLColumnName, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PLColumnName = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A failure reading the column list goes to TryProblems under B065 and returns
                    // false before any ALTER.
                    TryProblems tryp = new TryProblems(exp, "B065");
                    tryp.Save();
                    return false;
                }
                if (!ColumnName || !PLColumnName)
                {
                    // Worked case: a table with ColumnName as VARCHAR (50) but no PLColumnName
                    // ends with ColumnName true and PLColumnName false, so only the second block
                    // below runs, and the call returns false.
                    if (!ColumnName)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // NOT NULL in ADD COLUMN needs a non-null default in SQLite, so
                                // existing rows get an empty name. This statement's outcome is
                                // recorded under the inner code.
                                string query = @"ALTER TABLE SL_Filter ADD COLUMN ColumnName VARCHAR (50) NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B066");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B067");
                            tryp.Save();
                        }
                    }
                    if (!PLColumnName)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // PLColumnName is added NOT NULL with a default in the same way as
                                // ColumnName; a failed statement goes to B068 and a failed
                                // connection to B069.
                                string query = @"ALTER TABLE SL_Filter ADD COLUMN PLColumnName VARCHAR (50) NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B068");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B069");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // Both columns are NOT NULL without a default and there is no key, so each
                        // insert must supply both values and identical rows may repeat.
                        string query = @"CREATE TABLE SL_Filter (ColumnName VARCHAR (50) NOT NULL, PLColumnName VARCHAR (50) NOT NULL)";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B070 marks a
                                // failed statement and B071 a failed connection.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B070");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B071");
                    tryp.Save();
                }
            }
            // True only when the table was created now or both columns were found as VARCHAR (50).
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę SL_Status czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsSL_Status()
        {
            // Same three steps for SL_Status, whose expected columns are IdStatus as INT and
            // Status as VARCHAR(50) written without a space.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='SL_Status'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // One Read decides: no sqlite_master row for SL_Status leaves name at
                            // its initial value and sends the method to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B072 marks a failed lookup; the call returns false without checking or creating
                // anything.
                TryProblems tryp = new TryProblems(exp, "B072");
                tryp.Save();
                return false;
            }
            if (name == "SL_Status")
            {
                // Flags for the two expected columns; the repair step below tests both and adds
                // each one left false.
                bool IdStatus = false;
                bool Status = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('SL_Status')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdStatus")
                                        {
                                            // IdStatus is expected as INT. The table made by this
                                            // method declares IdStatus INT NOT NULL with no key,
                                            // so the schema does not stop two rows sharing an
                                            // IdStatus value.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdStatus, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdStatus = true;
                                        }
                                        else if (name == "Status")
                                        {
                                            // Status must read VARCHAR(50) with no space, unlike
                                            // the VARCHAR (50) form SL_Filter uses; each method
                                            // compares against the spelling its own statements
                                            // write.
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Status, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Status = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B073 marks a failure while reading the column list; the call returns false
                    // before any ALTER.
                    TryProblems tryp = new TryProblems(exp, "B073");
                    tryp.Save();
                    return false;
                }
                if (!Status || !IdStatus)
                {
                    // Worked case: IdStatus declared INT and Status declared VARCHAR (50) with a
                    // space set IdStatus true and Status false, raise one message box about
                    // Status, and send control only into the Status block below; the call returns
                    // false.
                    if (!IdStatus)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdStatus is added NOT NULL DEFAULT (0), so rows already in
                                // SL_Status read 0 for it; B074 marks a failed statement and B075
                                // a failed connection.
                                string query = @"ALTER TABLE SL_Status ADD COLUMN IdStatus INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B074");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B075");
                            tryp.Save();
                        }
                    }
                    if (!Status)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Status is added nullable as VARCHAR(50), the exact text the
                                // check expects; B076 and B077 mark its failures.
                                string query = @"ALTER TABLE SL_Status ADD COLUMN Status VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B076");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B077");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // Only IdStatus is NOT NULL and neither column is a key, so Status may be
                        // NULL. B078 marks a failed statement and B079 a failed connection.
                        string query = @"CREATE TABLE SL_Status(IdStatus INT NOT NULL, Status VARCHAR(50))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B078");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B079");
                    tryp.Save();
                }
            }
            // True only for a table created now or for one whose two columns were already right;
            // false in every other case.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę SL_Type czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsSL_Type()
        {
            // Same three steps for SL_Type, with IdType expected as INT and Type as VARCHAR(50)
            // without a space.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='SL_Type'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // A missing SL_Type leaves name at its initial value after this single
                            // Read, which leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B080 marks a failed lookup; the call returns false at once, before any check or
                // change.
                TryProblems tryp = new TryProblems(exp, "B080");
                tryp.Save();
                return false;
            }
            if (name == "SL_Type")
            {
                bool IdType = false;
                bool Type = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('SL_Type')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdType")
                                        {
                                            // IdType is expected as INT. CREATE below makes it INT
                                            // PRIMARY KEY NOT NULL, a unique key that is not the
                                            // rowid alias, since SQLite grants that role only to a
                                            // column declared INTEGER PRIMARY KEY.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdType, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdType = true;
                                        }
                                        else if (name == "Type")
                                        {
                                            // Type must read VARCHAR(50) exactly, with no space
                                            // before the parenthesis, as in the CREATE and ALTER
                                            // statements of this method.
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Type, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Type = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B081 marks a failure reading the column list; the call returns false before
                    // any repair.
                    TryProblems tryp = new TryProblems(exp, "B081");
                    tryp.Save();
                    return false;
                }
                if (!Type || !IdType)
                {
                    // Worked case: a table with Type as VARCHAR(50) but no IdType column leaves
                    // IdType false and Type true, so only the IdType block runs and the call
                    // returns false.
                    if (!IdType)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // This statement declares IdType with PRIMARY KEY NOT NULL and no
                                // default; any exception from it is caught below and passed to
                                // TryProblems under B082, and the Type block still runs.
                                string query = @"ALTER TABLE SL_Type ADD COLUMN IdType INT PRIMARY KEY NOT NULL";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B082");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B083");
                            tryp.Save();
                        }
                    }
                    if (!Type)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Type is added nullable with the VARCHAR(50) text the check
                                // expects; B084 marks a failed statement and B085 a failed
                                // connection.
                                string query = @"ALTER TABLE SL_Type ADD COLUMN Type VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B084");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B085");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdType is the key of the new table, so SQLite rejects a second row with
                        // the same IdType, and NOT NULL requires a value on every insert; Type may
                        // be NULL.
                        string query = @"CREATE TABLE SL_Type (IdType INT PRIMARY KEY NOT NULL, Type VARCHAR(50))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B086 and B087 mark
                                // statement and connection failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B086");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B087");
                    tryp.Save();
                }
            }
            // True for a fresh table or when both columns already matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę SL_TypeOfWarranty czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsSL_TypeOfWarranty()
        {
            // Same three steps for SL_TypeOfWarranty: IdTypeOfWarranty expected as INT and
            // TypeOfWarranty as VARCHAR(50) without a space.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='SL_TypeOfWarranty'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // If sqlite_master has no entry named SL_TypeOfWarranty, name keeps
                            // its initial value and CREATE TABLE runs.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B088 marks a failed lookup; the call returns false without checking or creating.
                TryProblems tryp = new TryProblems(exp, "B088");
                tryp.Save();
                return false;
            }
            if (name == "SL_TypeOfWarranty")
            {
                bool IdTypeOfWarranty = false;
                bool TypeOfWarranty = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('SL_TypeOfWarranty')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdTypeOfWarranty")
                                        {
                                            // IdTypeOfWarranty is expected as INT; CREATE below
                                            // makes it INT PRIMARY KEY NOT NULL, a unique key that
                                            // SQLite does not treat as the rowid alias.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdTypeOfWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdTypeOfWarranty = true;
                                        }
                                        else if (name == "TypeOfWarranty")
                                        {
                                            // TypeOfWarranty must read VARCHAR(50) with no space;
                                            // the local flag of the same name tracks only this
                                            // column of this table.
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie TypeOfWarranty, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                TypeOfWarranty = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B089 marks a failure while reading the column list; the call returns false
                    // before any ALTER.
                    TryProblems tryp = new TryProblems(exp, "B089");
                    tryp.Save();
                    return false;
                }
                if (!TypeOfWarranty || !IdTypeOfWarranty)
                {
                    // Worked case: a table holding both columns, but with TypeOfWarranty declared
                    // TEXT, sets IdTypeOfWarranty true and TypeOfWarranty false, shows one message
                    // box, and sends control only into the TypeOfWarranty block; the call returns
                    // false.
                    if (!IdTypeOfWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdTypeOfWarranty is added with PRIMARY KEY NOT NULL and no
                                // default; any exception from the statement is caught below and
                                // passed to TryProblems under B090.
                                string query = @"ALTER TABLE SL_TypeOfWarranty ADD COLUMN IdTypeOfWarranty INT PRIMARY KEY NOT NULL";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B090");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B091");
                            tryp.Save();
                        }
                    }
                    if (!TypeOfWarranty)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // TypeOfWarranty is added nullable as VARCHAR(50); B092 and B093
                                // mark its statement and connection failures.
                                string query = @"ALTER TABLE SL_TypeOfWarranty ADD COLUMN TypeOfWarranty VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B092");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B093");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdTypeOfWarranty is the key of the new table, so SQLite rejects
                        // duplicate or missing values for it; TypeOfWarranty may be NULL.
                        string query = @"CREATE TABLE SL_TypeOfWarranty (IdTypeOfWarranty INT PRIMARY KEY NOT NULL, TypeOfWarranty VARCHAR(50))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B094 and B095 mark
                                // failures of the statement and the connection.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B094");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B095");
                    tryp.Save();
                }
            }
            // True for a fresh table or when both columns matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Insurance czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Insurance()
        {
            // Same three steps for TB_Insurance and its nine expected columns; Result turns true
            // only on creation or when all nine already match.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Insurance'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // A missing TB_Insurance leaves name at its initial value after this
                            // Read and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B096 marks a failed lookup; the call returns false without checking or creating.
                TryProblems tryp = new TryProblems(exp, "B096");
                tryp.Save();
                return false;
            }
            if (name == "TB_Insurance")
            {
                // Nine flags, one per expected column, each set true only when the column appears
                // with its exact type text.
                bool Id = false;
                bool Underwriter = false;
                bool StartDateInsurance = false;
                bool InsurancePeriod = false;
                bool EndOfInsurance = false;
                bool AdditionalInformation = false;
                bool InsuranceCoverage = false;
                bool Documents = false;
                bool PolicyNumber = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Insurance')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "Id")
                                        {
                                            // Id is expected as INT. The table made here has no
                                            // key and declares Id INT NOT NULL, so several rows
                                            // may carry the same Id.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Id, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Id = true;
                                        }
                                        else if (name == "Underwriter")
                                        {
                                            // Underwriter and PolicyNumber are expected as VARCHAR
                                            // (50), AdditionalInformation as VARCHAR (200) and
                                            // InsuranceCoverage as VARCHAR (300), each with a
                                            // space before the parenthesis as in the CREATE
                                            // statement.
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Underwriter, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Underwriter = true;
                                        }
                                        else if (name == "StartDateInsurance")
                                        {
                                            // StartDateInsurance and EndOfInsurance are expected
                                            // as DATE, which SQLite treats as a NUMERIC-affinity
                                            // type name, not a separate date type.
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie StartDateInsurance, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                StartDateInsurance = true;
                                        }
                                        else if (name == "InsurancePeriod")
                                        {
                                            // InsurancePeriod is compared against NUMERC (3), the
                                            // same text this method writes in its ALTER and CREATE
                                            // statements, so a column made by this code passes.
                                            // Under SQLite's affinity rules a type name containing
                                            // none of INT, CHAR, CLOB, TEXT, BLOB, REAL, FLOA or
                                            // DOUB gets NUMERIC affinity, which applies to this
                                            // text.
                                            if (readers["type"].ToString() != "NUMERC (3)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie InsurancePeriod, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                InsurancePeriod = true;
                                        }
                                        else if (name == "EndOfInsurance")
                                        {
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie EndOfInsurance, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                EndOfInsurance = true;
                                        }
                                        else if (name == "AdditionalInformation")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (200)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie AdditionalInformation, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                AdditionalInformation = true;
                                        }
                                        else if (name == "InsuranceCoverage")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (300)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie InsuranceCoverage, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                InsuranceCoverage = true;
                                        }
                                        else if (name == "Documents")
                                        {
                                            // Documents is expected as BLOB; that declared type
                                            // gives BLOB affinity, so bytes written to it are
                                            // stored as they are.
                                            if (readers["type"].ToString() != "BLOB")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Documents, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Documents = true;
                                        }
                                        else if (name == "PolicyNumber")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PolicyNumber, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PolicyNumber = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A failure while reading the column list is passed to TryProblems and the
                    // call returns false before any repair.
                    TryProblems tryp = new TryProblems(exp, "B090");
                    tryp.Save();
                    return false;
                }
                // Worked case: a TB_Insurance made before PolicyNumber existed has eight matching
                // columns, so eight flags are true and PolicyNumber false; only the last block
                // runs, adding PolicyNumber as VARCHAR (50), and the call returns false. The next
                // call finds all nine and returns true.
                if (!Id || !Underwriter || !InsuranceCoverage || !InsurancePeriod || !StartDateInsurance || !EndOfInsurance || !AdditionalInformation || !Documents || !PolicyNumber)
                {
                    if (!Id)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Id is added NOT NULL DEFAULT (0), so each row already present
                                // reads 0 for it; B098 and B099 mark failures.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN Id INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B098");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B099");
                            tryp.Save();
                        }
                    }
                    if (!Underwriter)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Underwriter is added nullable as VARCHAR (50); B100 and B101
                                // mark its statement and connection failures.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN Underwriter VARCHAR (50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B100");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B101");
                            tryp.Save();
                        }
                    }
                    if (!StartDateInsurance)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // The two date columns are added NOT NULL with a default so rows
                                // already present satisfy the constraint; their codes are B102 and
                                // B103 for this one and B440 and B441 for EndOfInsurance.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN StartDateInsurance DATE NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B102");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B103");
                            tryp.Save();
                        }
                    }
                    if (!InsurancePeriod)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // InsurancePeriod is added NOT NULL DEFAULT (0) with the type text
                                // the check expects, so rows already present read 0; B438 and B439
                                // mark failures.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN InsurancePeriod NUMERC (3) NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B438");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B439");
                            tryp.Save();
                        }
                    }
                    if (!EndOfInsurance)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN EndOfInsurance DATE NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B440");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B441");
                            tryp.Save();
                        }
                    }
                    if (!AdditionalInformation)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // AdditionalInformation and InsuranceCoverage are added nullable
                                // with the type texts the check expects, using codes B442 to B445.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN AdditionalInformation VARCHAR (200)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B442");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B443");
                            tryp.Save();
                        }
                    }
                    if (!InsuranceCoverage)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN InsuranceCoverage VARCHAR (300)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B444");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B445");
                            tryp.Save();
                        }
                    }
                    if (!Documents)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Documents is added as a nullable BLOB with no default; B446 and
                                // B447 mark failures.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN Documents BLOB";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B446");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B447");
                            tryp.Save();
                        }
                    }
                    if (!PolicyNumber)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // PolicyNumber is added nullable as VARCHAR (50); B448 and B449
                                // mark failures.
                                string query = @"ALTER TABLE TB_Insurance ADD COLUMN PolicyNumber VARCHAR (50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B448");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B449");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // The CREATE declares Id, StartDateInsurance, InsurancePeriod and
                        // EndOfInsurance NOT NULL without defaults, so every insert into a table
                        // made here must supply those four; the other five accept NULL.
                        string query = @"CREATE TABLE TB_Insurance (Id INT NOT NULL, Underwriter VARCHAR (50), StartDateInsurance DATE NOT NULL, InsurancePeriod NUMERC (3) NOT NULL, EndOfInsurance DATE NOT NULL, AdditionalInformation VARCHAR (200), InsuranceCoverage VARCHAR (300), Documents BLOB, PolicyNumber VARCHAR (50))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B104 and B105 mark
                                // failures of the statement and the connection.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B104");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B105");
                    tryp.Save();
                }
            }
            // True on creation or when all nine columns matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Person czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Person()
        {
            // Same three steps for TB_Person: IdPerson expected as INT and seven text columns,
            // each with its own length and spacing.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Person'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // A missing TB_Person leaves name at its initial value after this Read
                            // and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B106 marks a failed lookup; the call returns false at once.
                TryProblems tryp = new TryProblems(exp, "B106");
                tryp.Save();
                return false;
            }
            if (name == "TB_Person")
            {
                // Eight flags, one per expected column, all of which must end true for the call to
                // return true without changes.
                bool IdPerson = false;
                bool Name = false;
                bool Surname = false;
                bool Address = false;
                bool PostalCode = false;
                bool City = false;
                bool Email = false;
                bool PhoneNumber = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Person')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdPerson")
                                        {
                                            // IdPerson is expected as INT; the table has no key,
                                            // so the schema does not stop two rows sharing an
                                            // IdPerson.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdPerson, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdPerson = true;
                                        }
                                        else if (name == "Name")
                                        {
                                            // Name and Address are expected as VARCHAR(100)
                                            // without a space while Surname, below, is VARCHAR
                                            // (100) with one; the strings copy the CREATE
                                            // statement exactly, so both spellings must stay as
                                            // they are.
                                            if (readers["type"].ToString() != "VARCHAR(100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Name, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Name = true;
                                        }
                                        else if (name == "Surname")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Surname, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Surname = true;
                                        }
                                        else if (name == "Address")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR(100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Address, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Address = true;
                                        }
                                        else if (name == "PostalCode")
                                        {
                                            // PostalCode is expected as "VARCHAR(6)". SQLite does
                                            // not enforce the 6, so longer text is stored
                                            // unchanged.
                                            if (readers["type"].ToString() != "VARCHAR(6)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PostalCode, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PostalCode = true;
                                        }
                                        else if (name == "City")
                                        {
                                            // City is expected as VARCHAR(50), Email as
                                            // VARCHAR(30) and PhoneNumber as VARCHAR(20), all
                                            // without a space before the parenthesis.
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie City, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                City = true;
                                        }
                                        else if (name == "Email")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR(30)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Email, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Email = true;
                                        }
                                        else if (name == "PhoneNumber")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR(20)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PhoneNumber, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PhoneNumber = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B107 marks a failure while reading the column list; the call returns false
                    // before any ALTER.
                    TryProblems tryp = new TryProblems(exp, "B107");
                    tryp.Save();
                    return false;
                }
                // Worked case: a TB_Person that lacks Email and PhoneNumber sets those two flags
                // false and the other six true, so only the Email and PhoneNumber blocks run and
                // the call returns false; the next call finds all eight and returns true.
                if (!IdPerson || !Name || !Surname || !Address || !PostalCode || !City || !Email || !PhoneNumber)
                {
                    if (!IdPerson)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdPerson is added NOT NULL DEFAULT (0), so rows already present
                                // read 0 for it; B108 and B109 mark failures.
                                string query = @"ALTER TABLE TB_Person ADD COLUMN IdPerson INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B108");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B109");
                            tryp.Save();
                        }
                    }
                    if (!Name)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Name is added nullable as VARCHAR(100), the spelling the check
                                // expects; B110 and B111 mark failures.
                                string query = @"ALTER TABLE TB_Person ADD COLUMN Name VARCHAR(100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B110");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B111");
                            tryp.Save();
                        }
                    }
                    if (!Surname)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Person ADD COLUMN Surname VARCHAR (100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B112");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B113");
                            tryp.Save();
                        }
                    }
                    if (!Address)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Person ADD COLUMN Address VARCHAR(100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B114");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B115");
                            tryp.Save();
                        }
                    }
                    if (!PostalCode)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // PostalCode is added nullable as VARCHAR(6); B116 and B117 mark
                                // failures.
                                string query = @"ALTER TABLE TB_Person ADD COLUMN PostalCode VARCHAR(6)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B116");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B117");
                            tryp.Save();
                        }
                    }
                    if (!City)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Person ADD COLUMN City VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B118");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B119");
                            tryp.Save();
                        }
                    }
                    if (!Email)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Person ADD COLUMN Email VARCHAR(30)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B120");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B121");
                            tryp.Save();
                        }
                    }
                    if (!PhoneNumber)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // PhoneNumber is added nullable as VARCHAR(20); B122 and B123 mark
                                // failures.
                                string query = @"ALTER TABLE TB_Person ADD COLUMN PhoneNumber VARCHAR(20)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B122");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B123");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdPerson INT NOT NULL is the only constrained column and there is no
                        // key, so duplicate rows are allowed and the seven text columns accept
                        // NULL.
                        string query = @"CREATE TABLE TB_Person (IdPerson INT NOT NULL, Name VARCHAR(100), Surname VARCHAR (100), Address VARCHAR(100), PostalCode VARCHAR(6),City VARCHAR(50), Email VARCHAR(30), PhoneNumber VARCHAR(20))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B124 and B125 mark
                                // failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B124");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B125");
                    tryp.Save();
                }
            }
            // True on creation or when all eight columns matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Receipt czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Receipt()
        {
            // Same three steps for TB_Receipt: IdReceipt as INT, Name as VARCHAR (20), and Receipt
            // and ReceiptThumbnail as BLOB.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Receipt'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // A missing TB_Receipt leaves name at its initial value after this
                            // Read and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B126 marks a failed lookup; the call returns false without checking or creating.
                TryProblems tryp = new TryProblems(exp, "B126");
                tryp.Save();
                return false;
            }
            if (name == "TB_Receipt")
            {
                bool IdReceipt = false;
                bool Name = false;
                bool Receipt = false;
                bool ReceiptThumbnail = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Receipt')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdReceipt")
                                        {
                                            // IdReceipt is expected as INT; CREATE below makes it
                                            // INT PRIMARY KEY NOT NULL, a unique key that SQLite
                                            // does not use as the rowid alias.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdReceipt, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdReceipt = true;
                                        }
                                        else if (name == "Name")
                                        {
                                            // Name must read VARCHAR (20) with a space, the text
                                            // of this method's CREATE and ALTER statements.
                                            if (readers["type"].ToString() != "VARCHAR (20)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Name, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Name = true;
                                        }
                                        else if (name == "Receipt")
                                        {
                                            // Receipt and ReceiptThumbnail are both expected as
                                            // BLOB, the declared type that stores bytes as given.
                                            if (readers["type"].ToString() != "BLOB")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Receipt, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Receipt = true;
                                        }
                                        else if (name == "ReceiptThumbnail")
                                        {
                                            if (readers["type"].ToString() != "BLOB")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie ReceiptThumbnail, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                ReceiptThumbnail = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B127 marks a failure while reading the column list; the call returns false
                    // before any repair.
                    TryProblems tryp = new TryProblems(exp, "B127");
                    tryp.Save();
                    return false;
                }
                if (!IdReceipt || !Name || !Receipt || !ReceiptThumbnail)
                {
                    // Worked case: a table with IdReceipt, Name and Receipt but no
                    // ReceiptThumbnail sets only ReceiptThumbnail false, so only the last block
                    // runs and adds it as a nullable BLOB; the call returns false.
                    if (!IdReceipt)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdReceipt is added with PRIMARY KEY NOT NULL and no default; any
                                // exception from the statement is passed to TryProblems under
                                // B128.
                                string query = @"ALTER TABLE TB_Receipt ADD COLUMN IdReceipt INT PRIMARY KEY NOT NULL";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B128");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B129");
                            tryp.Save();
                        }
                    }
                    if (!Name)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Name is added NOT NULL with a default so rows already present
                                // satisfy the constraint; B130 and B131 mark failures.
                                string query = @"ALTER TABLE TB_Receipt ADD COLUMN Name VARCHAR (20) NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B130");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B131");
                            tryp.Save();
                        }
                    }
                    if (!Receipt)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Receipt is added NOT NULL with x'' as its default, a zero-length
                                // blob literal, so rows already present get a blob of no bytes
                                // rather than NULL; B132 and B133 mark failures.
                                string query = @"ALTER TABLE TB_Receipt ADD COLUMN Receipt BLOB NOT NULL DEFAULT (x'')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B132");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B133");
                            tryp.Save();
                        }
                    }
                    if (!ReceiptThumbnail)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // ReceiptThumbnail is added as a nullable BLOB with codes B376 and
                                // B377, outside this method's main range.
                                string query = @"ALTER TABLE TB_Receipt ADD COLUMN ReceiptThumbnail BLOB";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B376");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B377");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                //Jeżelli nie to utórz
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdReceipt is the key and Name and Receipt are NOT NULL without defaults,
                        // so each insert must supply an id, a name and the receipt bytes; only
                        // ReceiptThumbnail may stay NULL.
                        string query = @"CREATE TABLE TB_Receipt (IdReceipt INT PRIMARY KEY NOT NULL, Name VARCHAR (20) NOT NULL, Receipt BLOB NOT NULL, ReceiptThumbnail BLOB)";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B134 and B135 mark
                                // failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B134");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B135");
                    tryp.Save();
                }
            }
            // True on creation or when all four columns matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Repairs czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Repairs()
        {
            // Same three steps for TB_Repairs and its nine expected columns: two INT ids, two text
            // columns, one BLOB, two DATE and two BOOLEAN columns.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Repairs'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // A missing TB_Repairs leaves name at its initial value after this
                            // Read and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B136 marks a failed lookup; the call returns false at once.
                TryProblems tryp = new TryProblems(exp, "B136");
                tryp.Save();
                return false;
            }
            //Jeżeli tak - sprawdza czy struktura jest poprawna
            if (name == "TB_Repairs")
            {
                // Nine flags, one per expected column, each turned true only by an exact type text
                // match.
                bool Id = false;
                bool IdRepair = false;
                bool WhyItWasUnderRepair = false;
                bool Name = false;
                bool Documents = false;
                bool DateDispatchToGuarantor = false;
                bool DateOfRepairsByOwner = false;
                bool CalculateTimeWithoutAccessToObject = false;
                bool IsEquipmentComeBack = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Repairs')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        // Id and IdRepair are both expected as INT. In the CREATE
                                        // statement IdRepair is the key and Id a plain NOT NULL
                                        // column, so many repair rows may share one Id.
                                        if (name == "Id")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Id, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Id = true;
                                        }
                                        else if (name == "IdRepair")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdRepair, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdRepair = true;
                                        }
                                        else if (name == "WhyItWasUnderRepair")
                                        {
                                            // WhyItWasUnderRepair is expected as VARCHAR (500),
                                            // the widest text column in this class, and Name,
                                            // below, as VARCHAR (20).
                                            if (readers["type"].ToString() != "VARCHAR (500)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie WhyItWasUnderRepair, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                WhyItWasUnderRepair = true;
                                        }
                                        else if (name == "Name")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (20)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Name, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Name = true;
                                        }
                                        else if (name == "Documents")
                                        {
                                            if (readers["type"].ToString() != "BLOB")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Documents, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Documents = true;
                                        }
                                        else if (name == "DateDispatchToGuarantor")
                                        {
                                            // DateDispatchToGuarantor and DateOfRepairsByOwner are
                                            // expected as DATE; both are nullable in this table,
                                            // unlike the NOT NULL date columns of the other tables
                                            // in this class.
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie DateDispatchToGuarantor, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                DateDispatchToGuarantor = true;
                                        }
                                        else if (name == "DateOfRepairsByOwner")
                                        {
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie DateOfRepairsByOwner, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                DateOfRepairsByOwner = true;
                                        }
                                        else if (name == "CalculateTimeWithoutAccessToObject")
                                        {
                                            // CalculateTimeWithoutAccessToObject and
                                            // IsEquipmentComeBack are expected as BOOLEAN.
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie CalculateTimeWithoutAccessToObject, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                CalculateTimeWithoutAccessToObject = true;
                                        }
                                        else if (name == "IsEquipmentComeBack")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IsEquipmentComeBack, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IsEquipmentComeBack = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B137 marks a failure while reading the column list; the call returns false
                    // before any repair.
                    TryProblems tryp = new TryProblems(exp, "B137");
                    tryp.Save();
                    return false;
                }
                //Jeżeli nie ma takiej kolumny, robi ją
                if (!Id || !IdRepair || !WhyItWasUnderRepair || !Name || !Documents || !DateDispatchToGuarantor || !DateOfRepairsByOwner || !CalculateTimeWithoutAccessToObject || !IsEquipmentComeBack)
                {
                    //Nie ma ID
                    if (!Id)
                    {
                        // Worked case: a TB_Repairs without IsEquipmentComeBack has eight matching
                        // columns, so only that flag stays false, only the last block runs and the
                        // call returns false; the next call finds all nine and returns true.
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Id is added NOT NULL DEFAULT (0), so rows already present read 0
                                // for it; B138 and B139 mark failures.
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN Id INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B138");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B139");
                            tryp.Save();
                        }
                    }
                    //Nie ma IdRepair
                    if (!IdRepair)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdRepair is added with PRIMARY KEY NOT NULL and no default; any
                                // exception from the statement is passed to TryProblems under
                                // B140.
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN IdRepair INT PRIMARY KEY NOT NULL";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B140");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B141");
                            tryp.Save();
                        }
                    }
                    if (!WhyItWasUnderRepair)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // WhyItWasUnderRepair is added nullable as VARCHAR (500); B142 and
                                // B143 mark failures.
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN WhyItWasUnderRepair VARCHAR (500)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B142");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B143");
                            tryp.Save();
                        }
                    }
                    //Nie ma Name
                    if (!Name)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN Name VARCHAR (20)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B144");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B145");
                            tryp.Save();
                        }
                    }
                    //Nie ma Documents
                    if (!Documents)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN Documents BLOB";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B146");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B147");
                            tryp.Save();
                        }
                    }
                    //Nie ma DateDispatchToGuarantor
                    if (!DateDispatchToGuarantor)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // The two date columns are nullable both here and in CREATE, so
                                // rows already present hold NULL for them; B148 and B149, then
                                // B150 and B151, mark failures.
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN DateDispatchToGuarantor DATE";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B148");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B149");
                            tryp.Save();
                        }
                    }
                    //Nie ma DateOfRepairsByOwner
                    if (!DateOfRepairsByOwner)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN DateOfRepairsByOwner DATE";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B150");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B151");
                            tryp.Save();
                        }
                    }
                    //Nie ma CalculateTimeWithoutAccessToObject
                    if (!CalculateTimeWithoutAccessToObject)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // CalculateTimeWithoutAccessToObject is the only column in this
                                // class given DEFAULT True, here and in CREATE, so rows already
                                // present and new rows without a value take that default.
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN CalculateTimeWithoutAccessToObject BOOLEAN DEFAULT True";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B152");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B153");
                            tryp.Save();
                        }
                    }
                    if (!IsEquipmentComeBack)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IsEquipmentComeBack is added nullable with no default; B154 and
                                // B155 mark failures.
                                string query = @"ALTER TABLE TB_Repairs ADD COLUMN IsEquipmentComeBack BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B154");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B155");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                //Jeżelli nie to utórz
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdRepair is the key and Id is NOT NULL without a default, so each insert
                        // must supply both; the remaining columns accept NULL, and
                        // CalculateTimeWithoutAccessToObject defaults to True.
                        string query = @"CREATE TABLE TB_Repairs (Id INT NOT NULL, IdRepair INT PRIMARY KEY NOT NULL, WhyItWasUnderRepair VARCHAR (500), Name VARCHAR (20), Documents BLOB, DateDispatchToGuarantor DATE, DateOfRepairsByOwner DATE, CalculateTimeWithoutAccessToObject BOOLEAN DEFAULT True, IsEquipmentComeBack BOOLEAN)";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B156 and B157 mark
                                // failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B156");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B157");
                    tryp.Save();
                }
            }
            // True on creation or when all nine columns matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Firm czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Firm()
        {
            // Same three steps for TB_Firm: IdFirm as INT and four text columns.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Firm'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            // A missing TB_Firm leaves name at its initial value after this Read
                            // and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B378 marks a failed lookup; the call returns false without checking or creating.
                TryProblems tryp = new TryProblems(exp, "B378");
                tryp.Save();
                return false;
            }
            if (name == "TB_Firm")
            {
                bool IdFirm = false;
                bool Name = false;
                bool Address = false;
                bool PostalCode = false;
                bool City = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Firm')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdFirm")
                                        {
                                            // IdFirm is expected as INT; the table has no key, so
                                            // the schema allows several rows with the same IdFirm.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdFirm, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdFirm = true;
                                        }
                                        else if (name == "Name")
                                        {
                                            // Name is expected as VARCHAR(100) without a space
                                            // while Address, below, is VARCHAR (100) with one;
                                            // both follow the CREATE statement exactly.
                                            if (readers["type"].ToString() != "VARCHAR(100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Name, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Name = true;
                                        }
                                        else if (name == "Address")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR (100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Address, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Address = true;
                                        }
                                        else if (name == "PostalCode")
                                        {
                                            // PostalCode is expected as VARCHAR(6) and City as
                                            // VARCHAR(50), the same spellings TB_Person uses for
                                            // its columns of those names.
                                            if (readers["type"].ToString() != "VARCHAR(6)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie PostalCode, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                PostalCode = true;
                                        }
                                        else if (name == "City")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie City, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                City = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B379 marks a failure while reading the column list; the call returns false
                    // before any ALTER.
                    TryProblems tryp = new TryProblems(exp, "B379");
                    tryp.Save();
                    return false;
                }
                if (!IdFirm || !Name || !Address || !PostalCode || !City)
                {
                    // Worked case: a TB_Firm lacking PostalCode and City sets those two flags
                    // false, so only their two blocks run and the call returns false.
                    if (!IdFirm)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdFirm is added NOT NULL DEFAULT (0), so rows already present
                                // read 0 for it; B380 and B381 mark failures.
                                string query = @"ALTER TABLE TB_Firm ADD COLUMN IdFirm INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B380");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B381");
                            tryp.Save();
                        }
                    }
                    if (!Name)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Firm ADD COLUMN Name VARCHAR(100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B382");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B383");
                            tryp.Save();
                        }
                    }
                    if (!Address)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Address is added with the spaced VARCHAR (100) text the check
                                // expects; B384 and B385 mark failures.
                                string query = @"ALTER TABLE TB_Firm ADD COLUMN Address VARCHAR (100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B384");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B385");
                            tryp.Save();
                        }
                    }
                    if (!PostalCode)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Firm ADD COLUMN PostalCode VARCHAR(6)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B386");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B387");
                            tryp.Save();
                        }
                    }
                    if (!City)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Firm ADD COLUMN City VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B388");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B389");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdFirm INT NOT NULL is the only constrained column and there is no key;
                        // the four text columns accept NULL.
                        string query = @"CREATE TABLE TB_Firm (IdFirm INT NOT NULL, Name VARCHAR(100), Address VARCHAR (100), PostalCode VARCHAR(6),City VARCHAR(50))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B390 and B391 mark
                                // failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B390");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B391");
                    tryp.Save();
                }
            }
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę TB_Maintenance czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsTB_Maintenance()
        {
            // Same three steps for TB_Maintenance and its twelve expected columns.
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='TB_Maintenance'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            // A missing TB_Maintenance leaves name at its initial value after this
                            // Read and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B392 marks a failed lookup; the call returns false at once.
                TryProblems tryp = new TryProblems(exp, "B392");
                tryp.Save();
                return false;
            }
            if (name == "TB_Maintenance")
            {
                // Twelve flags. The one named Read is a local bool for the column Read and is
                // unrelated to the reader's Read method called below.
                bool IdMaintenance = false;
                bool IdEquipment = false;
                bool Name = false;
                bool RangeOfMaintenance = false;
                bool StartMaintenance = false;
                bool Periodically = false;
                bool Read = false;
                bool Remind = false;
                bool RemindEvery = false;
                bool IdInterval = false;
                bool EveryUnits = false;
                bool IntervalUnits = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('TB_Maintenance')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdMaintenance")
                                        {
                                            // IdMaintenance and IdEquipment are expected as INT.
                                            // Neither is declared a key in CREATE, so the schema
                                            // does not stop duplicate IdMaintenance values.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdMaintenance, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdMaintenance = true;
                                        }
                                        else if (name == "IdEquipment")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdEquipment, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdEquipment = true;
                                        }
                                        else if (name == "Name")
                                        {
                                            // Name must read VARCHAR (100) with a space and
                                            // RangeOfMaintenance VARCHAR(300) without one, each as
                                            // written in CREATE.
                                            if (readers["type"].ToString() != "VARCHAR (100)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Name, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Name = true;
                                        }
                                        else if (name == "RangeOfMaintenance")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR(300)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie RangeOfMaintenance, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                RangeOfMaintenance = true;
                                        }
                                        else if (name == "StartMaintenance")
                                        {
                                            // StartMaintenance is expected as DATE; CREATE
                                            // declares it NOT NULL without a default.
                                            if (readers["type"].ToString() != "DATE")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie StartMaintenance, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                StartMaintenance = true;
                                        }
                                        else if (name == "Periodically")
                                        {
                                            // Periodically, Read and Remind are expected as
                                            // BOOLEAN.
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Periodically, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Periodically = true;
                                        }
                                        else if (name == "Read")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Read, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Read = true;
                                        }
                                        else if (name == "Remind")
                                        {
                                            if (readers["type"].ToString() != "BOOLEAN")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Remind, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Remind = true;
                                        }
                                        else if (name == "RemindEvery")
                                        {
                                            // RemindEvery, IdInterval and EveryUnits are expected
                                            // as INT, and IntervalUnits, below, as VARCHAR(50)
                                            // without a space.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie RemindEvery, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                RemindEvery = true;
                                        }
                                        else if (name == "IdInterval")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdInterval, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdInterval = true;
                                        }
                                        else if (name == "EveryUnits")
                                        {
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie EveryUnits, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                EveryUnits = true;
                                        }
                                        else if (name == "IntervalUnits")
                                        {
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IntervalUnits, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IntervalUnits = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B393 marks a failure while reading the column list; the call returns false
                    // before any ALTER.
                    TryProblems tryp = new TryProblems(exp, "B393");
                    tryp.Save();
                    return false;
                }
                // Worked case: a TB_Maintenance made before its last three columns existed has
                // nine matching columns, so IdInterval, EveryUnits and IntervalUnits stay false;
                // only their three blocks run and the call returns false, while the next call
                // finds all twelve and returns true.
                if (!IdMaintenance || !IdEquipment || !Name || !RangeOfMaintenance || !StartMaintenance || !Periodically || !Read || !Remind || !RemindEvery || !IdInterval || !EveryUnits || !IntervalUnits)
                {
                    if (!IdMaintenance)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdMaintenance is added NOT NULL DEFAULT (0), so rows already
                                // present read 0 for it.
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN IdMaintenance INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B384");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B395");
                            tryp.Save();
                        }
                    }
                    if (!IdEquipment)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdEquipment is added NOT NULL DEFAULT (0) as well; B396 and B397
                                // mark failures.
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN IdEquipment INT NOT NULL DEFAULT (0)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B396");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B397");
                            tryp.Save();
                        }
                    }
                    if (!Name)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Name is added nullable here while CREATE declares it NOT NULL;
                                // the check reads only the type text, so both pass.
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN Name VARCHAR (100)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B398");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B399");
                            tryp.Save();
                        }
                    }
                    if (!RangeOfMaintenance)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN RangeOfMaintenance VARCHAR(300)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B400");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B401");
                            tryp.Save();
                        }
                    }
                    if (!StartMaintenance)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // StartMaintenance is added NOT NULL with a default so rows
                                // already present satisfy the constraint; B402 and B403 mark
                                // failures.
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN StartMaintenance DATE NOT NULL DEFAULT ('')";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B402");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B403");
                            tryp.Save();
                        }
                    }
                    if (!Periodically)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN Periodically BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B404");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B405");
                            tryp.Save();
                        }
                    }
                    if (!Read)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN Read BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B406");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B407");
                            tryp.Save();
                        }
                    }
                    if (!Remind)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Remind is added as a nullable BOOLEAN without a default, so rows
                                // already present hold NULL; CREATE declares it NOT NULL DEFAULT
                                // False, and the check, reading only the type, accepts both forms.
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN Remind BOOLEAN";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B408");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B409");
                            tryp.Save();
                        }
                    }
                    if (!RemindEvery)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN RemindEvery INT";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B410");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B411");
                            tryp.Save();
                        }
                    }
                    if (!IdInterval)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // IdInterval is added as a nullable INT; B412 and B413 mark
                                // failures.
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN IdInterval INT";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B412");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B413");
                            tryp.Save();
                        }
                    }
                    if (!EveryUnits)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN EveryUnits INT";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B414");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B415");
                            tryp.Save();
                        }
                    }
                    if (!IntervalUnits)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                string query = @"ALTER TABLE TB_Maintenance ADD COLUMN IntervalUnits VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B416");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B417");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                //Jeżelli nie to utórz
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdMaintenance, IdEquipment, Name and StartMaintenance are NOT NULL
                        // without defaults and Remind is NOT NULL with DEFAULT False; there is no
                        // key, so two rows may share an IdMaintenance.
                        string query = @"CREATE TABLE TB_Maintenance (IdMaintenance INT NOT NULL,IdEquipment INT NOT NULL, Name VARCHAR (100) NOT NULL, RangeOfMaintenance VARCHAR(300), StartMaintenance DATE NOT NULL, Periodically BOOLEAN, Read BOOLEAN, Remind BOOLEAN NOT NULL DEFAULT False, RemindEvery INT, IdInterval INT, EveryUnits INT, IntervalUnits VARCHAR(50));";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B418 and B419 mark
                                // failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B418");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B419");
                    tryp.Save();
                }
            }
            // True on creation or when all twelve columns matched; false otherwise.
            return Result;
        }
        /// <summary>
        /// Metoda sprawdza tabelę SL_Interval czy istnieje w bazie danych, jeżeli nie to ją tworzy.
        /// </summary>
        /// <returns>True - Jeżeli tabela została utworzona</returns>
        /// <returns>False - Jeżeli tabela nie została utworzona</returns>
        public bool CheckExistsSL_Interval()
        {
            // Same three steps for SL_Interval, with IdInverval expected as INT and Interval as
            // VARCHAR(50).
            bool Result = false; string name = "";
            //Sprawdza czy istnieje
            try
            {
                using (var Connection = new SQLiteConnection(Path))
                {
                    string query = @"SELECT name FROM sqlite_master WHERE name='SL_Interval'";
                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {

                            // A missing SL_Interval leaves name at its initial value after this
                            // Read and leads to CREATE TABLE.
                            readers.Read();
                            if (readers.HasRows)
                                name = readers["name"].ToString();
                            readers.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                // B420 marks a failed lookup; the call returns false without checking or creating.
                TryProblems tryp = new TryProblems(exp, "B420");
                tryp.Save();
                return false;
            }
            if (name == "SL_Interval")
            {
                // Two flags, one per expected column; both must end true for the call to return
                // true without changes.
                bool IdInverval = false;
                bool Interval = false;
                try
                {
                    using (var Connection = new SQLiteConnection(Path))
                    {
                        string query = @"PRAGMA table_info('SL_Interval')";
                        using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader readers = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                            {
                                while (readers.Read())
                                {
                                    if (readers.HasRows)
                                    {
                                        name = readers["name"].ToString();
                                        if (name == "IdInverval")
                                        {
                                            // IdInverval is expected as INT; CREATE below declares
                                            // it INT NOT NULL with no key, so duplicate values are
                                            // allowed.
                                            if (readers["type"].ToString() != "INT")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie IdInverval, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                IdInverval = true;
                                        }
                                        else if (name == "Interval")
                                        {
                                            // Interval must be declared exactly "VARCHAR(50)".
                                            if (readers["type"].ToString() != "VARCHAR(50)")
                                            {
                                                ViewModels.MessageBoxViewModel MBWM = new ViewModels.MessageBoxViewModel("Zmieniony typ danych w kolumnie Interval, zmień go na poprawny.", "Problem z bazą danych", MessageBoxModel.Info);
                                                Caliburn.Micro.WindowManager WM = new Caliburn.Micro.WindowManager();
                                                WM.ShowDialog(MBWM);
                                            }
                                            else
                                                Interval = true;
                                        }
                                    }
                                }
                                readers.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                }
                catch (Exception exp)
                {
                    // B421 marks a failure while reading the column list; the call returns false
                    // before any repair.
                    TryProblems tryp = new TryProblems(exp, "B421");
                    tryp.Save();
                    return false;
                }
                if (!Interval || !IdInverval)
                {
                    // Worked case: a table with IdInverval as INT but no Interval column sets
                    // IdInverval true and Interval false, so only the Interval block runs and the
                    // call returns false.
                    if (!IdInverval)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // B422 marks a failed statement and B423 a failed connection; like
                                // every block here it opens its own connection for this one
                                // statement.
                                string query = @"ALTER TABLE SL_Interval ADD COLUMN IdInterval INT PRIMARY KEY NOT NULL";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B422");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B423");
                            tryp.Save();
                        }
                    }
                    if (!Interval)
                    {
                        try
                        {
                            using (SQLiteConnection Connection = new SQLiteConnection(Path))
                            {
                                Connection.Open();
                                // Interval is added nullable as VARCHAR(50), the text the check
                                // expects; B424 and B425 mark failures.
                                string query = @"ALTER TABLE SL_Interval ADD COLUMN Interval VARCHAR(50)";
                                try
                                {
                                    using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                                    {
                                        command.ExecuteNonQuery();
                                    }
                                }
                                catch (Exception exp)
                                {
                                    TryProblems tryp = new TryProblems(exp, "B424");
                                    tryp.Save();
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B425");
                            tryp.Save();
                        }
                    }
                }
                else
                    Result = true;
            }
            else
            {
                try
                {
                    using (SQLiteConnection Connection = new SQLiteConnection(Path))
                    {
                        Connection.Open();
                        // IdInverval INT NOT NULL is the only constrained column and there is no
                        // key; Interval may be NULL.
                        string query = @"CREATE TABLE SL_Interval (IdInverval INT NOT NULL, Interval VARCHAR(50))";
                        try
                        {
                            using (SQLiteCommand command = new SQLiteCommand(query, Connection))
                            {
                                command.ExecuteNonQuery();
                                // Result turns true only after CREATE succeeds; B426 and B427 mark
                                // failures.
                                Result = true;
                            }
                        }
                        catch (Exception exp)
                        {
                            TryProblems tryp = new TryProblems(exp, "B426");
                            tryp.Save();
                        }
                    }
                }
                catch (Exception exp)
                {
                    TryProblems tryp = new TryProblems(exp, "B427");
                    tryp.Save();
                }
            }
            // True on creation or when both columns matched; false otherwise.
            return Result;
        }
    }
}
