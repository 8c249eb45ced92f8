/*
 * Lets a user pick a receipt for equipment that is being added or edited. It loads receipt
 * thumbnails when it is constructed, and a double-click writes the chosen id into the calling view
 * model's SelectedReceipt and closes the window. Escape closes it without changing the caller.
 */
using Caliburn.Micro;
using System.ComponentModel;
using PilnujGwarancji.Model;
using System.Windows.Input;


namespace PilnujGwarancji.ViewModels
{
    internal class SelectReceiptViewModel : Screen
    {
        public BindableCollection<ReceiptModel> Receipt { get; set; } = new BindableCollection<ReceiptModel>();

        private AddEquipmentViewModel addEquipment;
        private EditEquipmentViewModel editEquipment;
        private string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";

        /// <summary>
        /// Each constructor sets only its own caller field, so exactly one of addEquipment and
        /// editEquipment is non-null.
        /// </summary>
        public SelectReceiptViewModel(AddEquipmentViewModel obj)
        {
            // Thumbnails are loaded only in the constructor, so receipts added while the window is
            // open do not appear.
            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            Receipt = model.GetReceiptThumbnailList();

            addEquipment = obj;
        }

        public SelectReceiptViewModel(EditEquipmentViewModel obj)
        {
            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            Receipt = model.GetReceiptThumbnailList();

            editEquipment = obj;
        }

        public void ReceiptDoubleClick(int id)
        {
            // The edit caller is checked first; if neither caller field is set, a double-click
            // does nothing and the window stays open.
            if (editEquipment != null)
            {
                editEquipment.SelectedReceipt = id;
                TryClose();
            }
            else if (addEquipment != null)
            {
                addEquipment.SelectedReceipt = id;
                TryClose();
            }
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
            DisplayName = "Wybierz dowód zakupu";
        }
    }
}
