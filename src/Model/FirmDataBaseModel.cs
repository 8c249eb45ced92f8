using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.ComponentModel;
using PilnujGwarancji.Classes;
using Caliburn.Micro;
using PilnujGwarancji.ViewModels;

namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Reads and writes TB_Firm, opening a new SQLite connection for every call. Database errors
    /// are caught inside each method and are not passed on to the caller.
    /// </summary>
    class FirmDataBaseModel
    {
        /// <summary>
        /// This holds a full SQLite connection string, not a file path. A relative Data Source is
        /// resolved against the process's current directory. If the file is missing, it is created
        /// empty, and every query then fails because the tables don't exist.
        /// </summary>
        string Path;      //ścieżka do bazy

        //deklaracja listy na nazwy podmiotów z bazy danych
        BindingList<string> firmList = new BindingList<string>();

        //konstruktor
        public FirmDataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        /// <summary>
        /// Dodanie nowego podmiotu
        /// </summary>
        /// <param name="name">nazwa</param>
        /// <param name="address">ulica+numer budynku+numer mieszkania</param>
        /// <param name="postalCode">kod pocztowy</param>
        /// <param name="city">miasto</param>
        public void AddNewFirm(string name, string address, string postalCode, string city)
        {
            // The new Id is the current largest IdFirm plus one, read on a separate connection
            // before the insert. A largest Id of 7 gives 8, and an empty table gives 0 and so 1.
            int idFirm = 0;

            //ustawienie Id w bazie
            idFirm = this.GetLastIDFirm();
            idFirm++;

            try
            {
                // Only the text fields are parameters. The Id is an int, so it goes into the SQL
                // as its decimal text.
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    con.Open();

                    //zapytanie do bazy danych
                    string addCom = "insert into TB_Firm (IdFirm, Name, Address, PostalCode, City) values (" + idFirm + ", @name, @address, @postalCode, @city)";
                    //zapisujemy zapytanie i dane do bazy danych
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        // Trim throws on a null argument, and that ends up in the catch below.
                        // Apostrophes are stored as the modifier letter ʻ, so reads return that
                        // character, not the one typed.
                        comAdd.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@address", address.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@postalCode", postalCode.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@city", city.Trim().Replace("'", "ʻ"));

                        //wykonanie do bazyw danych
                        comAdd.ExecuteNonQuery();
                    }
                    con.Close();
                }
            }
            catch (Exception error)
            {
                // The error is logged and shown, then the method returns normally. The caller
                // can't tell from the call whether the row was added.
                TryProblems problem = new TryProblems(error, "B354");
                problem.Save();

                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wystąpił błąd podczas dodawania nowego podmiotu!", "Problem z dodawaniem nowego", MessageBoxModel.Info);
                WindowManager windowsManager = new WindowManager();
                windowsManager.ShowDialog(messageBoxViewModel);
            }
        }

        /// <summary>
        /// Funkcja zwracająca największe Id w bazie
        /// </summary>
        /// <returns></returns>
        public int GetLastIDFirm()
        {
            // 0 is returned both for an empty table and for any failure, so the next new Id is 1
            // in either case.
            int idFirm = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    //zapytanie do bazy
                    string addCom = "SELECT IdFirm FROM TB_Firm ORDER BY IdFirm DESC";

                    //podznaczenie zapytania i połączenia do komendy
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        //otwarcie pliku
                        comAdd.Connection.Open();

                        //odczytanie danych z bazy danych
                        using (SQLiteDataReader read = comAdd.ExecuteReader(System.Data.CommandBehavior.CloseConnection))
                        {
                            // The bool from Read is ignored. With no rows, the indexer on the next
                            // line throws and the catch returns 0.
                            read.Read();        //odczytanie wierszu

                            //przypisanie do zmiennej idFirm wartości z bazy danych

                            idFirm = Convert.ToInt32(read["IdFirm"].ToString());

                            // With CommandBehavior.CloseConnection, closing the reader also closes
                            // the connection.
                            read.Close();
                        }
                        // The reader has already closed this connection, so this call has no
                        // effect.
                        comAdd.Connection?.Close();
                    }
                }

                return idFirm;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B355");
                problem.Save();

                return idFirm;
            }
        }

        /// <summary>
        /// Edycja podmiotu
        /// </summary>
        /// <param name="idFirm">id podmiotu</param>
        /// <param name="name">nazwa</param>
        /// <param name="address">ulica+numer budynku+numer mieszkania</param>
        /// <param name="postalCode">kod pocztowy</param>
        /// <param name="city">miasto</param>
        public void EditFirm(int idFirm, string name, string address, string postalCode, string city)
        {
            // An Id with no matching row updates nothing and raises no error, so no dialog
            // appears. Text gets the same trimming and apostrophe swap as on insert.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    //otwarcie bazy
                    con.Open();

                    //zapytanie do bazy
                    string addCom = "UPDATE TB_Firm SET Name = @name, Address = @address, PostalCode = @postalCode, City = @city WHERE IdFirm = " + idFirm + ";";
                    //zapisujemy zapytanie i dane do bazy danych
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        comAdd.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@address", address.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@postalCode", postalCode.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@city", city.Trim().Replace("'", "ʻ"));

                        //wykonanie do bazyw danych
                        comAdd.ExecuteNonQuery();
                    }
                    con.Close();
                }
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B356");
                problem.Save();

                // As on insert, the caller only learns of a failure through this dialog.
                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wystąpił błąd podczas edycji podmiotu odpowiedzialnego!", "Problem z edycją", MessageBoxModel.Info);
                WindowManager windowsManager = new WindowManager();
                windowsManager.ShowDialog(messageBoxViewModel);
            }
        }

        /// <summary>
        /// Usunięcie podmiotu
        /// </summary>
        /// <param name="idFirm">id podmiotu</param>
        /// <returns></returns>
        public bool DeleteFirm(int idFirm)
        {
            // true means the DELETE ran, not that a row was removed, because the affected-row
            // count is ignored. TB_EquipmentModel rows whose Firm holds this Id get 0, no firm, so
            // a firm added later with the same Id is not theirs.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    //zapytanie do bazy
                    string addCom = "DELETE FROM TB_Firm WHERE IdFirm = " + idFirm + "; UPDATE TB_EquipmentModel SET Firm = 0 WHERE Firm = @idFirm";

                    //podznaczenie zapytania i połączenia do komendy
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        comAdd.Parameters.AddWithValue("@idFirm", idFirm);
                        comAdd.Connection.Open();      //otwarcie połączenia z bazą 

                        comAdd.ExecuteNonQuery();      //usunięcie danych

                        con.Close();                    //zamknięcie bazy danych
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B357");
                problem.Save();
                return false;
            }

        }

        /// <summary>
        /// Funkcja zwracająca id podmiotu
        /// </summary>
        /// <param name="idEqupment">id wyposażenia</param>
        /// <returns></returns>
        public int GetIdFirm(int idEqupment)
        {
            // -1 means one of three things: no equipment row with that Id, a read error, or a Firm
            // value that doesn't parse. A NULL reads as an empty string, which Convert.ToInt32
            // rejects. If several rows match, the last one read wins.
            int idFirm = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
        Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"select Firm from TB_EquipmentModel where Id =" + idEqupment;

                    //zapisanie zapytania i połączenia
                    using (SQLiteCommand com = new SQLiteCommand(comRead, con))
                    {
                        //odczytanie danych z bazy danych
                        using (SQLiteDataReader read = com.ExecuteReader())
                        {
                            while (read.Read())
                            {
                                //zapisanie danych z bazy danych
                                idFirm = Convert.ToInt32(read["Firm"].ToString());
                            }

                            read.Close();
                        }
                    }
                    //zamknięcie pliku
                    con.Close();
                }
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B436");
                problem.Save();
            }
            return idFirm;
        }

        /// <summary>
        /// Funkcja zwracająca podmiot
        /// </summary>
        /// <param name="idFirm">id podmiotu</param>
        /// <param name="Name">nazwa</param>
        /// <param name="Address">ulica+numer budynku+numer mieszkania</param>
        /// <param name="PostalCode">kod pocztowy</param>
        /// <param name="City">miasto</param>
        public void GetFirm(int idFirm, ref string Name, ref string Address, ref string PostalCode, ref string City)
        {
            // The ref arguments are overwritten only when a row is found. With no row or an error
            // they keep what the caller passed in, so the caller's initial values act as the
            // defaults.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"SELECT Name,  Address, PostalCode, City FROM TB_Firm WHERE IdFirm=" + idFirm;

                    //zapisanie zapytania i połączenia
                    using (SQLiteCommand com = new SQLiteCommand(comRead, con))
                    {
                        //odczytanie danych z bazy danych
                        using (SQLiteDataReader read = com.ExecuteReader())
                        {
                            // A NULL column arrives as an empty string, since DBNull.ToString
                            // returns one.
                            while (read.Read())
                            {
                                //zapisanie danych z bazy danych
                                Name = read["Name"].ToString();
                                Address = read["Address"].ToString();
                                PostalCode = read["PostalCode"].ToString();
                                City = read["City"].ToString();
                            }

                            read.Close();
                        }
                    }
                    //zamknięcie pliku
                    con.Close();
                }
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B358");
                problem.Save();
            }
        }


        /// <summary>
        /// Funkcja zwraująca listę wszystkich podmiotów
        /// </summary>
        /// <returns></returns>
        public List<FirmModel> GetFullListOfFirm()
        {
            // An empty table gives an empty list, and only an error gives null. Callers have to
            // handle both cases separately.
            List<FirmModel> firmList = new List<FirmModel>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
        Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"SELECT IdFirm, Name, Address, PostalCode, City FROM TB_Firm";

                    //zapisanie zapytania i połączenia
                    using (SQLiteCommand com = new SQLiteCommand(comRead, con))
                    {
                        //odczytanie danych z bazy danych
                        using (SQLiteDataReader read = com.ExecuteReader())
                        {
                            // The query has no ORDER BY, so row order is whatever SQLite returns.
                            while (read.Read())
                            {
                                //czytanie danych z bazy danych i przypisanie do zmiennej
                                firmList.Add(new FirmModel
                                {
                                    Address = read["Address"].ToString(),
                                    City = read["City"].ToString(),
                                    PostalCode = read["PostalCode"].ToString(),
                                    Name = read["Name"].ToString(),
                                    IdFirm = Convert.ToInt32(read["IdFirm"].ToString())
                                });
                            }

                            read.Close();
                        }
                    }
                    //zamknięcie pliku
                    con.Close();
                }
                return firmList;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B359");
                problem.Save();
                return null;
            }

        }
    }
}
