/*
 * Backs a window that shows stored receipts in one of two layouts, a list or medium tiles, and
 * lets the user add, edit, delete and save them. Each action opens its own database model from the
 * shared connection string. After an add, edit or delete, the Receipt collection is reloaded and
 * re-announced so the view rebinds. The selected receipt id is held from a SelectionChanged call
 * until the save action uses it, and add, edit, delete, save and layout switches reset it to -1.
 * Which layout is visible decides whether a delete request is carried out.
 */
using Caliburn.Micro;
using PilnujGwarancji.Model;
using System.ComponentModel;
using System.Windows.Input;
using PilnujGwarancji.Classes;
using System.Collections.Generic;


namespace PilnujGwarancji.ViewModels
{
    internal class ReceiptWindowViewModel : Screen
    {
        public BindableCollection<ReceiptModel> Receipt { get; set; } = new BindableCollection<ReceiptModel>();

        private string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";
        /// <summary>
        /// Id of the receipt picked in the view; -1 means none, and every check uses &gt; 0, so 0
        /// also counts as no selection.
        /// </summary>
        private int selectedReceiptId = -1;
        private bool _scanReceiptListHide = false;
        private bool _scanReceiptMediumIconsHide = false;
        

        public ReceiptWindowViewModel()
        {
            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            // Runs before the receipts load, so the tile layout shows first and the two layout
            // flags start as opposites.
            ReceiptTileButton();
            Receipt = model.GetReceiptThumbnailList();
        }

        public void Closing(CancelEventArgs e) { }
        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
                TryClose();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "Paragony";
        }

        public bool ScanReceiptListHide
        {
            get { return _scanReceiptListHide; }
            set
            {
                _scanReceiptListHide = value;
                NotifyOfPropertyChange(() => ScanReceiptListHide);
            }
        }
        public bool ScanReceiptMediumIconsHide
        {
            get { return _scanReceiptMediumIconsHide; }
            set
            {
                _scanReceiptMediumIconsHide = value;
                NotifyOfPropertyChange(() => ScanReceiptMediumIconsHide);
            }
        }

        public string NameSelectedReceipt
        {
            get
            {
                string message = "";
                if (selectedReceiptId > 0)
                {
                    List<string> nameOfReceipts = new List<string>();
                    DataBaseModel dataBase = new DataBaseModel(_DataBase);
                    nameOfReceipts = dataBase.NameOfReceipts(selectedReceiptId);

                    foreach (string name in nameOfReceipts)
                    {
                        // Each name gets a leading space and a trailing comma, and the last comma
                        // is cut below, so the names TV and Radio yield " TV, Radio" with the
                        // leading space kept.
                        message = message + " " + name + ",";
                    }
                    if (message.Length > 0)
                        message = message.Remove(message.Length - 1);
                    else
                        message = "Dowód zakupu nie jest przypisany do żadnego przedmiotu";
                }
                else
                    message = "Wybierz dowód zakupu by sprawdzić czy jest przypisany do przedmiotu";
                return message;
            }
        }

        public void SaveButtonClick()
        {
            if (selectedReceiptId > 0)
            {
                ReceiptDataBaseModel receiptDataBase = new ReceiptDataBaseModel(_DataBase);
                FilePath filePath = new FilePath();

                filePath.SaveImageToDisk(receiptDataBase.GetReceipt(selectedReceiptId));

                // The selection is cleared after saving, so a second click saves nothing until
                // another receipt is picked.
                selectedReceiptId = -1;
            }
        }
        public void SelectionChanged(int value)
        {
            selectedReceiptId = value;
            // NameSelectedReceipt is computed on each read, so raising its change makes the view
            // query the database again for the new id.
            NotifyOfPropertyChange(() => NameSelectedReceipt);
        }

        public void BrowseButtonClick()
        {
            WindowManager window = new WindowManager();
            // ShowDialog is modal, so the list is reloaded only after the add dialog closes.
            window.ShowDialog(new AddReceiptViewModel());

            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            Receipt = model.GetReceiptList();
            NotifyOfPropertyChange(() => Receipt);

            selectedReceiptId = -1;
        }

        public void DeleteButtonClick(int? scanReceiptListId, int? scanReceiptMediumIconsId)
        {

            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            // The list id wins: if it is given while the list layout is hidden, nothing is deleted
            // even when a tile id is also given, because the tile branch is an else.
            if (scanReceiptListId != null)
            {
                if (ScanReceiptListHide)
                {
                    model.DeleteReceipt(scanReceiptListId.Value, false, false);
                    Receipt = model.GetReceiptList();
                    NotifyOfPropertyChange(() => Receipt);
                }
            }
            else if (scanReceiptMediumIconsId != null)
            {
                if (ScanReceiptMediumIconsHide)
                {
                    model.DeleteReceipt(scanReceiptMediumIconsId.Value, false, false);
                    Receipt = model.GetReceiptList();
                    NotifyOfPropertyChange(() => Receipt);
                }
            }

            // The rebuild runs after every delete request, including ones where the layout check
            // skipped the deletion.
            DataBaseModel model2 = new DataBaseModel(_DataBase);
            model2.RebuildDataBase();

            selectedReceiptId = -1;
        }

        public void ReceiptDoubleClick(int value)
        {
            WindowManager window = new WindowManager();
            window.ShowDialog(new EditReceiptViewModel(value));

            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            Receipt = model.GetReceiptList();
            NotifyOfPropertyChange(() => Receipt);

            selectedReceiptId = -1;
        }

        public void ReceiptListButton()
        {
            // The two flags are always set as opposites here and in ReceiptTileButton, and
            // DeleteButtonClick checks the flag of the layout an id came from.
            ScanReceiptMediumIconsHide = false;
            ScanReceiptListHide = true;

            selectedReceiptId = -1;
        }

        public void ReceiptTileButton()
        {
            ScanReceiptMediumIconsHide = true;
            ScanReceiptListHide = false;

            selectedReceiptId = -1;
        }
    }

}
