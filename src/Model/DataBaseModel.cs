/*
 * Reads and writes a SQLite warranty database: items in TB_EquipmentModel, policies in
 * TB_Insurance, repairs in TB_Repairs and the SL_ lookup tables. Most methods open a short-lived
 * connection on the stored connection string, run one or a few statements and close it, so no
 * connection is held between calls. Single-row loaders copy a row into the public fields, which
 * Duplicate, DuplicateInsurance and callers then read as a shared buffer. Text goes into SQL
 * trimmed with apostrophes swapped for ʻ, booleans go in as True or False text, and dates as
 * yyyy-MM-dd text. Most failures are logged through TryProblems and turned into a fallback value,
 * and most successful writes raise ChangedDataBase.
 */
using Caliburn.Micro;
using PilnujGwarancji.Classes;
using PilnujGwarancji.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Holds the connection string, the record buffer fields and the member collections. An
    /// instance is not tied to one record, so each loader call overwrites the buffer fields left by
    /// the previous call, whichever record that was.
    /// </summary>
    class DataBaseModel
    {
        /// <summary>
        /// Signature of the change notification. It carries no data, so a handler has to query
        /// again to learn what changed.
        /// </summary>
        public delegate void ChangeInDataBase();
        /// <summary>
        /// Raised through OnDatabaseUpdated after successful inserts, updates and deletes in most
        /// write methods; DeleteRepairs, the read methods and RebuildDataBase do not raise it.
        /// </summary>
        public event ChangeInDataBase ChangedDataBase;

        /// <summary>
        /// Item buffer. GetSelectedData and Duplicate fill these fields from one TB_EquipmentModel
        /// row. The text fields start as empty text rather than null, so Trim and Replace can be
        /// called on them before any load.
        /// </summary>
        public string Name = "";
        public string Model = "";
        public string Producer = "";
        /// <summary>
        /// Read with Convert.ToDateTime from the stored text. Until a row is loaded it holds
        /// DateTime's default value.
        /// </summary>
        public DateTime PurchaseDate;
        public DateTime StartWarrantyDate;
        /// <summary>
        /// Months part of the warranty length. WarrantyPeriodYear and WarrantyPeriodDay hold the
        /// year and day parts, and the SQL in ShowAllInPanel joins the three into one readable
        /// text.
        /// </summary>
        public int WarrantyPeriod;
        public int WarrantyPeriodDay;
        public int WarrantyPeriodYear;
        /// <summary>
        /// When true, the loaders set EndOfWarranty to empty text instead of converting the stored
        /// end column, and Update and AddNew write the end argument unchanged.
        /// </summary>
        public bool LifeTimeWarranty;
        private DateTime endOfWarranty;
        /// <summary>
        /// End date as text: yyyy-MM-dd after Duplicate, the current culture's short date after
        /// GetSelectedData, empty text for lifetime warranties.
        /// </summary>
        public string EndOfWarranty = "";
        /// <summary>
        /// Id of a SL_Type row. ShowAllInPanel and Filter join on it to show the type name instead
        /// of the number.
        /// </summary>
        public int Type;
        /// <summary>
        /// Kept as the text that was read. Duplicate swaps a comma for a dot, and ParsePrice turns
        /// the text into a number before anything is written.
        /// </summary>
        public string Price = "";
        public string SerialNumber = "";
        public string WhatIsIncludedInWarranty = "";
        public bool ExtendedWarranty;
        public int TimeExtendedWarranty;
        /// <summary>
        /// Id of a SL_TypeOfWarranty row, joined the same way as Type.
        /// </summary>
        public int TypeOfWarranty;
        public string Accessories = "";
        public string Comment = "";
        public bool Active;
        public byte[] Receipt;
        public string WhereIsReceipt = "";
        public bool Insurance;
        /// <summary>
        /// Receipt id from the item row. HaveReceipt treats 0 as no receipt, and NameOfReceipts
        /// looks items up by this value.
        /// </summary>
        public int ReceiptInt;
        /// <summary>
        /// Id of a SL_Status row. UpdateStatus changes only this column of a row.
        /// </summary>
        public int StatusOfEquipment;
        public int Person;
        public int Firm;
        public bool WhetherIsWarrantyCard;

        private bool _showNotice;
        /// <summary>
        /// Plain get and set over _showNotice. It raises no change notification, and nothing in
        /// this class reads it.
        /// </summary>
        public bool ShowNotice
        {
            get { return _showNotice; }
            set
            {
                _showNotice = value;
            }
        }
        /// <summary>
        /// Connection string used by every method except ShowAllInPanel and Filter, which take
        /// theirs as an argument.
        /// </summary>
        private string Path = "";

        /// <summary>
        /// Member buffer returned by GetListOfTypeOfEquipment. The getter clears and refills this
        /// same instance, so a caller still holding an earlier reference sees the new contents.
        /// </summary>
        private BindingList<string> TypeOfEquipmentList { get; set; } = new BindingList<string>();
        private BindingList<DateTime> InsuranceStartDateList { get; set; } = new BindingList<DateTime>();
        /// <summary>
        /// RepairsList, RepairsDateTimeList and RepairsIdList are refilled per item by their
        /// getters in the same way and are also handed out by reference.
        /// </summary>
        private BindingList<string> RepairsList { get; set; } = new BindingList<string>();
        private BindingList<DateTime> RepairsDateTimeList { get; set; } = new BindingList<DateTime>();
        private BindingList<int> RepairsIdList { get; set; } = new BindingList<int>();
        /// <summary>
        /// Backing collection for EquipmentModelAllList. Being a Caliburn.Micro BindableCollection,
        /// its Clear and Add raise collection-change notifications to any bound view.
        /// </summary>
        private BindableCollection<EquipmentModel> EquipmentModel { get; set; } = new BindableCollection<EquipmentModel>();
        /// <summary>
        /// Display names of the searchable columns, refilled from SL_Filter by GetListOfFilter.
        /// </summary>
        private BindingList<string> FiltertList { get; set; } = new BindingList<string>();

        /// <summary>
        /// Insurance buffer. GetInsurance fills these fields from TB_Insurance, and
        /// DuplicateInsurance writes them back under a new item id.
        /// </summary>
        public string Underwriter = "";
        public string PolicyNumber = "";
        /// <summary>
        /// Kept as the raw text read from TB_Insurance. It starts as today's long date text until a
        /// policy is loaded.
        /// </summary>
        public string EndOfInsurance = System.DateTime.Today.ToLongDateString();
        public string AdditionalInformation = "";
        /// <summary>
        /// Starts at today and is overwritten only when GetInsurance reads a start date that
        /// parses.
        /// </summary>
        public DateTime StartDateInsurance = System.DateTime.Today;
        public int InsurancePeriod;
        public string InsuranceCoverage = "";
        /// <summary>
        /// Null when the loaded policy has no stored document. DuplicateInsurance picks its insert
        /// form by this value.
        /// </summary>
        public byte[] InsuranceDocuments;

        /// <summary>
        /// Repair buffer. Both GetRepairs overloads fill these fields; Documents is set only by the
        /// overload that looks repairs up by name.
        /// </summary>
        public string WhyItWasUnderRepair = "";

        public byte[] Documents;
        public DateTime DateDispatchToGuarantor;
        public DateTime DateOfRepairsByOwner;
        /// <summary>
        /// Copied from the stored True or False text. GetDaysWithoutAccessToObject counts days only
        /// for repairs where this column holds True.
        /// </summary>
        public bool CalculateTimeWithoutAccessToObject;
        public bool IsEquipmentComeBack;

        /// <summary>
        /// Table behind the last view returned by ShowAllInPanel or Filter. Each call replaces it,
        /// while an earlier view keeps its own table.
        /// </summary>
        public DataTable m_oDataTable = null;

        /// <summary>
        /// Stores the connection string only; nothing is opened until a method runs. The default
        /// names the file Data.db with SQLite version 3 and connection pooling on, so the many
        /// short-lived connections below can reuse pooled handles.
        /// </summary>
        public DataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        /// <summary>
        /// Null-conditional invoke, so raising with no subscribers does nothing. Handlers run on
        /// the calling thread before the write method returns.
        /// </summary>
        private void OnDatabaseUpdated()
        {
            ChangedDataBase?.Invoke();
        }

        /// <summary>
        /// Turns price text into a double independent of the current culture: trims spaces, changes
        /// a decimal comma to a dot and parses with the invariant culture. Example: " 12,50 "
        /// becomes "12.50" and then 12.5. Text holding both a thousands mark and a decimal mark,
        /// such as "1.234,5", becomes "1.234.5" and throws FormatException, which the callers'
        /// catch blocks handle by skipping the write.
        /// </summary>
        private static double ParsePrice(string price)
        {
            return double.Parse(price.Trim().Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Loads all items, joined with their type, warranty type and status names, into
        /// m_oDataTable and returns its DefaultView for a grid. The inner joins drop any item whose
        /// Type, TypeOfWarranty or StatusOfEquipment has no matching lookup row. A failing query
        /// gives null from the inner catch; the outer catch handles failures outside it, such as
        /// building the connection from a malformed string.
        /// </summary>
        public DataView ShowAllInPanel(string defaultData)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(defaultData))
                {
                    // The EndOfWarranty column shows ∞ for lifetime rows and 'Brak gwarancji' when
                    // the stored end is DateTime.MinValue's text, with or without a time part;
                    // other rows show date() of the stored text.
                    try
                    {
                        // The WarrantyPeriod column joins years, months and days with Polish
                        // plural forms. Years: 1 gives 'rok'; endings 2 to 4 when below 5 or above
                        // 20 give 'lata'; other non-zero counts give 'lat'. Months: 1 'miesiąc', 2
                        // to 4 or above 20 ending 2 to 4 'miesiące', otherwise 'miesięcy'. Days: 1
                        // 'dzień', otherwise 'dni'. Example: 2 years, 3 months, 0 days gives '2
                        // lata 3 miesiące '; 12 years gives '12 lat ' since 12 is neither below 5
                        // nor above 20. Lifetime rows show 'Dożywotnia'.
                        string kwerendaSQL = "SELECT Id, Name, Model, Producer, date(PurchaseDate) as PurchaseDate, date(StartWarrantyDate) as StartWarrantyDate, sl_t.Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, sl_tfw.TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, Status, case when LifeTimeWarranty = 'True'  then '∞' when EndOfWarranty = '0001-01-01'  then 'Brak gwarancji' when EndOfWarranty = '0001-01-01 00:00:00'  then 'Brak gwarancji' else date(EndOfWarranty) end EndOfWarranty, case  when LifeTimeWarranty = 'False' then case when WarrantyPeriodYear = 1 then WarrantyPeriodYear || ' rok ' when (WarrantyPeriodYear < 5 OR WarrantyPeriodYear > 20) AND (WarrantyPeriodYear % (10) = 2 OR WarrantyPeriodYear % (10) = 3 OR WarrantyPeriodYear % (10) = 4) then WarrantyPeriodYear || ' lata 'when WarrantyPeriodYear <> 0 then WarrantyPeriodYear || ' lat 'else ''end else 'Dożywotnia' end || case when LifeTimeWarranty = 'False' then case when WarrantyPeriod = 1 then  WarrantyPeriod || ' miesiąc 'when WarrantyPeriod >= 2 AND WarrantyPeriod < 5 then WarrantyPeriod || ' miesiące 'when WarrantyPeriod > 20 AND (WarrantyPeriod % (10) = 2 OR WarrantyPeriod % (10) = 3 OR WarrantyPeriod % (10) = 4) then WarrantyPeriod || ' miesiące 'when WarrantyPeriod <> 0 then WarrantyPeriod || ' miesięcy 'else '' end else '' end || case when LifeTimeWarranty = 'False' then case when WarrantyPeriodDay = 1 then  WarrantyPeriodDay  || ' dzień' when WarrantyPeriodDay <> 0 then  WarrantyPeriodDay  || ' dni' else '' end || case when EndOfWarranty = '0001-01-01' then 'Brak gwarancji' else'' end else '' end WarrantyPeriod from TB_EquipmentModel tb_em inner join SL_Type sl_t on sl_t.IdType = tb_em.Type inner join SL_TypeOfWarranty sl_tfw on sl_tfw.IdTypeOfWarranty = tb_em.TypeOfWarranty inner join SL_Status sl_stat on sl_stat.IdStatus = tb_em.StatusOfEquipment";
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(kwerendaSQL, con))
                        {
                            DataSet obiektDataSet = new DataSet();
                            // Fill opens the closed connection itself and closes it again when
                            // done, which is why no Open call appears before it.
                            adapter.Fill(obiektDataSet);
                            // Tables[0] is the single result set of the query; keeping it in the
                            // field lets Filter replace it with a narrowed table later.
                            m_oDataTable = obiektDataSet.Tables[0];
                            con.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        // A query failure is logged under its own code and reported as null, so
                        // callers have to handle a missing view.
                        TryProblems tp = new TryProblems(e, "B223");
                        tp.Save();
                        return null;
                    }
                }
                return m_oDataTable.DefaultView;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B224");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Przebudowuje bazę danych
        /// </summary>
        public void RebuildDataBase()
        {
            // VACUUM rewrites the whole database file, dropping free pages left by deletes. A
            // failure is only logged, and ChangedDataBase is not raised because no rows change.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();

                    //Przebudowanie bazy danych
                    string kwerendaSQL = "VACUUM;";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.ExecuteNonQuery();
                    }
                    con.Close();
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B335");
                tp.Save();
            }
        }

        //Ilość dni do końca udzielonej gwarancji
        public int GetDaysToEndWarranty(int id)
        {
            // Returns whole days from the start of today to the stored end date via julianday.
            // With yyyy-MM-dd text both values fall on midnight, so the difference is whole.
            // Example: an end ten days ahead gives 10.0, converted to 10; an end one day back
            // gives -1, the same value returned for a missing row or an error.
            int daysTo = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    // The column is spelled EndOFWarranty here; SQLite matches column names
                    // without regard to case, so it reads the same column as elsewhere.
                    string kwerendaSQL = "select julianday(EndOFWarranty) -julianday('now','start of day') as days from TB_EquipmentModel where Id = " + id;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            dr.Read();
                            // A null difference, which comes from end text julianday cannot read,
                            // maps to 2000000000; an Id with no row maps to -1.
                            if (dr.HasRows)
                            {
                                if (!(dr["days"] is DBNull))
                                    daysTo = Convert.ToInt32(dr["days"]);
                                else
                                    daysTo = 2000000000;
                            }
                            else
                                daysTo = -1;
                            dr.Close();
                        }
                    }
                    return daysTo;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B225");
                tp.Save();
                return -1;
            }

        }

        //Zwraca nazwę przedmiotu o wybranym ID
        public string GetNameOfSelectedItem(int id)
        {
            // Returns the item's name, or empty text when the Id has no row or the query fails.
            string name = "";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "select Name FROM TB_EquipmentModel where " + id + " = Id";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                name = dr["Name"].ToString();
                            }
                            dr.Close();
                        }
                    }
                    return name;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B226");
                tp.Save();
                return "";
            }

        }

        // Usuwa wiersz o podanym Id
        public void DeleteRow(int id)
        {
            // Deletes only the item row. Policies and repairs stored under the same Id are removed
            // by DeleteInsurance and DeleteRepairsWithEq. Deleting an Id that has no row changes
            // nothing and still raises ChangedDataBase.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"DELETE FROM TB_EquipmentModel WHERE Id = " + id;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        // Opened through the command's Connection, which is the same object as
                        // con, so the con.Close below closes it.
                        command.Connection.Open();
                        command.ExecuteNonQuery();
                        con.Close();
                    }
                }
                OnDatabaseUpdated();
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B227");
                tp.Save();
            }
        }

        // Zwraca najwyższe Id w bazie danych
        public int GetHighestID()
        {
            // Reads the first row of Ids sorted descending, which is the maximum Id. With an empty
            // table Read returns false and the indexer throws, so the catch returns 0 and
            // Duplicate then writes Id 1.
            int HighestID = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = "SELECT Id FROM TB_EquipmentModel ORDER BY Id DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        // CloseConnection makes closing the reader close the connection as well;
                        // the explicit Close afterwards then finds it already closed.
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            HighestID = Convert.ToInt32(dr["Id"].ToString());
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                return HighestID;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B228");
                tp.Save();
                return HighestID;
            }
        }

        //Duplikuje przedmiot
        public int Duplicate(int ID)
        {
            // Copies an item under the next Id: reads the source row into the buffer fields, then
            // inserts those fields with Id one above the highest and returns that Id. Example:
            // with Ids 1 to 7, duplicating 3 writes Id 8 and returns 8. Policies and repairs are
            // copied separately by DuplicateInsurance and DuplicateRepairs, which take the new Id.
            // A missing source Id makes the first indexer throw, which shows an error dialog and
            // returns 0.
            try
            {
                // The new Id is taken as maximum plus one before the source row is read, and the
                // insert below sets it explicitly instead of leaving it to SQLite.
                int HighestID = GetHighestID() + 1;
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"select Id, Name, Model, Producer, PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, WarrantyPeriodYear, LifeTimeWarranty, EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, Person, Firm, WhetherIsWarrantyCard from TB_EquipmentModel WHERE Id = " + ID;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            Name = dr["Name"].ToString();
                            Model = dr["Model"].ToString();
                            Producer = dr["Producer"].ToString();
                            // Stored yyyy-MM-dd text is parsed with Convert.ToDateTime; the insert
                            // writes it back in the same form.
                            PurchaseDate = Convert.ToDateTime(dr["PurchaseDate"]);
                            StartWarrantyDate = Convert.ToDateTime(dr["StartWarrantyDate"]);
                            WarrantyPeriod = Convert.ToInt32(dr["WarrantyPeriod"]);
                            WarrantyPeriodDay = Convert.ToInt32(dr["WarrantyPeriodDay"]);
                            WarrantyPeriodYear = Convert.ToInt32(dr["WarrantyPeriodYear"]);
                            LifeTimeWarranty = Convert.ToBoolean(dr["LifeTimeWarranty"]);
                            // Lifetime rows get empty end text. Others are rewritten as
                            // yyyy-MM-dd, the text form that the date comparisons in the SQL
                            // elsewhere depend on.
                            if (LifeTimeWarranty)
                            {
                                EndOfWarranty = "";
                            }
                            else
                            {
                                EndOfWarranty = Convert.ToDateTime(dr["EndOfWarranty"]).ToString("yyyy-MM-dd");
                            }
                            Type = Convert.ToInt32(dr["Type"]);
                            // The comma becomes a dot here, and ParsePrice does the same again, so
                            // either decimal mark parses.
                            Price = dr["Price"].ToString().Replace(",", ".");
                            SerialNumber = dr["SerialNumber"].ToString();
                            WhatIsIncludedInWarranty = dr["WhatIsIncludedInWarranty"].ToString();
                            ExtendedWarranty = Convert.ToBoolean(dr["ExtendedWarranty"]);
                            TimeExtendedWarranty = Convert.ToInt32(dr["TimeExtendedWarranty"]);
                            TypeOfWarranty = Convert.ToInt32(dr["TypeOfWarranty"]);
                            Accessories = dr["Accessories"].ToString();
                            Comment = dr["Comment"].ToString();
                            Active = Convert.ToBoolean(dr["Active"]);
                            WhereIsReceipt = dr["WhereIsReceipt"].ToString();
                            // The item's Receipt column holds an id, so it goes to ReceiptInt, and
                            // the byte array field Receipt stays untouched.
                            ReceiptInt = Convert.ToInt32(dr["Receipt"]);
                            Insurance = Convert.ToBoolean(dr["Insurance"]);
                            StatusOfEquipment = Convert.ToInt32(dr["StatusOfEquipment"]);
                            Person = Convert.ToInt32(dr["Person"]);
                            Firm = Convert.ToInt32(dr["Firm"]);
                            WhetherIsWarrantyCard = Convert.ToBoolean(dr["WhetherIsWarrantyCard"]);

                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }


                // Text fields go in as quoted literals, trimmed and with apostrophes swapped for
                // ʻ, so an input such as it's is stored as itʻs. Booleans concatenate as True or
                // False. Price is the only bound parameter.
                string kwerenda = "insert into TB_EquipmentModel (Id, Name, Model, Producer, PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, WarrantyPeriodYear, LifeTimeWarranty, EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, Person, Firm, WhetherIsWarrantyCard) values (" + HighestID + ",'" + Name.Trim().Replace("'", "ʻ") + "','" + Model.Trim().Replace("'", "ʻ") + "','" + Producer.Trim().Replace("'", "ʻ") + "','" + PurchaseDate.ToString("yyyy-MM-dd") + "','" + StartWarrantyDate.ToString("yyyy-MM-dd") + "'," + WarrantyPeriod + "," + WarrantyPeriodDay + "," + WarrantyPeriodYear + ",'" + LifeTimeWarranty + "','" + EndOfWarranty.Trim().Replace("'", "ʻ") + "'," + Type + ",@price,'" + SerialNumber.Trim().Replace("'", "ʻ") + "','" + WhatIsIncludedInWarranty.Trim().Replace("'", "ʻ") + "','" + ExtendedWarranty + "'," + TimeExtendedWarranty + "," + TypeOfWarranty + ",'" + Accessories.Trim().Replace("'", "ʻ") + "','" + Comment.Trim().Replace("'", "ʻ") + "','" + Active + "','" + WhereIsReceipt.Trim().Replace("'", "ʻ") + "'," + ReceiptInt + ",'" + Insurance + "'," + StatusOfEquipment + "," + Person + "," + Firm + ",'" + WhetherIsWarrantyCard +"')";
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                    {
                        // ParsePrice runs before Open. If the price text does not parse, the
                        // exception skips the insert and the dialog below is shown.
                        command.Parameters.AddWithValue("@price", ParsePrice(Price));
                        command.Connection.Open();
                        command.ExecuteNonQuery();
                        command.Connection?.Close();
                    }
                }
                OnDatabaseUpdated();
                return HighestID;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B229");
                tp.Save();


                // Besides logging, the user sees a modal Caliburn.Micro dialog; ShowDialog blocks
                // until it is closed, and 0 is then returned as the failure value.
                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas duplikowania!", "Problem z duplikacją", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
                return 0;
            }
        }

        //Informacja o dacie końca gwarancji jednej rzeczy  
        public string GetNotice()
        {
            // Builds a one-line Polish notice about the nearest warranty end on or after today.
            // The number of items sharing that earliest end decides the wording: one item is named
            // alone, several are listed with commas, and none gives a fixed text. Example: two
            // items ending in 3 days give 'A, B utracą gwarancję za 3 dni.'
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    // The count reader stays open while the second query runs on the same
                    // connection; SQLite allows several readers on one connection. date() of a
                    // lifetime item's end text is null, so only dated warranties are compared.
                    string kwerendaSQL = "select COUNT (Name) as count FROM TB_EquipmentModel  where EndOfWarranty=(SELECT  min(EndOfWarranty) FROM TB_EquipmentModel  where date(EndOfWarranty) >= date())";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader drc = command.ExecuteReader())
                        {
                            drc.Read();
                            // min is taken over the stored text, which orders like the dates only
                            // because ends are stored as yyyy-MM-dd.
                            string kwerendaSQL2 = "SELECT Name, EndOfWarranty FROM TB_EquipmentModel  where EndOfWarranty=(SELECT  min(EndOfWarranty) FROM TB_EquipmentModel  where date(EndOfWarranty) >= date())";
                            using (SQLiteCommand command1 = new SQLiteCommand(kwerendaSQL2, con))
                            {
                                using (SQLiteDataReader dr = command1.ExecuteReader())
                                {
                                    // Positions on the first matching row. The several-item loops
                                    // below call Read after each name, so names come out in the
                                    // reader's order, count times.
                                    dr.Read();


                                    // drc stays on its single row, so GetInt32(0) can be read
                                    // again in each test and loop below.
                                    if (drc.GetInt32(0) == 1)
                                    {
                                        // The value is cut to its short date and parsed again,
                                        // which drops any time part before the comparison with
                                        // today.
                                        if (Convert.ToDateTime(Convert.ToDateTime(dr["EndOfWarranty"].ToString()).ToShortDateString()) == System.DateTime.Today)
                                        {
                                            return dr["Name"] + " utraci dziś gwarancję.";
                                        }
                                        else if (Convert.ToDateTime(dr["EndOfWarranty"].ToString()) > System.DateTime.Today)
                                        {
                                            // TimeSpan.Days counts whole days, so an end 5 days
                                            // ahead at midnight gives 5.
                                            return dr["Name"] + " utraci gwarancję za " + (Convert.ToDateTime(dr["EndOfWarranty"].ToString()) - System.DateTime.Today.Date).Days + " dni.";
                                        }
                                        else
                                        {
                                            return "Problem";
                                        }
                                    }
                                    else if (drc.GetInt32(0) > 1)
                                    {
                                        string names = "";
                                        if (Convert.ToDateTime(dr["EndOfWarranty"].ToString()) == System.DateTime.Today)
                                        {
                                            for (int i = 0; i < drc.GetInt32(0); i++)
                                            {

                                                names += dr["Name"];
                                                if (i < drc.GetInt32(0) - 1)
                                                {
                                                    names += ", ";
                                                }
                                                dr.Read();
                                            }
                                            return names + " utracą dziś gwarancję.";
                                        }
                                        else if (Convert.ToDateTime(dr["EndOfWarranty"].ToString()) > System.DateTime.Today)
                                        {
                                            // Days left are taken from the first row before the
                                            // loop moves the reader; every row read shares this
                                            // end, by the query's condition.
                                            int days = (Convert.ToDateTime(dr["EndOfWarranty"].ToString()) - System.DateTime.Today.Date).Days;
                                            for (int i = 0; i < drc.GetInt32(0); i++)
                                            {
                                                names += dr["Name"];
                                                if (i < drc.GetInt32(0) - 1)
                                                {
                                                    names += ", ";
                                                }
                                                dr.Read();
                                            }
                                            return names + " utracą gwarancję za " + days + " dni.";
                                        }
                                        else
                                        {
                                            return "Problem";
                                        }
                                    }
                                    else
                                    {
                                        // A count of 0 means no dated warranty ends today or
                                        // later.
                                        return "Brak obiektów w bazie, którym niedługo skończy się gwarancja.";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B230");
                tp.Save();
                // Errors give empty text rather than a notice.
                return "";

            }
        }

        //Nazwy przpisane do paragonu 
        public List<string> NameOfReceipts(int idReceipt)
        {
            // Lists the names of items that point at this receipt id. With no match or an error
            // the list is empty; it is never null.
            List<string> Names = new List<string>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Name FROM TB_EquipmentModel Where Receipt =" + idReceipt;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                Names.Add(dr["Name"].ToString());
                            }
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }

            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B231");
                tp.Save();
            }
            return Names;
        }

        //Lista wszystkich typów, których można użyć
        public BindingList<string> GetListOfTypeOfEquipment()
        {
            // Cleared before the try, so after an error a caller holding the earlier reference
            // sees an empty list while this call returns null.
            TypeOfEquipmentList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    // Ordered by IdType, the order that DeleteType renumbers when a type is
                    // removed.
                    string kwerendaSQL = "SELECT Type FROM SL_Type ORDER BY IdType";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                TypeOfEquipmentList.Add(dr["Type"].ToString());
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                    return TypeOfEquipmentList;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B232");
                tp.Save();
                return null;
            }
        }

        //Lista wszystkich typów gwarancji, których można użyć
        public BindingList<string> GetListOfTypeOfWarranty()
        {
            // Unlike the type list, a fresh list is built on each call, so earlier references are
            // not affected. Ordered by IdTypeOfWarranty.
            BindingList<string> TypeOfWarrantyList = new BindingList<string>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT TypeOfWarranty FROM SL_TypeOfWarranty ORDER BY IdTypeOfWarranty";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                TypeOfWarrantyList.Add(dr["TypeOfWarranty"].ToString());
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                    return TypeOfWarrantyList;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B233");
                tp.Save();
                return null;
            }
        }

        //Update elementu w bazie danych
        public void Update(int ID, string NameEquipment, string Model, string Producer, DateTime PurchaseDate,
        DateTime StartWarrantyDate, int WarrantyPeriod, int WarrantyPeriodDay, int WarrantyPeriodYear, bool LifeTimeWarranty,
                string EndOfWarranty, int Type, string Price, string SerialNumber, string WhatIsIncludedInWarranty, bool ExtendedWarranty,
                        int TimeExtendedWarranty, int TypeOfWarranty, string Accessories, string Comment, bool Active, string WhereIsReceipt, int Receipt, bool Insurance, int StatusOfEquipment, int Person, int Firm, bool WhetherIsWarrantyCard)
        {
            // Overwrites every column of the item with this Id from the arguments. The date texts
            // start as culture short dates and are used as they are if the normalising step below
            // throws; normally they become yyyy-MM-dd.
            string PocDate = PurchaseDate.ToShortDateString();
            string StartWarrancyDate = StartWarrantyDate.ToShortDateString();
            string EndOfWarrancyDate = EndOfWarranty;
            try
            {
                int day = PurchaseDate.Day;
                int month = PurchaseDate.Month;
                int year = PurchaseDate.Year;
                // Rebuilding from year, month and day drops the time part, so a picker value
                // carrying a time still writes a bare yyyy-MM-dd.
                DateTime PurchDate = new DateTime(year, month, day);
                PocDate = PurchDate.ToString("yyyy-MM-dd");
                int day1 = StartWarrantyDate.Day;
                int month1 = StartWarrantyDate.Month;
                int year1 = StartWarrantyDate.Year;
                DateTime StartWarrancyDat = new DateTime(year1, month1, day1);
                StartWarrancyDate = StartWarrancyDat.ToString("yyyy-MM-dd");
                // For dated warranties the end text is parsed with the current culture and
                // rewritten as yyyy-MM-dd; lifetime rows keep the argument text as given.
                if (!LifeTimeWarranty)
                    EndOfWarrancyDate = Convert.ToDateTime(EndOfWarranty).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                // A parse failure is logged, and the update still runs with the fallback texts.
                TryProblems tp = new TryProblems(e, "B234");
                tp.Save();
            }

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    // Each text is trimmed and has apostrophes swapped for ʻ, as in AddNew and
                    // Duplicate, so stored text is written in one form. Booleans are written as
                    // True or False, the texts the SQL in ShowAllInPanel tests against.
                    string kwerendaSQL = "UPDATE TB_EquipmentModel SET Name ='" + NameEquipment.Trim().Replace("'", "ʻ")
                    + "', Model ='" + Model.Trim().Replace("'", "ʻ")
                    + "', Producer ='" + Producer.Trim().Replace("'", "ʻ")
                    + "', PurchaseDate ='" + PocDate.Trim().Replace("'", "ʻ")
                    + "', StartWarrantyDate ='" + StartWarrancyDate.Trim().Replace("'", "ʻ")
                    + "', WarrantyPeriod =" + WarrantyPeriod
                    + ", WarrantyPeriodDay =" + WarrantyPeriodDay
                    + ", WarrantyPeriodYear =" + WarrantyPeriodYear
                    + ", LifeTimeWarranty = '" + LifeTimeWarranty
                    + "', EndOfWarranty ='" + EndOfWarrancyDate.Trim().Replace("'", "ʻ")
                    + "', Type =" + Type
                    + ", Price = @price"
                    + ", SerialNumber ='" + SerialNumber.Trim().Replace("'", "ʻ")
                    + "', WhatIsIncludedInWarranty ='" + WhatIsIncludedInWarranty.Trim().Replace("'", "ʻ")
                    + "', ExtendedWarranty = '" + ExtendedWarranty
                    + "', TimeExtendedWarranty =" + TimeExtendedWarranty
                    + ", TypeOfWarranty =" + TypeOfWarranty
                    + ", Accessories = '" + Accessories.Trim().Replace("'", "ʻ")
                    + "', Comment = '" + Comment.Trim().Replace("'", "ʻ")
                    + "', Active = '" + Active
                    + "', WhereIsReceipt = '" + WhereIsReceipt.Trim().Replace("'", "ʻ")
                    + "', Receipt = " + Receipt
                    + ", Insurance = '" + Insurance
                    + "', StatusOfEquipment = " + StatusOfEquipment
                    + ", Person = " + Person
                    + ", Firm = " + Firm
                    + ", WhetherIsWarrantyCard = '" + WhetherIsWarrantyCard
                    + "' WHERE Id =" + ID + ";";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        // Price is bound as a number. Text that does not parse throws here, before
                        // ExecuteNonQuery, so nothing is written and the error dialog appears.
                        command.Parameters.AddWithValue("@price", ParsePrice(Price));
                        command.ExecuteNonQuery();
                    }
                    con.Close();
                }
                // Raised only after the update ran without an exception. An Id with no row updates
                // nothing and still raises it.
                OnDatabaseUpdated();
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B235");
                tp.Save();

                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas aktualizowania bazy danych!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        //Dodaje nową pozycję do bazy danych
        public void AddNew(int ID, string NameEquipment, string Model, string Producer, DateTime PurchaseDate,
        DateTime StartWarrantyDate, int WarrantyPeriod, int WarrantyPeriodDay, int WarrantyPeriodYear, bool LifeTimeWarranty,
                string EndOfWarranty, int Type, string Price, string SerialNumber, string WhatIsIncludedInWarranty, bool ExtendedWarranty,
                        int TimeExtendedWarranty, int TypeOfWarranty, string Accessories, string Comment, bool Active, string WhereIsReceipt, int Receipt, bool Insurance, int StatusOfEquipment, int Person, int Firm, bool WhetherIsWarrantyCard)
        {
            // Same date normalising as Update. The caller supplies the Id, and it is written as
            // given.
            string PocDate = PurchaseDate.ToShortDateString();
            string StartWarrancyDate = StartWarrantyDate.ToShortDateString();
            string EndOfWarrancyDate = EndOfWarranty;
            try
            {
                int day = PurchaseDate.Day;
                int month = PurchaseDate.Month;
                int year = PurchaseDate.Year;
                DateTime PurchDate = new DateTime(year, month, day);
                PocDate = PurchDate.ToString("yyyy-MM-dd");
                int day1 = StartWarrantyDate.Day;
                int month1 = StartWarrantyDate.Month;
                int year1 = StartWarrantyDate.Year;
                DateTime StartWarrancyDat = new DateTime(year1, month1, day1);
                StartWarrancyDate = StartWarrancyDat.ToString("yyyy-MM-dd");
                if (!LifeTimeWarranty)
                    EndOfWarrancyDate = Convert.ToDateTime(EndOfWarranty).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B236");
                tp.Save();
            }

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();

                    string kwerenda = "";
                    // The value list must keep the order of the column list; Price is the only
                    // bound parameter and the rest are spliced into the text.
                    kwerenda = "insert into TB_EquipmentModel (Id, Name, Model, Producer, PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, WarrantyPeriodYear, LifeTimeWarranty, EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, TypeOfWarranty,  Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, Person, Firm, WhetherIsWarrantyCard) values (" + ID
                     + ",'" + NameEquipment.Trim().Replace("'", "ʻ")
                     + "','" + Model.Trim().Replace("'", "ʻ")
                     + "','" + Producer.Trim().Replace("'", "ʻ")
                     + "','" + PocDate.Trim().Replace("'", "ʻ")
                     + "','" + StartWarrancyDate.Trim().Replace("'", "ʻ")
                     + "'," + WarrantyPeriod
                     + "," + WarrantyPeriodDay
                     + "," + WarrantyPeriodYear
                     + ",'" + LifeTimeWarranty
                     + "','" + EndOfWarrancyDate.Trim().Replace("'", "ʻ")
                     + "'," + Type
                     + ",@price"
                     + ",'" + SerialNumber.Trim().Replace("'", "ʻ")
                     + "','" + WhatIsIncludedInWarranty.Trim().Replace("'", "ʻ")
                     + "','" + ExtendedWarranty
                     + "'," + TimeExtendedWarranty
                     + "," + TypeOfWarranty
                     + ",'" + Accessories.Trim().Replace("'", "ʻ")
                     + "','" + Comment.Trim().Replace("'", "ʻ")
                     + "','" + Active
                     + "','" + WhereIsReceipt.Trim().Replace("'", "ʻ")
                     + "'," + Receipt
                     + ",'" + Insurance
                     + "'," + StatusOfEquipment
                     + "," + Person
                     + "," + Firm
                     + ",'" + WhetherIsWarrantyCard + "')";
                    using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                    {
                        // As in Update, a price that does not parse throws before the insert runs,
                        // and the dialog below is shown.
                        command.Parameters.AddWithValue("@price", ParsePrice(Price));
                        command.ExecuteNonQuery();
                    }
                    con.Close();
                }
                OnDatabaseUpdated();
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B237");
                tp.Save();

                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas dodawania przedmiotu!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        //Pobiera dane względem podanego ID
        public void GetSelectedData(int ID)
        {
            // Copies one item row into the buffer fields for a form to read. If the Id has no row
            // the first indexer throws, the fields keep their previous values and an error dialog
            // is shown.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = @"SELECT Id, Name, Model, Producer, PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, WarrantyPeriodYear, LifeTimeWarranty, EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, Person, Firm, WhetherIsWarrantyCard FROM TB_EquipmentModel WHERE Id =" + ID;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            dr.Read();
                            Name = dr["Name"].ToString();
                            Model = dr["Model"].ToString();
                            Producer = dr["Producer"].ToString();
                            PurchaseDate = Convert.ToDateTime(dr["PurchaseDate"]);
                            StartWarrantyDate = Convert.ToDateTime(dr["StartWarrantyDate"]);
                            WarrantyPeriod = Convert.ToInt32(dr["WarrantyPeriod"]);
                            WarrantyPeriodDay = Convert.ToInt32(dr["WarrantyPeriodDay"]);
                            WarrantyPeriodYear = Convert.ToInt32(dr["WarrantyPeriodYear"]);
                            LifeTimeWarranty = Convert.ToBoolean(dr["LifeTimeWarranty"]);
                            if (LifeTimeWarranty)
                            {
                                EndOfWarranty = "";
                            }
                            else
                            {
                                // Culture short date here, unlike Duplicate's yyyy-MM-dd; Update
                                // and AddNew parse either form back through Convert.ToDateTime.
                                EndOfWarranty = Convert.ToDateTime(dr["EndOfWarranty"]).ToShortDateString();
                            }
                            Type = Convert.ToInt32(dr["Type"]);
                            // Price stays as the stored text, with no comma-to-dot change.
                            Price = dr["Price"].ToString();
                            SerialNumber = dr["SerialNumber"].ToString();
                            WhatIsIncludedInWarranty = dr["WhatIsIncludedInWarranty"].ToString();
                            ExtendedWarranty = Convert.ToBoolean(dr["ExtendedWarranty"]);
                            TimeExtendedWarranty = Convert.ToInt32(dr["TimeExtendedWarranty"]);
                            TypeOfWarranty = Convert.ToInt32(dr["TypeOfWarranty"]);
                            Accessories = dr["Accessories"].ToString();
                            Comment = dr["Comment"].ToString();
                            Active = Convert.ToBoolean(dr["Active"]);
                            WhereIsReceipt = dr["WhereIsReceipt"].ToString();
                            // Receipt id into ReceiptInt; 0 means the item has no receipt.
                            ReceiptInt = Convert.ToInt32(dr["Receipt"]);
                            Insurance = Convert.ToBoolean(dr["Insurance"]);
                            StatusOfEquipment = Convert.ToInt32(dr["StatusOfEquipment"]);
                            Person = Convert.ToInt32(dr["Person"]);
                            Firm = Convert.ToInt32(dr["Firm"]);
                            WhetherIsWarrantyCard = Convert.ToBoolean(dr["WhetherIsWarrantyCard"]);

                            dr.Close();
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B238");
                tp.Save();
                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas wczytywania przedmiotu z bazy!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        //Czy istnieje paragon związany z danym ID
        public bool HaveReceipt(int ID)
        {
            // True when the item's Receipt id is non-zero. A missing item makes the indexer throw,
            // and the catch returns false.
            bool hasReceipt = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Receipt FROM TB_EquipmentModel Where Id = " + ID;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (Convert.ToInt32(dr["Receipt"].ToString()) != 0)
                            {
                                hasReceipt = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return hasReceipt;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B342");
                tp.Save();
                return hasReceipt;
            }
        }

        //Zwraca id paragonu
        public int GetIdReceipt(int ID)
        {
            // Returns the Receipt column. The result is 0 for an item without a receipt, for a
            // missing item and on error alike.
            int Receipt = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Receipt FROM TB_EquipmentModel Where Id = " + ID;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            Receipt = Convert.ToInt32(dr["Receipt"].ToString());
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return Receipt;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B343");
                tp.Save();
                return Receipt;
            }
        }

        //Update statusu 
        public void UpdateStatus(int ID, int StatusOfEquipment)
        {
            // Changes only StatusOfEquipment. No check is made that the status id exists in
            // SL_Status, and an item whose status has no SL_Status row drops out of the inner join
            // in ShowAllInPanel.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();

                    string kwerendaSQL = @"UPDATE TB_EquipmentModel SET  StatusOfEquipment = " + StatusOfEquipment + " WHERE Id =" + ID + ";";

                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.ExecuteNonQuery();
                    }
                    con.Close();
                }
                OnDatabaseUpdated();
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B239");
                tp.Save();
            }
        }

        //Zwraca listę z wszystkimi ID
        public List<int> GetIdEquipment()
        {
            // Returns every item Id in the order SQLite yields them. An empty table gives an empty
            // list; an error gives null.
            List<int> Ids = new List<int>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT Id FROM TB_EquipmentModel";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (dr.HasRows)
                                {
                                    Ids.Add(Convert.ToInt32(dr["Id"].ToString()));
                                }
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return Ids;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B240");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Looks up a status name by IdStatus; empty text when the id has no row or the query
        /// fails.
        /// </summary>
        public string GetNameStatus(int idStatus)
        {
            string name = "";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Status from SL_Status Where IdStatus =" + idStatus;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                name = dr["Status"].ToString();
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return name;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B241");
                tp.Save();
                return name;
            }
        }

        /// <summary>
        /// True when some TB_Insurance row of item idEq has today's yyyy-MM-dd text between its
        /// start and end texts, both ends inclusive. The test is on text, which orders like dates
        /// because AddNewInsurance and UpdateInsurance store both ends as yyyy-MM-dd. Example: a
        /// policy that started a month ago and runs for a year matches; one that ended yesterday
        /// does not.
        /// </summary>
        public bool ItIsInsuredNow(int idEq)
        {
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    // Today is formatted as yyyy-MM-dd so it compares against the stored text in
                    // the same form.
                    string kwerendaSQL = @"SELECT Id FROM TB_Insurance WHERE ('" + System.DateTime.Today.ToString("yyyy-MM-dd") + "' BETWEEN StartDateInsurance AND EndOfInsurance) AND Id =" + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                it = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B242");
                tp.Save();
                return it;
            }
        }

        /// <summary>
        /// True only when the repair row exists and its IsEquipmentComeBack value converts to
        /// false. A missing repair, or one whose item has come back, gives false.
        /// </summary>
        public bool ItIsRepairNow(int idRepair)
        {
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IsEquipmentComeBack FROM TB_Repairs Where IdRepair = " + idRepair;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                // Convert.ToBoolean reads the stored True or False text; any other
                                // text throws, and the catch returns false.
                                if (!Convert.ToBoolean(dr["IsEquipmentComeBack"]))
                                {
                                    it = true;
                                }
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B243");
                tp.Save();
                return it;
            }
        }

        /// <summary>
        /// Same inclusive text BETWEEN as ItIsInsuredNow, applied to the item's StartWarrantyDate
        /// and EndOfWarranty. Lifetime items are tested the same way, on whatever end text they
        /// hold.
        /// </summary>
        public bool ItIsUnderWarranty(int idEq)
        {
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"select Id from TB_EquipmentModel WHERE ('" + System.DateTime.Today.ToString("yyyy-MM-dd") + "' BETWEEN StartWarrantyDate AND EndOfWarranty) AND Id =" + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                it = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B244");
                tp.Save();
                return it;
            }
        }

        /// <summary>
        /// Highest IdInsurance, from the first row of a descending sort. An empty table makes the
        /// indexer throw, and 0 is returned.
        /// </summary>
        public int GetLastIdInsurance()
        {
            int id = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = "SELECT IdInsurance FROM TB_Insurance ORDER BY IdInsurance DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            id = Convert.ToInt32(dr["IdInsurance"]);
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                return id;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B245");
                tp.Save();
                return id;
            }
        }

        /// <summary>
        /// Answers whether item idEq has at least one policy. Reading Id succeeds only when a row
        /// exists; with no row the indexer throws and false is returned.
        /// </summary>
        public bool GetIdInsurance(int idEq)
        {
            bool insurance = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Id FROM TB_Insurance Where Id = " + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            int id = Convert.ToInt32(dr["Id"]);
                            insurance = true;
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                return insurance;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B246");
                tp.Save();
                return insurance;
            }
        }

        /// <summary>
        /// Cleared first. Newest start date first. The returned list is the member buffer itself.
        /// </summary>
        public BindingList<DateTime> GetListStartDateInsurance(int idEq)
        {
            InsuranceStartDateList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT StartDateInsurance FROM TB_Insurance WHERE Id = " + idEq + " ORDER BY StartDateInsurance DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Stored text is parsed with Convert.ToDateTime under the current
                                // culture; the yyyy-MM-dd form written by this class parses under
                                // any culture.
                                InsuranceStartDateList.Add(Convert.ToDateTime(dr["StartDateInsurance"].ToString()));
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                    return InsuranceStartDateList;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B247");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Inserts one policy row keyed by item idEq and returns true once the insert has run.
        /// Dates become yyyy-MM-dd, the form ItIsInsuredNow compares as text. With Documents null
        /// the Documents column is left out of the insert; otherwise the bytes are bound as a
        /// binary parameter.
        /// </summary>
        public bool AddNewInsurance(int idEq, string underwriter, string insuranceCoverage, byte[] Documents, DateTime startDateInsurance, DateTime endOfInsurance, string additionalInformation, string policyNumber, int insurancePeriod)
        {
            string startDateIns = startDateInsurance.ToShortDateString();
            string endIns = endOfInsurance.ToShortDateString();
            try
            {
                int day = startDateInsurance.Day;
                int month = startDateInsurance.Month;
                int year = startDateInsurance.Year;
                DateTime startDate = new DateTime(year, month, day);
                startDateIns = startDate.ToString("yyyy-MM-dd");
                // The end date makes a round trip: formatted as the culture's short date, parsed
                // back and written as yyyy-MM-dd, which drops any time part.
                endIns = Convert.ToDateTime(endIns).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B248");
                tp.Save();
            }
            bool insurance = false;
            if (Documents == null)
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();

                        string kwerenda = "";
                        // Documents is absent from the column list, so the new row takes that
                        // column's default from the schema.
                        kwerenda = @"insert into TB_Insurance (Id, Underwriter, InsuranceCoverage , StartDateInsurance, EndOfInsurance, AdditionalInformation, PolicyNumber, InsurancePeriod) values (" + idEq
                                    + ",'" + underwriter.Trim().Replace("'", "ʻ")
                                    + "','" + insuranceCoverage.Trim().Replace("'", "ʻ")
                                    + "','" + startDateIns.Trim().Replace("'", "ʻ")
                                    + "','" + endIns.Trim().Replace("'", "ʻ")
                                    + "','" + additionalInformation.Trim().Replace("'", "ʻ")
                                    + "','" + policyNumber.Trim().Replace("'", "ʻ")
                                    + "'," + insurancePeriod + ")";
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.ExecuteNonQuery();
                        }
                        con.Close();
                        insurance = true;
                    }
                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B249");
                    tp.Save();

                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas dodawania ubezpieczenia!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            else
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();
                        string kwerenda = "";
                        // @img sits where Documents falls in the column list.
                        kwerenda = @"insert into TB_Insurance (Id, Underwriter, InsuranceCoverage, Documents, StartDateInsurance, EndOfInsurance, AdditionalInformation, PolicyNumber, InsurancePeriod) values (" + idEq
                        + ",'" + underwriter.Trim().Replace("'", "ʻ")
                          + "','" + insuranceCoverage.Trim().Replace("'", "ʻ")
                          + "',@img,'" + startDateIns.Trim().Replace("'", "ʻ")
                        + "','" + endIns.Trim().Replace("'", "ʻ")
                        + "','" + additionalInformation.Trim().Replace("'", "ʻ")
                        + "','" + policyNumber.Trim().Replace("'", "ʻ")
                        + "'," + insurancePeriod + ")";
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            // The parameter size is the array length and the bytes are assigned
                            // next, so the whole document goes into the BLOB.
                            command.Parameters.Add("@img", DbType.Binary, Documents.Length);
                            command.Parameters["@img"].Value = Documents;
                            command.ExecuteNonQuery();
                            // Set before the using block disposes the connection, which also
                            // closes it, so no explicit Close is needed in this branch.
                            insurance = true;
                        }
                    }
                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    // Failures in this branch are only logged; no dialog is shown, and false is
                    // returned.
                    TryProblems tp = new TryProblems(e, "B251");
                    tp.Save();
                }
            }
            return insurance;
        }

        /// <summary>
        /// Rewrites the policy of item idEq. The WHERE tests the item Id, so if the item has
        /// several policy rows they all get these values. Returns true once the statement has run.
        /// </summary>
        public bool UpdateInsurance(int idEq, string underwriter, string insuranceCoverage, byte[] Documents, DateTime startDateInsurance, DateTime endOfInsurance, string additionalInformation, string policyNumber, int insurancePeriod)
        {
            string startDateIns = startDateInsurance.ToShortDateString();
            string endIns = endOfInsurance.ToShortDateString();
            try
            {
                int day = startDateInsurance.Day;
                int month = startDateInsurance.Month;
                int year = startDateInsurance.Year;
                DateTime startDate = new DateTime(year, month, day);
                startDateIns = startDate.ToString("yyyy-MM-dd");
                // Same round trip as in AddNewInsurance: the end date is written as yyyy-MM-dd
                // without a time part.
                endIns = Convert.ToDateTime(endIns).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B252");
                tp.Save();
            }

            bool insurance = false;
            if (Documents == null)
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();
                        string kwerenda = "";

                        // Documents is not in the SET list, so a null argument leaves the stored
                        // document as it is.
                        kwerenda = "UPDATE TB_Insurance SET Underwriter ='" + underwriter.Trim().Replace("'", "ʻ")
                                + "', InsuranceCoverage ='" + insuranceCoverage.Trim().Replace("'", "ʻ")
                                + "', StartDateInsurance ='" + startDateIns.Trim().Replace("'", "ʻ")
                                + "', EndOfInsurance ='" + endIns.Trim().Replace("'", "ʻ")
                                + "', AdditionalInformation ='" + additionalInformation.Trim().Replace("'", "ʻ")
                                + "', PolicyNumber ='" + policyNumber.Trim().Replace("'", "ʻ")
                                + "', InsurancePeriod =" + insurancePeriod
                                + " WHERE Id = " + idEq;
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.ExecuteNonQuery();
                        }
                        con.Close();
                        insurance = true;
                    }
                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B253");
                    tp.Save();
                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas edycji ubezpieczenia!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            else
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();
                        string kwerenda = "";
                        // With a document given, Documents is replaced by the bound bytes along
                        // with the other columns.
                        kwerenda = "UPDATE TB_Insurance SET Underwriter ='" + underwriter.Trim().Replace("'", "ʻ")
                                + "', InsuranceCoverage ='" + insuranceCoverage.Trim().Replace("'", "ʻ")
                                + "', Documents =@img, StartDateInsurance ='" + startDateIns.Trim().Replace("'", "ʻ")
                                + "', EndOfInsurance ='" + endIns.Trim().Replace("'", "ʻ")
                                + "', AdditionalInformation ='" + additionalInformation.Trim().Replace("'", "ʻ")
                                + "', PolicyNumber ='" + policyNumber.Trim().Replace("'", "ʻ")
                                + "', InsurancePeriod =" + insurancePeriod
                                + " WHERE Id = " + idEq;
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.Parameters.Add("@img", DbType.Binary, Documents.Length);
                            command.Parameters["@img"].Value = Documents;
                            command.ExecuteNonQuery();
                            insurance = true;
                        }
                    }
                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B255");
                    tp.Save();
                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas edycji ubezpieczenia!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            return insurance;
        }

        /// <summary>
        /// Removes every policy of the item and returns true even when none existed; false only
        /// when the statement fails.
        /// </summary>
        public bool DeleteInsurance(int idEq)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"DELETE FROM TB_Insurance WHERE Id = " + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        command.ExecuteNonQuery();
                        con.Close();
                    }
                }
                OnDatabaseUpdated();
                return true;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B256");
                tp.Save();
                return false;
            }
        }

        /// <summary>
        /// When several policies exist, the last row read wins. A policy without a document sets
        /// InsuranceDocuments to null. With no policy the buffer keeps what an earlier call
        /// stored. Each conversion has its own try, so one unreadable value does not stop the rest.
        /// </summary>
        public void GetInsurance(int idEq)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Underwriter, InsuranceCoverage, Documents, StartDateInsurance, EndOfInsurance, AdditionalInformation, PolicyNumber, InsurancePeriod FROM TB_Insurance Where Id = " + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            // Loops over all policies of the item, and each pass overwrites the
                            // buffer.
                            while (dr.Read())
                            {
                                Underwriter = dr["Underwriter"].ToString();
                                InsuranceCoverage = dr["InsuranceCoverage"].ToString();
                                try
                                {
                                    // A NULL BLOB reads as DBNull, which cannot be cast to byte[],
                                    // so it is tested before the cast.
                                    InsuranceDocuments = dr["Documents"] == DBNull.Value ? null : (byte[])(dr["Documents"]);
                                }
                                catch (Exception e)
                                {
                                    TryProblems tp = new TryProblems(e, "B257");
                                    tp.Save();
                                }
                                try
                                {
                                    // If the stored text does not parse, the earlier
                                    // StartDateInsurance stays.
                                    StartDateInsurance = Convert.ToDateTime(dr["StartDateInsurance"].ToString());
                                }
                                catch (Exception e)
                                {
                                    TryProblems tp = new TryProblems(e, "B258");
                                    tp.Save();
                                }

                                // Kept as raw text; DuplicateInsurance parses it again before
                                // writing.
                                EndOfInsurance = dr["EndOfInsurance"].ToString();
                                AdditionalInformation = dr["AdditionalInformation"].ToString();
                                PolicyNumber = dr["PolicyNumber"].ToString();
                                try
                                {
                                    InsurancePeriod = Convert.ToInt32(dr["InsurancePeriod"].ToString());
                                }
                                catch (Exception e)
                                {
                                    TryProblems tp = new TryProblems(e, "B259");
                                    tp.Save();
                                }
                            }
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B260");
                tp.Save();
            }
        }

        /// <summary>
        /// Copies the policy of idEq to newIdEq: GetInsurance loads it into the buffer, the dates
        /// are rewritten as yyyy-MM-dd and one insert is written, with or without the document.
        /// Only the policy GetInsurance kept, the last row read, is copied.
        /// </summary>
        public void DuplicateInsurance(int idEq, int newIdEq)
        {
            // With no policy under idEq the buffer keeps earlier values, and those are what the
            // insert below writes.
            GetInsurance(idEq);
            string startDateIns = StartDateInsurance.ToShortDateString();
            string endIns = EndOfInsurance;
            try
            {
                int day = StartDateInsurance.Day;
                int month = StartDateInsurance.Month;
                int year = StartDateInsurance.Year;
                DateTime startDate = new DateTime(year, month, day);
                startDateIns = startDate.ToString("yyyy-MM-dd");
                // EndOfInsurance holds raw stored text; parsing and reformatting keeps the copy in
                // yyyy-MM-dd.
                endIns = Convert.ToDateTime(endIns).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B261");
                tp.Save();
            }
            try
            {
                // Chooses the insert form by whether the loaded policy carried a document.
                if (InsuranceDocuments == null)
                {
                    try
                    {
                        using (SQLiteConnection con = new SQLiteConnection(Path))
                        {
                            con.Open();

                            string kwerenda = "";
                            kwerenda = @"insert into TB_Insurance (Id, Underwriter, InsuranceCoverage , StartDateInsurance, EndOfInsurance, AdditionalInformation, PolicyNumber, InsurancePeriod) values (" + newIdEq
                                        + ",'" + Underwriter.Trim().Replace("'", "ʻ")
                                        + "','" + InsuranceCoverage.Trim().Replace("'", "ʻ")
                                        + "','" + startDateIns.Trim().Replace("'", "ʻ")
                                        + "','" + endIns.Trim().Replace("'", "ʻ")
                                        + "','" + AdditionalInformation.Trim().Replace("'", "ʻ")
                                        + "','" + PolicyNumber.Trim().Replace("'", "ʻ")
                                        + "'," + InsurancePeriod + ")";
                            using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                            {
                                command.ExecuteNonQuery();
                            }
                            con.Close();
                        }
                        OnDatabaseUpdated();
                    }
                    catch (Exception e)
                    {
                        TryProblems tp = new TryProblems(e, "B262");
                        tp.Save();

                        WindowManager wm = new WindowManager();
                        MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas duplikowania ubezpieczenia!", "Problem z bazą danych", MessageBoxModel.Info);
                        wm.ShowDialog(messageBox);
                    }
                }
                else
                {
                    try
                    {
                        using (SQLiteConnection con = new SQLiteConnection(Path))
                        {
                            con.Open();
                            string kwerenda = "";
                            kwerenda = @"insert into TB_Insurance (Id, Underwriter, InsuranceCoverage, Documents, StartDateInsurance, EndOfInsurance, AdditionalInformation, PolicyNumber, InsurancePeriod) values (" + newIdEq
                            + ",'" + Underwriter.Trim().Replace("'", "ʻ")
                              + "','" + InsuranceCoverage.Trim().Replace("'", "ʻ")
                              + "',@img,'" + startDateIns.Trim().Replace("'", "ʻ")
                            + "','" + endIns.Trim().Replace("'", "ʻ")
                            + "','" + AdditionalInformation.Trim().Replace("'", "ʻ")
                            + "','" + PolicyNumber.Trim().Replace("'", "ʻ")
                            + "'," + InsurancePeriod + ")";
                            using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                            {
                                command.Parameters.Add("@img", DbType.Binary, InsuranceDocuments.Length);
                                command.Parameters["@img"].Value = InsuranceDocuments;
                                command.ExecuteNonQuery();
                            }
                        }
                        OnDatabaseUpdated();
                    }
                    catch (Exception e)
                    {
                        TryProblems tp = new TryProblems(e, "B264");
                        tp.Save();
                        WindowManager wm = new WindowManager();
                        MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas duplikowania ubezpieczenia!", "Problem z bazą danych", MessageBoxModel.Info);
                        wm.ShowDialog(messageBox);
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B265");
                tp.Save();
            }
        }

        /// <summary>
        /// True when any item has its Insurance flag set; every row is read, with no stop at the
        /// first true.
        /// </summary>
        public bool ItIsInsured()
        {
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT Insurance FROM TB_EquipmentModel";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (Convert.ToBoolean(dr["Insurance"]))
                                {
                                    it = true;
                                }
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B266");
                tp.Save();
                return it;
            }
        }

        /// <summary>
        /// True when the item has at least one repair row.
        /// </summary>
        public bool ItWasServicing(int idEq)
        {
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdRepair FROM TB_Repairs Where Id = " + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                it = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B267");
                tp.Save();
                return it;
            }
        }

        /// <summary>
        /// Inserts one repair for item id and returns true once written. The IdRepair written is
        /// idRepairs plus one, so passing the value of GetLastIdRepairs gives the next id above the
        /// highest: a last id of 7 writes 8. Dates become yyyy-MM-dd and both flags are written as
        /// True or False.
        /// </summary>
        public bool AddNewRepairs(int id, int idRepairs, string whyItWasUnderRepair, string name, byte[] Documents, DateTime dateDispatchToGuarantor, DateTime dateOfRepairsByOwner, bool calculateTimeWithoutAccessToObject, bool isEquipmentComeBack)
        {
            string dateDispatch = dateDispatchToGuarantor.ToShortDateString();
            string dateRepairsOwn = dateOfRepairsByOwner.ToShortDateString();
            try
            {
                int day = dateDispatchToGuarantor.Day;
                int month = dateDispatchToGuarantor.Month;
                int year = dateDispatchToGuarantor.Year;
                DateTime dispatchDate = new DateTime(year, month, day);
                dateDispatch = dispatchDate.ToString("yyyy-MM-dd");
                // The owner's date makes the same round trip through short date text, ending as
                // yyyy-MM-dd without a time part.
                dateRepairsOwn = Convert.ToDateTime(dateRepairsOwn).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B268");
                tp.Save();
            }
            // Incremented after the date step, so the id written is one past the argument.
            idRepairs++;

            bool repair = false;
            if (Documents == null)
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();

                        string kwerenda = "";
                        // IsEquipmentComeBack False marks the item as still away, which
                        // ItIsRepairNow then reports as an ongoing repair.
                        kwerenda = @"insert into TB_Repairs (Id, IdRepair, WhyItWasUnderRepair, Name , DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack) values (" + id
                                    + "," + idRepairs
                                    + ",'" + whyItWasUnderRepair.Trim().Replace("'", "ʻ")
                                    + "','" + name.Trim().Replace("'", "ʻ")
                                    + "','" + dateDispatch.Trim().Replace("'", "ʻ")
                                    + "','" + dateRepairsOwn.Trim().Replace("'", "ʻ")
                                    + "','" + calculateTimeWithoutAccessToObject
                                    + "','" + isEquipmentComeBack
                                    + "')";
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.ExecuteNonQuery();
                        }
                        con.Close();
                        repair = true;
                    }

                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B269");
                    tp.Save();

                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas dodawania naprawy!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            else
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();

                        string kwerenda = "";
                        kwerenda = @"insert into TB_Repairs (Id, IdRepair, WhyItWasUnderRepair, Name, Documents, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack) values (" + id
                                    + "," + idRepairs
                                    + ",'" + whyItWasUnderRepair.Trim().Replace("'", "ʻ")
                                    + "','" + name.Trim().Replace("'", "ʻ")
                                    + "',@img,'" + dateDispatch.Trim().Replace("'", "ʻ")
                                    + "','" + dateRepairsOwn.Trim().Replace("'", "ʻ")
                                    + "','" + calculateTimeWithoutAccessToObject
                                    + "','" + isEquipmentComeBack
                                    + "')";
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.Parameters.Add("@img", DbType.Binary, Documents.Length);
                            command.Parameters["@img"].Value = Documents;
                            command.ExecuteNonQuery();
                            repair = true;
                        }
                    }

                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B271");
                    tp.Save();

                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas dodawania naprawy!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            return repair;
        }

        /// <summary>
        /// Rewrites the repair with this IdRepair; its item Id and IdRepair stay as they are. A
        /// null Documents leaves the stored document.
        /// </summary>
        public bool UpdateRepairs(int idRepairs, string whyItWasUnderRepair, string name, byte[] Documents, DateTime dateDispatchToGuarantor, DateTime dateOfRepairsByOwner, bool calculateTimeWithoutAccessToObject, bool isEquipmentComeBack)
        {
            string dateDispatch = dateDispatchToGuarantor.ToShortDateString();
            string dateRepairsOwn = dateOfRepairsByOwner.ToShortDateString();
            try
            {
                int day = dateDispatchToGuarantor.Day;
                int month = dateDispatchToGuarantor.Month;
                int year = dateDispatchToGuarantor.Year;
                DateTime dispatchDate = new DateTime(year, month, day);
                dateDispatch = dispatchDate.ToString("yyyy-MM-dd");
                dateRepairsOwn = Convert.ToDateTime(dateRepairsOwn).ToString("yyyy-MM-dd");
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B272");
                tp.Save();
            }
            bool repair = false;
            if (Documents == null)
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();
                        string kwerenda = "";

                        // Documents is missing from this SET list, so the stored document is kept.
                        kwerenda = "UPDATE TB_Repairs SET WhyItWasUnderRepair ='" + whyItWasUnderRepair.Trim().Replace("'", "ʻ")
                                + "', Name ='" + name.Trim().Replace("'", "ʻ")
                                + "', DateDispatchToGuarantor ='" + dateDispatch.Trim().Replace("'", "ʻ")
                                + "', DateOfRepairsByOwner ='" + dateRepairsOwn.Trim().Replace("'", "ʻ")
                                + "', CalculateTimeWithoutAccessToObject ='" + calculateTimeWithoutAccessToObject
                                + "', IsEquipmentComeBack = '" + isEquipmentComeBack
                                + "' WHERE IdRepair = " + idRepairs;
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                           command.ExecuteNonQuery();


                        }
                        con.Close();
                        repair = true;
                    }

                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B273");
                    tp.Save();
                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas edycji naprawy!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            else
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();
                        string kwerenda = "";
                        kwerenda = "UPDATE TB_Repairs SET WhyItWasUnderRepair ='" + whyItWasUnderRepair.Trim().Replace("'", "ʻ")
                                + "', Name ='" + name.Trim().Replace("'", "ʻ")
                                + "', Documents =@img, DateDispatchToGuarantor ='" + dateDispatch.Trim().Replace("'", "ʻ")
                                + "', DateOfRepairsByOwner ='" + dateRepairsOwn.Trim().Replace("'", "ʻ")
                                + "', CalculateTimeWithoutAccessToObject ='" + calculateTimeWithoutAccessToObject
                                + "', IsEquipmentComeBack = '" + isEquipmentComeBack
                                + "' WHERE IdRepair = " + idRepairs;
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.Parameters.Add("@img", DbType.Binary, Documents.Length);
                            command.Parameters["@img"].Value = Documents;
                            command.ExecuteNonQuery();
                            repair = true;
                        }
                    }
                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B275");
                    tp.Save();
                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas edycji naprawy!", "Problem z bazą danych", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                }
            }
            return repair;
        }

        /// <summary>
        /// Highest IdRepair, or 0 for an empty table or an error; AddNewRepairs and
        /// DuplicateRepairs count up from it.
        /// </summary>
        public int GetLastIdRepairs()
        {
            int id = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = "SELECT IdRepair FROM TB_Repairs ORDER BY IdRepair DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            id = Convert.ToInt32(dr["IdRepair"]);
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                return id;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B276");
                tp.Save();
                return id;
            }
        }

        /// <summary>
        /// Loads the first repair with this name for the item into the buffer and returns its
        /// IdRepair. With no match the first read throws and 0 is returned. Documents is null when
        /// the row has none.
        /// </summary>
        public int GetRepairs(string name, int idEq)
        {
            int idRepair = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdRepair, WhyItWasUnderRepair, Documents, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack FROM TB_Repairs Where Id = " + idEq
                                         + " AND Name = @name";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        // The name is bound as given, with no trimming or apostrophe swap.
                        command.Parameters.AddWithValue("@name", name);
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            idRepair = Convert.ToInt32(dr["IdRepair"].ToString());
                            WhyItWasUnderRepair = dr["WhyItWasUnderRepair"].ToString();
                            // Cleared first, so a row without a document does not leave the
                            // previous repair's bytes in the buffer.
                            Documents = null;
                            try
                            {
                                if (!(dr["Documents"] == DBNull.Value))
                                {
                                    Documents = (byte[])(dr["Documents"]);
                                }
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B277");
                                tp.Save();
                            }
                            try
                            {
                                DateDispatchToGuarantor = Convert.ToDateTime(dr["DateDispatchToGuarantor"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B278");
                                tp.Save();
                            }
                            try
                            {
                                DateOfRepairsByOwner = Convert.ToDateTime(dr["DateOfRepairsByOwner"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B279");
                                tp.Save();
                            }
                            try
                            {
                                // Each flag is parsed in its own try, so one bad value leaves only
                                // that field at its old value.
                                CalculateTimeWithoutAccessToObject = Convert.ToBoolean(dr["CalculateTimeWithoutAccessToObject"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B280");
                                tp.Save();
                            }
                            try
                            {
                                IsEquipmentComeBack = Convert.ToBoolean(dr["IsEquipmentComeBack"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B281");
                                tp.Save();
                            }
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                return idRepair;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B282");
                tp.Save();
                return idRepair;
            }
        }

        /// <summary>
        /// Loads the repair's reason, dates and flags into the buffer and returns its name;
        /// Documents is not read. A missing IdRepair makes the first indexer throw, empty text is
        /// returned and the buffer is unchanged.
        /// </summary>
        public string GetRepairs(int idRepair)
        {
            string name = "";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT Name, WhyItWasUnderRepair, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack FROM TB_Repairs Where IdRepair = " + idRepair;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            name = dr["Name"].ToString();
                            WhyItWasUnderRepair = dr["WhyItWasUnderRepair"].ToString();
                            try
                            {
                                DateDispatchToGuarantor = Convert.ToDateTime(dr["DateDispatchToGuarantor"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B283");
                                tp.Save();
                            }
                            try
                            {
                                DateOfRepairsByOwner = Convert.ToDateTime(dr["DateOfRepairsByOwner"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B284");
                                tp.Save();
                            }
                            try
                            {
                                CalculateTimeWithoutAccessToObject = Convert.ToBoolean(dr["CalculateTimeWithoutAccessToObject"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B285");
                                tp.Save();
                            }
                            try
                            {
                                IsEquipmentComeBack = Convert.ToBoolean(dr["IsEquipmentComeBack"].ToString());
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B286");
                                tp.Save();
                            }
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                return name;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B287");
                tp.Save();
                return name;
            }
        }

        /// <summary>
        /// Deletes one repair by IdRepair. It returns true even when no row matched and does not
        /// raise ChangedDataBase.
        /// </summary>
        public bool DeleteRepairs(int idRepair)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"DELETE FROM TB_Repairs WHERE IdRepair = " + idRepair;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        command.ExecuteNonQuery();
                        con.Close();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B288");
                tp.Save();
                return false;
            }
        }

        /// <summary>
        /// Names of the item's repairs in IdRepair order, refilled into RepairsList; index i here
        /// matches index i of GetListIdOfRepairs.
        /// </summary>
        public BindingList<string> GetListOfRepairs(int idEq)
        {
            RepairsList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT Name FROM TB_Repairs WHERE Id = " + idEq + " ORDER BY IdRepair";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                RepairsList.Add(dr["Name"].ToString());
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                    return RepairsList;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B289");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Cleared first. Newest dispatch first, so this list does not line up by index with the
        /// name and Id lists.
        /// </summary>
        public BindingList<DateTime> GetListDateTimeOfRepairs(int idEq)
        {
            RepairsDateTimeList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT DateDispatchToGuarantor FROM TB_Repairs WHERE Id = " + idEq + " ORDER BY DateDispatchToGuarantor DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // A value that does not parse stops the loop, and null is returned
                                // while the list keeps the dates added so far.
                                RepairsDateTimeList.Add(Convert.ToDateTime(dr["DateDispatchToGuarantor"].ToString()));
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                    return RepairsDateTimeList;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B290");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Cleared first. Same order as GetListOfRepairs.
        /// </summary>
        public BindingList<int> GetListIdOfRepairs(int idEq)
        {
            RepairsIdList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT IdRepair FROM TB_Repairs WHERE Id = " + idEq + " ORDER BY IdRepair";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                RepairsIdList.Add(Convert.ToInt32(dr["IdRepair"].ToString()));
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                    return RepairsIdList;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B291");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Returns the IdRepair of the first repair row SQLite yields for the item, or -1 when
        /// there is none or on error.
        /// </summary>
        public int GetIdRepair(int idEq)
        {
            int idRepair = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdRepair FROM TB_Repairs Where Id = " + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                idRepair = Convert.ToInt32(dr["IdRepair"].ToString());
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return idRepair;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B292");
                tp.Save();
                return idRepair;
            }
        }

        /// <summary>
        /// Days between dispatch to the guarantor and the owner's date for one repair. Example:
        /// dispatched and taken back 12 days apart gives 12. An owner date before the dispatch
        /// gives a negative count.
        /// </summary>
        public int GetDaysWithoutAccessToObject(int idRepair)
        {
            DateTime dispatch;
            DateTime ownRepairs;
            TimeSpan difference = TimeSpan.Zero;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    // The flag test sits in the WHERE, so a repair with the flag False returns no
                    // row, and the result stays 0.
                    string kwerendaSQL = @"SELECT DateDispatchToGuarantor, DateOfRepairsByOwner FROM TB_Repairs Where IdRepair = " + idRepair + " AND CalculateTimeWithoutAccessToObject = 'True'";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                dispatch = Convert.ToDateTime(dr["DateDispatchToGuarantor"].ToString());
                                ownRepairs = Convert.ToDateTime(dr["DateOfRepairsByOwner"].ToString());
                                // TimeSpan.Days cuts toward zero; with both dates stored without a
                                // time the span is a whole number of days.
                                difference = ownRepairs - dispatch; 
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return difference.Days;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B293");
                tp.Save();
                return difference.Days;
            }
        }

        /// <summary>
        /// Copies every repair of idEq to newIdEq. It first collects the source IdRepair values,
        /// then for each one reads the row, takes the next id from a counter started at
        /// GetLastIdRepairs, and inserts the copy with or without its document. Example: highest
        /// IdRepair 20 and source repairs 3 and 9 give copies 21 and 22. ChangedDataBase is raised
        /// once per copy.
        /// </summary>
        public void DuplicateRepairs(int idEq, int newIdEq)
        {
            List<int> idRepair = new List<int>();
            // This first query sits outside any try, so a failure here reaches the caller.
            using (SQLiteConnection con = new SQLiteConnection(Path))
            {
                string kwerendaSQL = @"SELECT IdRepair FROM TB_Repairs Where Id = " + idEq;
                using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                {
                    command.Connection.Open();
                    using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                        {
                            idRepair.Add(Convert.ToInt32(dr["IdRepair"].ToString()));
                        }
                        dr.Close();
                    }
                    command.Connection?.Close();
                }
            }

            // Counter base: each row read below adds one, so the copies get consecutive ids above
            // the current highest.
            int idRepairs = GetLastIdRepairs();
            string whyItWasUnderRepair = "";
            string name = "";
            byte[] Documents = null;
            DateTime dateDispatchToGuarantor = DateTime.Today;
            DateTime dateOfRepairsByOwner = DateTime.Today;
            bool calculateTimeWithoutAccessToObject = true;
            bool isEquipmentComeBack = false;

            try
            {
                for (int i = 0; i < idRepair.Count; i++)
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        string kwerendaSQL = @"select Id, IdRepair, WhyItWasUnderRepair, Name, Documents, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack from TB_Repairs WHERE IdRepair = " + idRepair[i];
                        using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                        {
                            command.Connection.Open();
                            using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                            {
                                try
                                {
                                    while (dr.Read())
                                    {
                                        whyItWasUnderRepair = dr["whyItWasUnderRepair"].ToString();
                                        name = dr["Name"].ToString();
                                        dateDispatchToGuarantor = Convert.ToDateTime(dr["DateDispatchToGuarantor"]);
                                        calculateTimeWithoutAccessToObject = Convert.ToBoolean(dr["CalculateTimeWithoutAccessToObject"]);
                                        dateOfRepairsByOwner = Convert.ToDateTime(dr["DateOfRepairsByOwner"]);
                                        isEquipmentComeBack = Convert.ToBoolean(dr["IsEquipmentComeBack"]);
                                        idRepairs++;
                                        // A NULL document reads as DBNull and must not be cast;
                                        // the insert chosen below follows this value.
                                        if (!(dr["Documents"] == DBNull.Value))
                                        {
                                            Documents = (byte[])(dr["Documents"]);
                                        }
                                        else
                                        {
                                            Documents = null;
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    TryProblems tp = new TryProblems(e, "B294");
                                    tp.Save();
                                }
                                dr.Close();
                            }
                            command.Connection?.Close();
                        }
                    }
                    // With a document the bytes are bound as @img; without one the Documents
                    // column is left out of the insert.
                    if (Documents != null)
                    {
                        using (SQLiteConnection con = new SQLiteConnection(Path))
                        {
                            con.Open();
                            string kwerenda = "";
                            kwerenda = @"insert into TB_Repairs (Id, IdRepair, WhyItWasUnderRepair, Name, Documents, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack) values (" + newIdEq
                                        + "," + idRepairs
                                        + ",'" + whyItWasUnderRepair.Trim().Replace("'", "ʻ")
                                        + "','" + name.Trim().Replace("'", "ʻ")
                                        + "',@img,'" + dateDispatchToGuarantor.ToString("yyyy-MM-dd")
                                        + "','" + dateOfRepairsByOwner.ToString("yyyy-MM-dd")
                                        + "','" + calculateTimeWithoutAccessToObject
                                        + "','" + isEquipmentComeBack
                                        + "')";
                            try
                            {
                                using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                                {
                                    command.Parameters.Add("@img", DbType.Binary, Documents.Length);
                                    command.Parameters["@img"].Value = Documents;
                                    command.ExecuteNonQuery();
                                }
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B295");
                                tp.Save();
                            }
                        }
                        OnDatabaseUpdated();
                    }
                    else
                    {
                        string kwerenda = "";
                        kwerenda = @"insert into TB_Repairs (Id, IdRepair, WhyItWasUnderRepair, Name, DateDispatchToGuarantor, DateOfRepairsByOwner, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack) values (" + newIdEq
                                   + "," + idRepairs
                                   + ",'" + whyItWasUnderRepair.Trim().Replace("'", "ʻ")
                                   + "','" + name.Trim().Replace("'", "ʻ")
                                   + "','" + dateDispatchToGuarantor.ToString("yyyy-MM-dd")
                                   + "','" + dateOfRepairsByOwner.ToString("yyyy-MM-dd")
                                   + "','" + calculateTimeWithoutAccessToObject
                                   + "','" + isEquipmentComeBack
                                   + "')";

                        try
                        {
                            using (SQLiteConnection con = new SQLiteConnection(Path))
                            {
                                using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                                {
                                    command.Connection.Open();
                                    command.ExecuteNonQuery();
                                    command.Connection?.Close();
                                }
                            }

                            OnDatabaseUpdated();
                        }
                        catch (Exception e)
                        {
                            TryProblems tp = new TryProblems(e, "B296");
                            tp.Save();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B297");
                tp.Save();

                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas duplikowania naprawy!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        /// <summary>
        /// Removes all repairs of the item one IdRepair at a time, raising ChangedDataBase after
        /// each delete. If the id query fails the list stays empty and nothing is deleted; a
        /// failing delete is logged and the loop moves on to the next id.
        /// </summary>
        public void DeleteRepairsWithEq(int idEq)
        {
            List<int> idRepair = new List<int>();
            using (SQLiteConnection con = new SQLiteConnection(Path))
            {
                string kwerendaSQL = @"SELECT IdRepair FROM TB_Repairs Where Id = " + idEq;
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            while (dr.Read())
                            {
                                idRepair.Add(Convert.ToInt32(dr["IdRepair"].ToString()));
                            }
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B298");
                    tp.Save();
                }
            }

            int i = 0;
            while (i < idRepair.Count)
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        string kwerendaSQL = @"DELETE FROM TB_Repairs WHERE IdRepair = " + idRepair[i];
                        using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                        {
                            command.Connection.Open();
                            command.ExecuteNonQuery();
                            con.Close();
                        }
                    }
                    OnDatabaseUpdated();
                }
                catch (Exception e)
                {
                    TryProblems tp = new TryProblems(e, "B299");
                    tp.Save();
                }
                i++;
            }
        }

        //Sprwadza ile razy było naprawiane dane urządzenie
        public int HowManyTimesBeenUnderRepairs(int idEq)
        {
            // COUNT returns one row even when there are no repairs, so an item never repaired
            // gives 0; -1 appears only when the query fails.
            int howManyTimes = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT COUNT(Id) as 'count' from TB_Repairs Where Id = " + idEq;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                howManyTimes = Convert.ToInt32(dr["count"].ToString());
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return howManyTimes;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B300");
                tp.Save();
                return howManyTimes;
            }
        }

        //Sprwadza najwięcej naprawianych danych urządzeń
        public int HighestAmountInRepairs()
        {
            // Groups repairs by item and reads the top count, the largest number of repairs on any
            // one item. Example: items with 2, 5 and 1 repairs give 5. With no repairs there are
            // no groups, HasRows is false and -1 is returned.
            int howManyTimes = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECt COUNT(Id) as 'count' from TB_Repairs Group by Id Order by count DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                howManyTimes = Convert.ToInt32(dr["count"].ToString());
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return howManyTimes;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B301");
                tp.Save();
                return howManyTimes;
            }
        }

        public bool ItIsANameRepair(string name, int id)
        {
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdRepair FROM TB_Repairs Where Name = @name AND Id = " + id;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        // The name is looked up in the form AddNewRepairs stores.
                        command.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                it = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B346");
                tp.Save();
                return false;
            }
        }

        //Zebranie nazw, która służy do combo box w wyswietlaniu statusu;
        public BindingList<string> EquipmentList()
        {
            // Builds entries of the form Id, dot, space, Name, such as '3. Laptop', for a combo
            // box; an error gives null.
            BindingList<string> list = new BindingList<string>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT Id, Name from TB_EquipmentModel";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                list.Add(dr["Id"] + ". " + dr["Name"]);
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return list;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B306");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Refills the member collection with one EquipmentModel per item row and returns it. Dates
        /// become culture short dates and Price a decimal. A row that fails to convert stops the
        /// load: null is returned and the collection keeps the rows added so far.
        /// </summary>
        public BindableCollection<EquipmentModel> EquipmentModelAllList()
        {
            EquipmentModel.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    // date(EndOfWarranty) drops a stored time part and gives NULL for end text
                    // that is not a date, which DBNull.ToString turns into empty text.
                    string kwerendaSQL = @"SELECT Id, Name, Model, Producer, PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, WarrantyPeriodYear, LifeTimeWarranty, date(EndOfWarranty) as EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment, Person, Firm, WhetherIsWarrantyCard from TB_EquipmentModel";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // Model.EquipmentModel is qualified because the property
                                // EquipmentModel of this class has the same name.
                                EquipmentModel.Add(new Model.EquipmentModel
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    Name = dr["Name"].ToString(),
                                    Model = dr["Model"].ToString(),
                                    Producer = dr["Producer"].ToString(),
                                    PurchaseDate = Convert.ToDateTime(dr["PurchaseDate"]).ToShortDateString(),
                                    StartWarrantyDate = Convert.ToDateTime(dr["StartWarrantyDate"]).ToShortDateString(),
                                    WarrantyPeriodDay = Convert.ToInt32(dr["WarrantyPeriodDay"]),
                                    WarrantyPeriod = Convert.ToInt32(dr["WarrantyPeriod"]),
                                    WarrantyPeriodYear = Convert.ToInt32(dr["WarrantyPeriodYear"]),
                                    EndOfWarranty = dr["EndOfWarranty"].ToString(),
                                    LifeTimeWarranty = Convert.ToBoolean(dr["LifeTimeWarranty"]),
                                    Type = Convert.ToInt32(dr["Type"]),
                                    Price = Convert.ToDecimal(dr["Price"]),
                                    SerialNumber = dr["SerialNumber"].ToString(),
                                    WhatIsIncludedInWarranty = dr["WhatIsIncludedInWarranty"].ToString(),
                                    ExtendedWarranty = Convert.ToBoolean(dr["ExtendedWarranty"]),
                                    TimeExtendedWarranty = Convert.ToInt32(dr["TimeExtendedWarranty"]),
                                    TypeOfWarranty = Convert.ToInt32(dr["TypeOfWarranty"]),
                                    Accessories = dr["Accessories"].ToString(),
                                    Comment = dr["Comment"].ToString(),
                                    Active = Convert.ToBoolean(dr["Active"]),
                                    WhereIsReceipt = dr["WhereIsReceipt"].ToString(),
                                    Insurance = Convert.ToBoolean(dr["Insurance"]),
                                    Receipt = Convert.ToInt32(dr["Receipt"]),
                                    StatusOfEquipment = Convert.ToInt32(dr["StatusOfEquipment"]),
                                    Person = Convert.ToInt32(dr["Person"]),
                                    Firm = Convert.ToInt32(dr["Firm"]),
                                    WhetherIsWarrantyCard = Convert.ToBoolean(dr["WhetherIsWarrantyCard"])
                                });
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return EquipmentModel;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B307");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Same query and output as ShowAllInPanel, narrowed by the chosen column LIKE the search
        /// text. A column name cannot be a bound parameter, so it is put into the text, and the
        /// query runs only after SL_Filter confirms that ColumnName exists; an unknown name throws
        /// ArgumentException, which the catch logs and turns into null.
        /// </summary>
        public DataView Filter(string defaultData, string searchText, string column)
        {
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(defaultData))
                {

                    try
                    {
                        string kwerendaSQL = "SELECT Id, Name, Model, Producer, date(PurchaseDate) as PurchaseDate, date(StartWarrantyDate) as StartWarrantyDate, sl_t.Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, sl_tfw.TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, Status, case when LifeTimeWarranty = 'True'  then '∞' when EndOfWarranty = '0001-01-01'  then 'Brak gwarancji' when EndOfWarranty = '0001-01-01 00:00:00'  then 'Brak gwarancji' else date(EndOfWarranty) end EndOfWarranty, case  when LifeTimeWarranty = 'False' then case when WarrantyPeriodYear = 1 then WarrantyPeriodYear || ' rok ' when (WarrantyPeriodYear < 5 OR WarrantyPeriodYear > 20) AND (WarrantyPeriodYear % (10) = 2 OR WarrantyPeriodYear % (10) = 3 OR WarrantyPeriodYear % (10) = 4) then WarrantyPeriodYear || ' lata 'when WarrantyPeriodYear <> 0 then WarrantyPeriodYear || ' lat 'else ''end else 'Dożywotnia' end || case when LifeTimeWarranty = 'False' then case when WarrantyPeriod = 1 then  WarrantyPeriod || ' miesiąc 'when WarrantyPeriod >= 2 AND WarrantyPeriod < 5 then WarrantyPeriod || ' miesiące 'when WarrantyPeriod > 20 AND (WarrantyPeriod % (10) = 2 OR WarrantyPeriod % (10) = 3 OR WarrantyPeriod % (10) = 4) then WarrantyPeriod || ' miesiące 'when WarrantyPeriod <> 0 then WarrantyPeriod || ' miesięcy 'else '' end else '' end || case when LifeTimeWarranty = 'False' then case when WarrantyPeriodDay = 1 then  WarrantyPeriodDay  || ' dzień' when WarrantyPeriodDay <> 0 then  WarrantyPeriodDay  || ' dni' else '' end || case when EndOfWarranty = '0001-01-01' then 'Brak gwarancji' else'' end else '' end WarrantyPeriod from TB_EquipmentModel tb_em inner join SL_Type sl_t on sl_t.IdType = tb_em.Type inner join SL_TypeOfWarranty sl_tfw on sl_tfw.IdTypeOfWarranty = tb_em.TypeOfWarranty inner join SL_Status sl_stat on sl_stat.IdStatus = tb_em.StatusOfEquipment WHERE "
                                                + column + " LIKE @searchText";
                        using (SQLiteCommand check = new SQLiteCommand("SELECT COUNT(*) FROM SL_Filter WHERE ColumnName = @column", con))
                        {
                            check.Parameters.AddWithValue("@column", column);
                            // Opened explicitly for the check; Fill then finds it open and leaves
                            // it open, so it is closed after Fill.
                            con.Open();
                            if (Convert.ToInt32(check.ExecuteScalar()) == 0)
                            {
                                throw new ArgumentException("Unknown filter column.", "column");
                            }
                        }
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(kwerendaSQL, con))
                        {
                            // Wildcards wrap the search text, so 'lap' matches 'Laptop'. SQLite's
                            // LIKE ignores case for ASCII letters only, and a % or _ in the search
                            // text also acts as a wildcard.
                            adapter.SelectCommand.Parameters.AddWithValue("@searchText", "%" + searchText + "%");
                            DataSet obiektDataSet = new DataSet();
                            adapter.Fill(obiektDataSet);
                            m_oDataTable = obiektDataSet.Tables[0];
                            con.Close();
                            return m_oDataTable.DefaultView;
                        }
                    }
                    catch (Exception e)
                    {
                        TryProblems tp = new TryProblems(e, "B308");
                        tp.Save();
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B309");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Display names from SL_Filter for the search column picker; ConvertPLColumnNameToColumn
        /// maps a chosen name back to the ColumnName that Filter accepts.
        /// </summary>
        public BindingList<string> GetListOfFilter()
        {
            FiltertList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT PLColumnName FROM SL_Filter";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                FiltertList.Add(dr["PLColumnName"].ToString());
                            }
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return FiltertList;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B310");
                tp.Save();
                return null;
            }
        }

        /// <summary>
        /// Returns the SQL column name stored for a display name, or empty text when none matches
        /// or the query fails.
        /// </summary>
        public string ConvertPLColumnNameToColumn(string PLColumnName)
        {
            string columnName = "";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = "SELECT ColumnName FROM SL_Filter WHERE PLColumnName = @plColumnName";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        // Bound, so display names with apostrophes or spaces match exactly as
                        // stored.
                        command.Parameters.AddWithValue("@plColumnName", PLColumnName);
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                columnName = dr["ColumnName"].ToString();
                            }
                            dr.Close();
                        }
                    }
                    return columnName;
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B311");
                tp.Save();
                return "";
            }
        }

        #region Dodawanie, usuwanie i modyfikwoanie tabeli SQL

        /// <summary>
        /// Pobiera nazwę typu
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetNameType(int Id)
        {
            // Type name for an IdType; a missing id makes the indexer throw, and empty text is
            // returned.
            string name = "";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = @"SELECT Type FROM SL_Type Where IdType=" + Id;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {

                            dr.Read();
                            name = dr["Type"].ToString();
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return name;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B312");
                tp.Save();
                return name;
            }
        }

        public string GetNameTypeOfWarranty(int Id)
        {
            // Warranty type name for an IdTypeOfWarranty; a missing id gives empty text in the
            // same way.
            string name = "";
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();
                    string kwerendaSQL = @"SELECT TypeOfWarranty FROM SL_TypeOfWarranty Where IdTypeOfWarranty=" + Id;
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {

                            dr.Read();
                            name = dr["TypeOfWarranty"].ToString();
                            dr.Close();
                        }
                    }
                    con.Close();
                }
                return name;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B313");
                tp.Save();
                return name;
            }
        }

        /// <summary>
        /// Dodaje nową pozycję do tabeli z typami
        /// </summary>
        /// <param name="value"></param>
        public void AddNewType(string value)
        {
            // Appends a type with IdType one above the current highest: a highest of 14 gives 15.
            // An empty SL_Type makes the first read throw, so the error dialog shows and nothing
            // is added.
            try
            {
                int highestId = -2;
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    // The descending sort puts the highest IdType on the first row.
                    string kwerendaSQL = @"SELECT IdType FROM SL_Type ORDER BY IdType DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            dr.Read();
                            highestId = Convert.ToInt32(dr["IdType"]);
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                highestId++;
                if (highestId > 0)
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();

                        // The new name is trimmed and has apostrophes swapped; ItIsAType applies
                        // the same change, so a later lookup finds it.
                        string kwerenda = @"insert into SL_Type (IdType, Type) values (" + highestId + ", '" + value.Trim().Replace("'", "ʻ") + "') ";
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.ExecuteNonQuery();
                        }
                        con.Close();
                    }
                    OnDatabaseUpdated();
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B314");
                tp.Save();

                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas dodawania typu!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        /// <summary>
        /// Dodaj nowy typ gwarancji
        /// </summary>
        /// <param name="value"></param>
        public void AddNewTypeOfWarranty(string value)
        {
            // Same steps as AddNewType, on SL_TypeOfWarranty: the new id is one above the highest
            // and an empty table ends in the error dialog.
            try
            {
                int highestId = -2;
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdTypeOfWarranty FROM SL_TypeOfWarranty ORDER BY IdTypeOfWarranty DESC";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            dr.Read();
                            highestId = Convert.ToInt32(dr["IdTypeOfWarranty"]);
                            dr.Close();
                        }
                        command.Connection?.Close();
                    }
                }
                highestId++;
                if (highestId > 0)
                {
                    using (SQLiteConnection con = new SQLiteConnection(Path))
                    {
                        con.Open();

                        string kwerenda = @"insert into SL_TypeOfWarranty (IdTypeOfWarranty, TypeOfWarranty) values (" + highestId + ", '" + value.Trim().Replace("'", "ʻ") + "') ";
                        using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                        {
                            command.ExecuteNonQuery();
                        }
                        con.Close();
                    }
                    OnDatabaseUpdated();
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B315");
                tp.Save();

                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas dodawania typu gwarancji!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        /// <summary>
        /// Edycja wybranego typu
        /// </summary>
        /// <param name="value"></param>
        public void EditType(string value, string newValue)
        {
            // Renames every SL_Type row whose name equals value; ids stay, so items keep their
            // type. The old name is bound as given, and the new one is trimmed with apostrophes
            // swapped.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();

                    string kwerenda = @"UPDATE SL_Type SET Type ='" + newValue.Trim().Replace("'", "ʻ") + "' WHERE Type = @value";
                    using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                    {
                        command.Parameters.AddWithValue("@value", value);
                        command.ExecuteNonQuery();
                    }
                    con.Close();
                }
                OnDatabaseUpdated();
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B316");
                tp.Save();
                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas edycji typu!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        /// <summary>
        /// Edycja wybranego typu gwarancji
        /// </summary>
        /// <param name="value"></param>
        public void EditOfWarrantyType(string value, string newValue)
        {
            // Same as EditType, on SL_TypeOfWarranty.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    con.Open();

                    string kwerenda = @"UPDATE SL_TypeOfWarranty SET TypeOfWarranty = '" + newValue.Trim().Replace("'", "ʻ") + "' WHERE TypeOfWarranty = @value";
                    using (SQLiteCommand command = new SQLiteCommand(kwerenda, con))
                    {
                        command.Parameters.AddWithValue("@value", value);
                        command.ExecuteNonQuery();
                    }
                    con.Close();
                }
                OnDatabaseUpdated();
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B317");
                tp.Save();
                WindowManager wm = new WindowManager();
                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas edycji typu!", "Problem z bazą danych", MessageBoxModel.Info);
                wm.ShowDialog(messageBox);
            }
        }

        /// <summary>
        /// Deletes a type by name when allowed. Unknown names return true with nothing done; ids 11
        /// and below are refused with a rename-only message; a type used by any item is refused
        /// with that item's name. Otherwise the type is deleted, later ids shift down and true is
        /// returned; false means refused or failed.
        /// </summary>
        public bool DeleteType(string value)
        {
            // Stays -1 when the name is not found, because the failed read throws before the
            // assignment.
            int id = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdType FROM SL_Type Where Type= @value";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Parameters.AddWithValue("@value", value);
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            id = Convert.ToInt32(dr["IdType"].ToString());
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B318");
                tp.Save();
            }
            if (id >= 0)
            {
                if (id > 11)
                {
                    string Name = "";
                    // czy jest używany typ
                    try
                    {
                        // Reads the first item using the type. With none the indexer throws, the
                        // empty catch swallows it and Name stays empty, which lets the delete go
                        // ahead.
                        using (SQLiteConnection con = new SQLiteConnection(Path))
                        {
                            string kwerendaSQL = @"SELECT Name FROM TB_EquipmentModel Where Type = " + id;
                            using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                            {
                                command.Connection.Open();
                                using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                                {
                                    dr.Read();
                                    Name = dr["Name"].ToString();

                                    dr.Close();
                                }
                                command.Connection?.Close();
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                    if (string.IsNullOrEmpty(Name))
                    {
                        if (string.IsNullOrWhiteSpace(Name))
                        {
                            try
                            {

                                using (SQLiteConnection con = new SQLiteConnection(Path))
                                {

                                    // The forms store a type as its place in the list, so later
                                    // ids move down one, with the items that use them.
                                    string kwerendaSQL = @"DELETE FROM SL_Type WHERE Type = @value; UPDATE SL_Type SET IdType = IdType - 1 WHERE IdType > @id; UPDATE TB_EquipmentModel SET Type = Type - 1 WHERE Type > @id";
                                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                                    {
                                        command.Parameters.AddWithValue("@value", value);
                                        command.Parameters.AddWithValue("@id", id);
                                        command.Connection.Open();
                                        // All three statements run in one ExecuteNonQuery in the
                                        // order written. Example: deleting id 13 of 15 turns 14
                                        // into 13 and 15 into 14, and items with Type 14 or 15
                                        // drop by one.
                                        command.ExecuteNonQuery();
                                        con.Close();
                                    }
                                }
                                OnDatabaseUpdated();
                                return true;
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B320");
                                tp.Save();

                                WindowManager wm = new WindowManager();
                                MessageBoxViewModel messageBox = new MessageBoxViewModel("Wystąpił błąd podczas kasowania typu!", "Problem z bazą danych", MessageBoxModel.Info);
                                wm.ShowDialog(messageBox);
                                return false;
                            }
                        }
                        else
                        {
                            WindowManager wm = new WindowManager();
                            MessageBoxViewModel messageBox = new MessageBoxViewModel("Typ jest używany, przez przedmiot '" + Name + "' dlatego nie można go usunąć.",
                                                                                      "Dany typ jest używany", MessageBoxModel.Info);
                            wm.ShowDialog(messageBox);
                            return false;
                        }

                    }
                    else
                    {
                        WindowManager wm = new WindowManager();
                        MessageBoxViewModel messageBox = new MessageBoxViewModel("Typ jest używany, przez przedmiot '" + Name + "' dlatego nie można go usunąć.",
                                                                                  "Dany typ jest używany", MessageBoxModel.Info);
                        wm.ShowDialog(messageBox);
                        return false;
                    }
                }
                else
                {
                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Nie można usunąć przypisanego typu, można jedynie zmienić nazwę.",
                                                                              "Uwaga", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                    return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Usuwa nieużywany typ gwarancji
        /// </summary>
        public bool DeleteTypeOfWarranty(string value)
        {
            // Same steps as DeleteType for warranty types, with ids 3 and below refused; a failing
            // delete here is only logged, with no dialog.
            int id = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdTypeOfWarranty FROM SL_TypeOfWarranty Where TypeOfWarranty = @value";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Parameters.AddWithValue("@value", value);
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            id = Convert.ToInt32(dr["IdTypeOfWarranty"].ToString());
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B321");
                tp.Save();
            }
            if (id >= 0)
            {
                if (id > 3)
                {
                    string Name = "";
                    // czy jest używany typ
                    try
                    {
                        using (SQLiteConnection con = new SQLiteConnection(Path))
                        {
                            // Same usage check as DeleteType, on the TypeOfWarranty column.
                            string kwerendaSQL = @"SELECT Name FROM TB_EquipmentModel Where TypeOfWarranty = " + id;
                            using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                            {
                                command.Connection.Open();
                                using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                                {
                                    dr.Read();
                                    Name = dr["Name"].ToString();

                                    dr.Close();
                                }
                                command.Connection?.Close();
                            }
                        }
                    }
                    catch (Exception)
                    {

                    }
                    if (string.IsNullOrEmpty(Name))
                    {
                        if (string.IsNullOrWhiteSpace(Name))
                        {
                            try
                            {

                                using (SQLiteConnection con = new SQLiteConnection(Path))
                                {

                                    // As in DeleteType, later ids and the items that use them
                                    // move down one.
                                    string kwerendaSQL = @"DELETE FROM SL_TypeOfWarranty WHERE TypeOfWarranty = @value; UPDATE SL_TypeOfWarranty SET IdTypeOfWarranty = IdTypeOfWarranty - 1 WHERE IdTypeOfWarranty > @id; UPDATE TB_EquipmentModel SET TypeOfWarranty = TypeOfWarranty - 1 WHERE TypeOfWarranty > @id";
                                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                                    {
                                        command.Parameters.AddWithValue("@value", value);
                                        command.Parameters.AddWithValue("@id", id);
                                        command.Connection.Open();
                                        command.ExecuteNonQuery();
                                        con.Close();
                                    }
                                }
                                OnDatabaseUpdated();
                                return true;
                            }
                            catch (Exception e)
                            {
                                TryProblems tp = new TryProblems(e, "B323");
                                tp.Save();

                                return false;
                            }
                        }
                        else
                        {
                            WindowManager wm = new WindowManager();
                            MessageBoxViewModel messageBox = new MessageBoxViewModel("Typ gwarancji jest używany, przez przedmiot '" + Name + "' dlatego nie można go usunąć.",
                                                                                  "Dany typ gwarancji jest używany", MessageBoxModel.Info);
                            wm.ShowDialog(messageBox);
                            return false;
                        }

                    }
                    else
                    {
                        WindowManager wm = new WindowManager();
                        MessageBoxViewModel messageBox = new MessageBoxViewModel("Typ gwarancji jest używany, przez przedmiot '" + Name + "' dlatego nie można go usunąć.",
                                                                                  "Dany typ gwarancji jest używany", MessageBoxModel.Info);
                        wm.ShowDialog(messageBox);
                        return false;
                    }
                }
                else
                {
                    WindowManager wm = new WindowManager();
                    MessageBoxViewModel messageBox = new MessageBoxViewModel("Nie można usunąć przypisanego typu gwarancji, można jedynie zmienić nazwę.",
                                                                              "Uwaga", MessageBoxModel.Info);
                    wm.ShowDialog(messageBox);
                    return false;
                }
            }
            else
                return true;
        }

        /// <summary>
        /// Sprawdza czy istnieje już podany typ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ItIsAType(string value)
        {
            // The value gets the trim and apostrophe swap that AddNewType applies, so a name typed
            // with ' matches its stored ʻ form; true when any row matches.
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdType FROM SL_Type Where Type= @value";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Parameters.AddWithValue("@value", value.Trim().Replace("'", "ʻ"));
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                it = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B344");
                tp.Save();
                return false;
            }
        }

        /// <summary>
        /// Sprawdza czy istnieje już podany typ gwarancji
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool ItIsATypeOfWarranty(string value)
        {
            // Same lookup as ItIsAType, on SL_TypeOfWarranty, with the same trim and apostrophe
            // swap that AddNewTypeOfWarranty applies.
            bool it = false;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(Path))
                {
                    string kwerendaSQL = @"SELECT IdTypeOfWarranty FROM SL_TypeOfWarranty Where TypeOfWarranty= @value";
                    using (SQLiteCommand command = new SQLiteCommand(kwerendaSQL, con))
                    {
                        command.Parameters.AddWithValue("@value", value.Trim().Replace("'", "ʻ"));
                        command.Connection.Open();
                        using (SQLiteDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
                        {
                            dr.Read();
                            if (dr.HasRows)
                            {
                                it = true;
                            }
                            dr.Close();

                        }
                        command.Connection?.Close();
                    }
                }
                return it;
            }
            catch (Exception e)
            {
                TryProblems tp = new TryProblems(e, "B345");
                tp.Save();
                return false;
            }
        }

        #endregion
    }
}
