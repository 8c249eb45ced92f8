/*
 * Checks how receipts are stored, kept and changed through the view-models and
 * ReceiptDataBaseModel, on a fresh SQLite database made for each test. The dialogs that pick a
 * file cannot open here, so each test stores a blank 800×600 PNG with a 400-wide thumbnail
 * directly. The results are then read back with Scalar queries. A receipt that an item refers to
 * is expected to survive every delete path.
 */
using System.Drawing;
using System.IO;
using PilnujGwarancji.Classes;
using PilnujGwarancji.Model;
using PilnujGwarancji.ViewModels;
using Xunit;

namespace PilnujGwarancji.Tests
{
    /// <summary>
    /// The file dialogs cannot open here, so each test makes the calls that follow them.
    /// </summary>
    public class ReceiptTests : TestFolder
    {
        public ReceiptTests()
        {
            // The base constructor has already made the temporary folder current, so Data.db is
            // created there.
            CreateDataBase();
        }

        [Fact]
        public void FormStoresAReceiptChosenBeforeItsNameIsTyped()
        {
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            byte[] image = Image(800, 600);

            // Nothing has been typed into the form, so NameReceipt holds whatever the form starts
            // with; the first row stored gets id 1.
            int id = new ReceiptDataBaseModel(Db).AddReceipt(form.NameReceipt, image, new ChangeImageSize().ChangeImage(image, 400));

            Assert.Equal(1, id);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Receipt"));
        }

        [Fact]
        public void RemovingAReceiptChosenInTheFormKeepsItForTheItemThatUsesIt()
        {
            ReceiptDataBaseModel receipts = new ReceiptDataBaseModel(Db);
            byte[] image = Image(800, 600);
            receipts.AddReceipt("Paragon", image, new ChangeImageSize().ChangeImage(image, 400));
            // Item 1 refers to receipt 1, so the receipt is in use.
            AddItem(1, "Laptop", System.DateTime.Today, 24, receipt: 1);
            AddEquipmentViewModel form = new AddEquipmentViewModel();
            // As "Wybierz z zapisanych" loads it.
            form.Receipt = receipts.GetReceipt(1);

            // Clears the form's choice; the count that follows shows the row itself was not
            // deleted.
            form.DeleteButtonClick();

            Assert.Null(form.Receipt);
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Receipt"));
        }

        [Fact]
        public void ReceiptsAreRenamedReplacedAndDeletedUnlessUsed()
        {
            ReceiptDataBaseModel receipts = new ReceiptDataBaseModel(Db);
            byte[] image = Image(800, 600);
            receipts.AddReceipt("Paragon", image, new ChangeImageSize().ChangeImage(image, 400));
            receipts.AddReceipt("Faktura", image, new ChangeImageSize().ChangeImage(image, 400));
            // Only receipt 2 is used by an item; receipt 1 is free to delete.
            AddItem(1, "Laptop", System.DateTime.Today, 24, receipt: 2);

            EditNameWindowViewModel rename = new EditNameWindowViewModel(1);
            rename.NameReceipt = "Paragon Lidl";
            // Each window's close, and the message that keeps a used receipt, need the desktop
            // runtime, which is not loaded here.
            Assert.Throws<FileNotFoundException>(() => rename.AddReceiptButtonClick());
            // The new name was written before the close threw.
            Assert.Equal("Paragon Lidl", Scalar("SELECT Name FROM TB_Receipt WHERE IdReceipt = 1"));
            // The test expects this 300×600 image to get a thumbnail 200 wide, which is 300 shrunk
            // by the same two thirds that takes 600 to 400.
            receipts.UpdateReceipt(2, "Faktura", Image(300, 600));
            ReceiptWindowViewModel window = new ReceiptWindowViewModel();
            // The list is loaded before a delete, as on the window.
            window.ReceiptListButton();
            // Receipt 1 has no item, so it is removed and one row is left.
            window.DeleteButtonClick(1, null);

            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Receipt"));
            using (Bitmap thumbnail = new Bitmap(new MemoryStream((byte[])Scalar("SELECT ReceiptThumbnail FROM TB_Receipt WHERE IdReceipt = 2"))))
            {
                Assert.Equal(200, thumbnail.Width);
            }
            // Receipt 2 is used, so the path that keeps it reaches the message and throws; the
            // count stays at one.
            Assert.Throws<FileNotFoundException>(() => window.DeleteButtonClick(2, null));
            Assert.Equal(1L, Scalar("SELECT count(*) FROM TB_Receipt"));
        }
    }
}
