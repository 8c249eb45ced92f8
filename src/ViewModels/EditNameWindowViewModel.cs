/*
 * Renames an existing receipt. The constructor reads the stored name for the given id and keeps it
 * both as OldNameReceipt and as the editable NameReceipt. AddReceiptButtonClick writes NameReceipt
 * back for that id and closes, and Escape closes without saving.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using PilnujGwarancji.Classes;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.ViewModels
{
    internal class EditNameWindowViewModel : Screen
    {
        private int receiptId;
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
            DisplayName = "Zmień nazwę dowodu zakupu";
        }

        /// <summary>
        /// selected is the receipt id passed to GetNameReceipt and later used by UpdateReceipt, so
        /// both calls address the same record.
        /// </summary>
        public EditNameWindowViewModel(int selected)
        {
            var receipt = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            OldNameReceipt = receipt.GetNameReceipt(selected);
            // Because the edit box starts from the stored value, saving without changes writes the
            // same name back.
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

        public void AddReceiptButtonClick()
        {
            var receipt = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");
            // Passes null for the image, matching the call EditReceiptViewModel makes when no new
            // file was chosen.
            receipt.UpdateReceipt(receiptId, NameReceipt, null);
            TryClose();
        }
}
}
