/*
 * Reads whole tables of equipment, insurance and repairs from SQLite into model lists, and counts
 * equipment rows. GetCount uses the connection string given to the constructor, while the three
 * getAll methods use the connection string passed to each call. Each method converts columns as it
 * reads and catches any exception. It logs the exception through TryProblems and returns null, or
 * 0 for the count. Results are appended to lists held in fields, which are never cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PilnujGwarancji.ViewModels;
using PilnujGwarancji.Classes;
using System.Data.SQLite;
using Caliburn.Micro;
using System.Windows;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// The three lists are instance state. Each getAll call adds to its list and returns that same
    /// list, so calling one twice on the same object returns every row twice.
    /// </summary>
    internal class StatisticDataBaseModel
    {
        private List<EquipmentModel> equipmentModel { get; set; } = new List<EquipmentModel>();
        private List<InsuranceDataBaseModel> insuranceModel { get; set; } = new List<InsuranceDataBaseModel>();
        private List<RepairsDataBaseModel> repairsModel { get; set; } = new List<RepairsDataBaseModel>();
        /// <summary>
        /// Connection string used only by GetCount.
        /// </summary>
        private string Path;

        public StatisticDataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        public int GetCount()
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(Path))
                {
                    int count = 0;
                    // COUNT(Id) counts rows with a non-null Id, and the alias Id is the column
                    // name read below. COUNT always returns one row, so for an empty table Read
                    // finds 0.
                    string cmd = "SELECT COUNT(Id) as Id FROM TB_EquipmentModel";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        comm.Connection.Open();
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            sqlite_datareader.Read();
                            count = Convert.ToInt32(sqlite_datareader["Id"]);
                            sqlite_datareader.Close();
                        }
                        comm.Connection?.Close();
                    }
                    return count;
                }
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B213");
                save.Save();
                // A failure returns 0, which looks the same as an empty table.
                return 0;
            }
        }

        /// <summary>
        /// dataBase is a full connection string, not a path, and the Path field is not used here.
        /// </summary>
        public List<EquipmentModel> getAllEquipment(string dataBase)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(dataBase))
                {
                    conn.Open();
                    // SQLite's date() turns EndOfWarranty into YYYY-MM-DD text. It gives NULL for
                    // values it cannot read, and ToString below turns that NULL into an empty
                    // string.
                    string cmd = "SELECT Id, Name, Model, Producer, PurchaseDate, StartWarrantyDate, WarrantyPeriod, WarrantyPeriodDay, WarrantyPeriodYear, LifeTimeWarranty, date(EndOfWarranty) as EndOfWarranty, Type, Price, SerialNumber, WhatIsIncludedInWarranty, ExtendedWarranty, TimeExtendedWarranty, TypeOfWarranty, Accessories, Comment, Active, WhereIsReceipt, Receipt, Insurance, StatusOfEquipment " + " from TB_EquipmentModel";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                // There is no per-row catch. One row that fails to convert, such
                                // as a NULL in an integer, boolean, decimal or date column where
                                // Convert throws on DBNull, aborts the whole read. The method then
                                // returns null, and rows already added stay in the field list.
                                // PurchaseDate and StartWarrantyDate are parsed to DateTime and
                                // then formatted back as short date strings in the current
                                // culture.
                                equipmentModel.Add(new EquipmentModel()
                                {
                                    Id = Convert.ToInt32(sqlite_datareader["Id"]),
                                    Name = sqlite_datareader["Name"].ToString(),
                                    Model = sqlite_datareader["Model"].ToString(),
                                    Producer = sqlite_datareader["Producer"].ToString(),
                                    PurchaseDate = Convert.ToDateTime(sqlite_datareader["PurchaseDate"]).ToShortDateString(),
                                    StartWarrantyDate = Convert.ToDateTime(sqlite_datareader["StartWarrantyDate"]).ToShortDateString(),
                                    WarrantyPeriodDay = Convert.ToInt32(sqlite_datareader["WarrantyPeriodDay"]),
                                    WarrantyPeriod = Convert.ToInt32(sqlite_datareader["WarrantyPeriod"]),
                                    WarrantyPeriodYear = Convert.ToInt32(sqlite_datareader["WarrantyPeriodYear"]),
                                    EndOfWarranty = sqlite_datareader["EndOfWarranty"].ToString(),
                                    LifeTimeWarranty = Convert.ToBoolean(sqlite_datareader["LifeTimeWarranty"]),
                                    Type = Convert.ToInt32(sqlite_datareader["Type"]),
                                    Price = Convert.ToDecimal(sqlite_datareader["Price"]),
                                    SerialNumber = sqlite_datareader["SerialNumber"].ToString(),
                                    WhatIsIncludedInWarranty = sqlite_datareader["WhatIsIncludedInWarranty"].ToString(),
                                    ExtendedWarranty = Convert.ToBoolean(sqlite_datareader["ExtendedWarranty"]),
                                    TimeExtendedWarranty = Convert.ToInt32(sqlite_datareader["TimeExtendedWarranty"]),
                                    TypeOfWarranty = Convert.ToInt32(sqlite_datareader["TypeOfWarranty"]),
                                    Accessories = sqlite_datareader["Accessories"].ToString(),
                                    Comment = sqlite_datareader["Comment"].ToString(),
                                    Active = Convert.ToBoolean(sqlite_datareader["Active"]),
                                    WhereIsReceipt = sqlite_datareader["WhereIsReceipt"].ToString(),
                                    Insurance = Convert.ToBoolean(sqlite_datareader["Insurance"]),
                                    Receipt = Convert.ToInt32(sqlite_datareader["Receipt"]),
                                    StatusOfEquipment = Convert.ToInt32(sqlite_datareader["StatusOfEquipment"]),
                                });
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                // Returns the field list itself, including rows from earlier calls.
                return equipmentModel;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B339");
                save.Save();
                return null;
            }
        }

        public List<InsuranceDataBaseModel> getAllInsurance(string dataBase)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(dataBase))
                {
                    conn.Open();
                    // Reads every policy in TB_Insurance, with no filter.
                    string cmd = "SELECT Id, Underwriter, StartDateInsurance, InsurancePeriod, EndOfInsurance, AdditionalInformation, InsuranceCoverage, PolicyNumber " + " from  TB_Insurance";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                // InsurancePeriod is parsed from its text, so "12" gives 12, but
                                // empty text throws FormatException. Both dates go through
                                // Convert.ToDateTime. Any failure ends the whole read with null.
                                insuranceModel.Add(new InsuranceDataBaseModel()
                                {
                                    Id = Convert.ToInt32(sqlite_datareader["Id"]),
                                    Underwriter = sqlite_datareader["Underwriter"].ToString(),
                                    StartDateInsurance = Convert.ToDateTime(sqlite_datareader["StartDateInsurance"]),
                                    InsurancePeriod = Convert.ToInt32(sqlite_datareader["InsurancePeriod"].ToString()),
                                    EndOfInsurance = Convert.ToDateTime(sqlite_datareader["EndOfInsurance"]),
                                    AdditionalInformation = sqlite_datareader["AdditionalInformation"].ToString(),
                                    InsuranceCoverage = sqlite_datareader["InsuranceCoverage"].ToString(),
                                    PolicyNumber = sqlite_datareader["PolicyNumber"].ToString()
                                });
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                return insuranceModel;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B340");
                save.Save();
                return null;
            }
        }

        public List<RepairsDataBaseModel> getAllRepairs(string dataBase)
        {
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(dataBase))
                {
                    conn.Open();
                    // Reads every row in TB_Repairs, with no filter.
                    string cmd = "SELECT Id, IdRepair, WhyItWasUnderRepair, Name, DateOfRepairsByOwner, DateDispatchToGuarantor, CalculateTimeWithoutAccessToObject, IsEquipmentComeBack " + " from  TB_Repairs";
                    using (SQLiteCommand comm = new SQLiteCommand(cmd, conn))
                    {
                        using (SQLiteDataReader sqlite_datareader = comm.ExecuteReader())
                        {
                            while (sqlite_datareader.Read())
                            {
                                // Both flags are converted from their text. Convert.ToBoolean on a
                                // string accepts only True or False in any case, so a stored value
                                // whose text is "1" or "0" throws FormatException and makes the
                                // method return null.
                                repairsModel.Add(new RepairsDataBaseModel()
                                {
                                    Id = Convert.ToInt32(sqlite_datareader["Id"]),
                                    IdRepair = Convert.ToInt32(sqlite_datareader["IdRepair"]),
                                    WhyItWasUnderRepair = sqlite_datareader["WhyItWasUnderRepair"].ToString(),
                                    Name = sqlite_datareader["Name"].ToString(),
                                    DateOfRepairsByOwner = Convert.ToDateTime(sqlite_datareader["DateOfRepairsByOwner"]),
                                    DateDispatchToGuarantor = Convert.ToDateTime(sqlite_datareader["DateDispatchToGuarantor"]),
                                    CalculateTimeWithoutAccessToObject = Convert.ToBoolean(sqlite_datareader["CalculateTimeWithoutAccessToObject"].ToString()),
                                    IsEquipmentComeBack = Convert.ToBoolean(sqlite_datareader["IsEquipmentComeBack"].ToString())

                                });
                            }
                            sqlite_datareader.Close();
                        }
                    }
                    conn.Close();
                }
                // Returns the field list, including rows from earlier calls on this object.
                return repairsModel;
            }
            catch (Exception ex)
            {
                TryProblems save = new TryProblems(ex, "B341");
                save.Save();
                return null;
            }
        }
    }
}
