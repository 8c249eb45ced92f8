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
    /// Reads and writes TB_Person, opening a new SQLite connection for every call. Database errors
    /// are caught inside each method and are not passed on to the caller.
    /// </summary>
    class PersonDataBaseModel
    {
        /// <summary>
        /// This holds a full SQLite connection string, not a file path. A missing file is created
        /// empty, after which every query fails because the tables don't exist.
        /// </summary>
        string Path;      //ścieżka do bazy

        //deklaracja listy na nazwy osób z bazy danych
        BindingList<string> personList = new BindingList<string>();

        //konstruktor
        public PersonDataBaseModel(string DBPath = "Data Source=Data.db; Version=3;pooling=true;")
        {
            Path = DBPath;
        }

        /// <summary>
        /// Dodanie nowej osoby
        /// </summary>
        /// <param name="name">imię</param>
        /// <param name="surname">nazwisko</param>
        /// <param name="address">ulica+numer budynku+numer mieszkania</param>
        /// <param name="postalCode">kod pocztowy</param>
        /// <param name="city">miasto</param>
        /// <param name="email">e-mail</param>
        /// <param name="phoneNumber">telefon</param>
        public void AddNewPerson(string name, string surname, string address, string postalCode, string city, string email, string phoneNumber)
        {
            // The new Id is the current largest IdPerson plus one, read on a separate connection
            // before the insert. A largest Id of 12 gives 13, and an empty table gives 0 and so 1.
            int idPerson = 0;

            //ustawienie Id w bazie
            idPerson = this.GetLastIDPerson();
            idPerson++;

            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    con.Open();

                    //zapytanie do bazy danych
                    string addCom = "insert into TB_Person (IdPerson, Name, Surname, Address, PostalCode, City, Email, PhoneNumber) values (" + idPerson
                        + ", @name, @surname, @address, @postalCode, @city, @email, @phoneNumber)";

                    //zapisujemy zapytanie i dane do bazy danych
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        // Trim throws on a null argument, including a null email or phone number,
                        // and that ends up in the catch below. Apostrophes are stored as the
                        // modifier letter ʻ.
                        comAdd.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@surname", surname.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@address", address.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@postalCode", postalCode.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@city", city.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@email", email.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@phoneNumber", phoneNumber.Trim().Replace("'", "ʻ"));

                        //wykonanie zapytania do bazy danych
                        comAdd.ExecuteNonQuery();
                    }
                    con.Close();
                }
            }
            catch (Exception error)
            {
                // The error is logged and shown, then the method returns normally. The caller
                // can't tell from the call whether the row was added.
                TryProblems problem = new TryProblems(error, "B347");
                problem.Save();

                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wystąpił błąd podczas dodawania nowej osoby!", "Problem z dodawaniem nowych", MessageBoxModel.Info);
                WindowManager windowsManager = new WindowManager();
                windowsManager.ShowDialog(messageBoxViewModel);
            }
        }

        /// <summary>
        /// Funckja zwracająca największe Id w bazie
        /// </summary>
        /// <returns></returns>
        public int GetLastIDPerson()
        {
            // 0 is returned both for an empty table and for any failure, so the next new Id is 1
            // in either case.
            int idPerson = 0;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    //zapytanie do bazy
                    string addCom = "SELECT IdPerson FROM TB_Person ORDER BY IdPerson DESC";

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

                            //przypisanie do zmiennej IdPerson wartości z bazy danych

                            idPerson = Convert.ToInt32(read["IdPerson"].ToString());

                            read.Close();
                        }
                        // The reader has already closed this connection under CloseConnection, so
                        // this call has no effect.
                        comAdd.Connection?.Close();
                    }
                }

                return idPerson;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B348");
                problem.Save();

                return idPerson;
            }
        }

        /// <summary>
        /// Edycja osoby
        /// </summary>
        /// <param name="idPerson">Id osoby</param>
        /// <param name="name">imię</param>
        /// <param name="surname">nazwisko</param>
        /// <param name="address">ulica+numer budynku+numer mieszkania</param>
        /// <param name="postalCode">kod pocztowy</param>
        /// <param name="city">miasto</param>
        /// <param name="email">e-mail</param>
        /// <param name="phoneNumber">telefon</param>
        public void EditPerson(int idPerson, string name, string surname, string address, string postalCode, string city, string email, string phoneNumber)
        {
            // An Id with no matching row updates nothing and raises no error, so no dialog
            // appears. Text gets the same trimming and apostrophe swap as on insert.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string addCom = "UPDATE TB_Person SET Name = @name, Surname = @surname, Address = @address, PostalCode = @postalCode, City = @city, Email = @email, PhoneNumber = @phoneNumber WHERE IdPerson = " + idPerson + ";";

                    //podznaczenie zapytania i połączenia do komendy
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        comAdd.Parameters.AddWithValue("@name", name.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@surname", surname.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@address", address.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@postalCode", postalCode.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@city", city.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@email", email.Trim().Replace("'", "ʻ"));
                        comAdd.Parameters.AddWithValue("@phoneNumber", phoneNumber.Trim().Replace("'", "ʻ"));

                        //zapisanie danych do bazy danych
                        comAdd.ExecuteNonQuery();
                    }
                    con.Close();
                }
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B349");
                problem.Save();


                MessageBoxViewModel messageBoxViewModel = new MessageBoxViewModel("Wystąpił błąd podczas edycji osoby!", "Problem z edycją", MessageBoxModel.Info);
                WindowManager windowsManager = new WindowManager();
                windowsManager.ShowDialog(messageBoxViewModel);
            }
        }

        /// <summary>
        /// Usunięcie osoby
        /// </summary>
        /// <param name="idPerson">id osoby</param>
        /// <returns></returns>
        public bool DeletePerson(int idPerson)
        {
            // true means the DELETE ran, not that a row was removed, because the affected-row
            // count is ignored. TB_EquipmentModel rows whose Person holds this Id get 0, no
            // person, so a person added later with the same Id is not theirs.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                    Path))
                {
                    //zapytanie do bazy
                    string addCom = "DELETE FROM TB_Person WHERE IdPerson = " + idPerson + "; UPDATE TB_EquipmentModel SET Person = 0 WHERE Person = @idPerson";

                    //podznaczenie zapytania i połączenia do komendy
                    using (SQLiteCommand comAdd = new SQLiteCommand(addCom, con))
                    {
                        comAdd.Parameters.AddWithValue("@idPerson", idPerson);
                        comAdd.Connection.Open();      //otwarcie połączenia z bazą 

                        comAdd.ExecuteNonQuery();      //usunięcie danych

                        con.Close();                    //zamknięcie bazy danych
                    }
                }
                return true;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B350");
                problem.Save();
                return false;
            }
        }

        /// <summary>
        /// Funkcja zwracająca osobę
        /// </summary>
        /// <param name="idPerson"> Id osoby</param>
        /// <param name="Name"> imię</param>
        /// <param name="Surname">nazwisko</param>
        /// <param name="Address">ulica+numer budynku+numer mieszkania</param>
        /// <param name="PostalCode">kod pocztowy</param>
        /// <param name="City">miasto</param>
        /// <param name="Email">e-mail</param>
        /// <param name="PhoneNumber">telefon</param>
        public void GetPerson(int idPerson, ref string Name, ref string Surname, ref string Address, ref string PostalCode, ref string City, ref string Email, ref string PhoneNumber)
        {
            // The ref arguments are overwritten only when a row is found. With no row or an error
            // they keep what the caller passed in.
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"SELECT Name, Surname, Address, PostalCode, City, Email, PhoneNumber FROM TB_Person WHERE IdPerson=" + idPerson;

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
                                Surname = read["Surname"].ToString();
                                Address = read["Address"].ToString();
                                PostalCode = read["PostalCode"].ToString();
                                City = read["City"].ToString();
                                Email = read["Email"].ToString();
                                PhoneNumber = read["PhoneNumber"].ToString();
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
                TryProblems problem = new TryProblems(error, "B352");
                problem.Save();
            }
        }

        /// <summary>
        /// Funkcja zwracająca id osoby
        /// </summary>
        /// <param name="idEqupment">id wyposażenia</param>
        /// <returns></returns>
        public int GetIdPerson(int idEqupment)
        {
            // -1 means one of three things: no equipment row with that Id, a read error, or a
            // Person value that doesn't parse. A NULL reads as an empty string, which
            // Convert.ToInt32 rejects. If several rows match, the last one read wins.
            int idPerson = -1;
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
        Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"select Person from TB_EquipmentModel where Id =" + idEqupment;

                    //zapisanie zapytania i połączenia
                    using (SQLiteCommand com = new SQLiteCommand(comRead, con))
                    {
                        //odczytanie danych z bazy danych
                        using (SQLiteDataReader read = com.ExecuteReader())
                        {
                            while (read.Read())
                            {
                                //zapisanie danych z bazy danych
                                idPerson = Convert.ToInt32(read["Person"].ToString());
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
                TryProblems problem = new TryProblems(error, "B435");
                problem.Save();
            }
            return idPerson;
        }

        /// <summary>
        /// Funkcja zwracająca listę osób
        /// </summary>
        /// <returns></returns>
        public BindingList<string> GetListOfPerson()
        {
            // The instance field is cleared first and then filled, so each call lists every person
            // once.
            personList.Clear();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
                Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"SELECT Name, Surname FROM TB_Person ORDER BY IdPerson";

                    //zapisanie zapytania i połączenia
                    using (SQLiteCommand com = new SQLiteCommand(comRead, con))
                    {
                        //odczytanie danych z bazy danych
                        using (SQLiteDataReader read = com.ExecuteReader())
                        {
                            string name = "";       //imię
                            string surname = "";    //nazwisko
                         
                            // ORDER BY IdPerson keeps entries in ascending Id order. Once rows
                            // have been deleted, a list index no longer matches Id minus one.
                            while (read.Read())
                            {
                                //zapisanie danych z bazy danych
                                name = read["Name"].ToString();
                                // The two parts are joined with one space: Name "A" and Surname
                                // "B" give "A B". An empty surname leaves a trailing space.
                                surname = read["Surname"].ToString();
                                //łączenie tego co się przypisał abu dostać imię i nazwisko z bazy danych
                                personList.Add(name + " " + surname);
                            }

                            read.Close();
                        }
                    }
                    //zamknięcie pliku
                    con.Close();
                }
                // This is the field itself, so the caller and later calls share one list object.
                return personList;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B351");
                problem.Save();
                // null is returned only on error. An empty table gives an empty list.
                return null;
            }

        }


        /// <summary>
        ///  Funkcja zwraająca listę  wszystkich osób
        /// </summary>
        /// <returns></returns>
        public List<PersonModel> GetFullListOfPerson()
        {
            // An empty table gives an empty list, and only an error gives null. Callers have to
            // handle both cases separately.
            List<PersonModel> personList = new List<PersonModel>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(//ustawienie ścieżki do bazy danych
        Path))
                {
                    //otwarcie pliku
                    con.Open();

                    //zapytanie do bazy
                    string comRead = @"SELECT IdPerson, Name, Surname, Address, PostalCode, City, Email, PhoneNumber FROM TB_Person";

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
                                personList.Add(new PersonModel
                                {
                                    Address = read["Address"].ToString(),
                                    City = read["City"].ToString(),
                                    Surname = read["Surname"].ToString(),
                                    Email = read["Email"].ToString(),
                                    PhoneNumber = read["PhoneNumber"].ToString(),
                                    PostalCode = read["PostalCode"].ToString(),
                                    Name = read["Name"].ToString(),
                                    Id = Convert.ToInt32(read["IdPerson"].ToString())
                                });
                            }

                            read.Close();
                        }
                    }
                    //zamknięcie pliku
                    con.Close();
                }
                return personList;
            }
            catch (Exception error)
            {
                TryProblems problem = new TryProblems(error, "B353");
                problem.Save();
                return null;
            }

        }
    }
}
