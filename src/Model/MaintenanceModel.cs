/*
 * Saves a maintenance entry for a piece of equipment into the SQLite table TB_Maintenance. The
 * instance keeps only the connection string given to the constructor, which defaults to the local
 * Data.db file. AddNewMaintenance opens a new connection on each call. On any failure the error is
 * saved through TryProblems under code B437 and a modal dialog is shown. The method returns
 * nothing, so a caller cannot tell whether the insert succeeded.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using System.Data.SQLite;
using PilnujGwarancji.ViewModels;
using PilnujGwarancji.Classes;

namespace PilnujGwarancji.Model
{
    class MaintenanceModel
    {
        /// <summary>
        /// Holds a full connection string, not a file path, and each call opens its own connection
        /// from it.
        /// </summary>
        string Path;      //ścieżka do bazy

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="DBPath"> ścierzka do bazy</param>
        public MaintenanceModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        /// <summary>
        /// Dodanie konserwacji do bazy
        /// </summary>
        public void AddNewMaintenance(int idEquipment, string name, string rangeOfMaintenance, DateTime startMaintenance, bool periodically, bool read, bool remind, int remindEvery, int idInterval, int everyUnits, string intervalUnits)
        {
            int idMaintenance = 0;
            // The date is stored as text in the current culture's short date format, so the stored
            // format depends on the machine's settings.
            string stMaintenance = startMaintenance.ToShortDateString();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                Path))
                {
                    //otwarcie połączenia z bazą 
                    con.Open();
                    //zapytanie do bazy
                    string addCom = "insert into TB_Maintenance (IdMaintenance, IdEquipment, Name, RangeOfMaintenance, StartMaintenance, Periodically, Read, Remind, RemindEvery, IdInterval, EveryUnits, IntervalUnits) values ("
                        + idMaintenance + "," + idEquipment + ", @name, @rangeOfMaintenance, @startMaintenance, @periodically, @read, @remind," + remindEvery + "," + idInterval + "," + everyUnits + ", @intervalUnits)";

                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        // Each text value is trimmed and every apostrophe becomes ʻ. A null string
                        // throws here and is handled by the catch below.
                        comAdd.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@rangeOfMaintenance", rangeOfMaintenance.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@startMaintenance", stMaintenance.Trim().Replace("'", "ʻ"));
                        // Booleans are stored as the strings True or False, not as numbers.
                        comAdd.Parameters.AddWithValue("@periodically", periodically.ToString());
                        comAdd.Parameters.AddWithValue("@read", read.ToString());
                        comAdd.Parameters.AddWithValue("@remind", remind.ToString());
                        comAdd.Parameters.AddWithValue("@intervalUnits", intervalUnits.Trim().Replace("'", "ʻ"));

                        comAdd.ExecuteNonQuery();
                    }
                    con.Close();
                }
            }   
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B437");
                problem.Save();

                // The dialog is modal, so the method returns only after the user closes it.
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wystąpił błąd podczas dodawanai konserwacji!", "Problem z bazą danych", MessageBoxModel.Info);
                WindowManager windowsManager = new WindowManager();
                windowsManager.ShowDialog(messageBoxViewModel);
            }
        }
    }
}
