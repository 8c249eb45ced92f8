using Caliburn.Micro;
using System.ComponentModel;
using PilnujGwarancji.Model;
using System.Windows.Input;


namespace PilnujGwarancji.ViewModels
{
    internal class SelectReceiptViewModel : Screen
    {
        public BindableCollection<ReceiptModel> Receipt { get; set; } = new BindableCollection<ReceiptModel>();

        private AddEquipmentViewModel Obj;
        private EditEquipmentViewModel Ob;
        private string _DataBase = "Data Source=Data.db; Version=3;pooling=true;";

        /// <summary>
        /// Each constructor sets only its own caller field, so exactly one of Obj and Ob is
        /// non-null.
        /// </summary>
        public SelectReceiptViewModel(AddEquipmentViewModel obj)
        {
            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            Receipt = model.GetReceiptThumbnailList();

            Obj = obj;
        }

        public SelectReceiptViewModel(EditEquipmentViewModel obj)
        {
            ReceiptDataBaseModel model = new ReceiptDataBaseModel(_DataBase);
            Receipt = model.GetReceiptThumbnailList();

            Ob = obj;
        }

        /// <summary>
        /// Writes the chosen id back to whichever caller opened this window, then closes. With
        /// neither caller set, the window stays open.
        /// </summary>
        public void ReceiptDoubleClick(int id)
        {
            if (Ob != null)
            {
                Ob.SelectedReceipt = id;
                TryClose();
            }
            else if (Obj != null)
            {
                Obj.SelectedReceipt = id;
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
