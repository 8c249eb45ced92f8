/*
 * Edits an existing receipt's name and, optionally, its image. The constructor loads the stored
 * name for the given id, and BrowseReceiptButtonClick may replace the image buffer.
 * AddReceiptButtonClick then writes the name, plus either the new bytes or null, through
 * UpdateReceipt before closing. Escape closes without writing anything.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using PilnujGwarancji.Classes;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.ViewModels
{
    internal class EditReceiptViewModel : Screen
    {
        private int receiptId;
        /// <summary>
        /// Null means no replacement file has been chosen; only BrowseReceiptButtonClick sets it.
        /// </summary>
        private byte[] receipt = null;
        private string _nameReceipt;
        private string _nameFileReceipt;
        private string _oldNameReceipt;

        public void Closing(CancelEventArgs e)
        {
        }

        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
            {
                TryClose();
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "Edytuj dowód zakupu";
        }        

        /// <summary>
        /// selected is the receipt id, kept in receiptId so that the later UpdateReceipt targets
        /// the record whose name was read here.
        /// </summary>
        public EditReceiptViewModel(int selected)
        {
            var receipt = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            OldNameReceipt = receipt.GetNameReceipt(selected);
            NameReceipt = OldNameReceipt;
            receiptId = selected;
        }

        public string OldNameReceipt
        {
            get
            {
                return _oldNameReceipt;
            }
            set
            {
                _oldNameReceipt = value;
                NotifyOfPropertyChange(() => OldNameReceipt);
            }
        }

        public string NameReceipt
        {
            get
            {
                return _nameReceipt;
            }
            set
            {
                _nameReceipt = value;
                NotifyOfPropertyChange(() => NameReceipt);
            }
        }

        /// <summary>
        /// Shows the short name of the loaded file; changing this text does not affect the bytes
        /// that are saved.
        /// </summary>
        public string NameFileReceipt
        {
            get
            {
                return _nameFileReceipt;
            }
            set
            {
                _nameFileReceipt = value;
                NotifyOfPropertyChange(() => NameFileReceipt);
            }
        }

        /// <summary>
        /// Both branches save and close. They differ only in the image argument: the new bytes when
        /// a file was loaded, otherwise null, the same null that EditNameWindowViewModel passes.
        /// </summary>
        public void AddReceiptButtonClick()
        {
            if (receipt != null)
            {
                var receiptDataBase = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                receiptDataBase.UpdateReceipt(receiptId, NameReceipt, receipt);
                TryClose();
            }else
            {
                var receiptDataBase = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
                receiptDataBase.UpdateReceipt(receiptId, NameReceipt, null);
                TryClose();
            }
        }

        public void BrowseReceiptButtonClick()
        {
            var filePath = new FilePath();
            byte[] buffer = filePath.LoadImageAndGetShortFileName();
            // A null result from loading leaves any earlier choice and its file name in place.
            if (buffer != null)
            {
                receipt = buffer;
                NameFileReceipt = filePath.NameFileImage;
            }
        }
    }
}
