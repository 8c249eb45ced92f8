/*
 * Collects a receipt image and a name, then stores them through ReceiptDataBaseModel.
 * BrowseReceiptButtonClick has to run first: it fills the image buffer, the shown file name and a
 * resized copy, and AddReceiptButtonClick later writes these together with NameReceipt. Invalid
 * input opens an informational dialog through a new WindowManager and leaves this window open,
 * while a successful save closes it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using PilnujGwarancji.Classes;
using PilnujGwarancji.Model;

namespace PilnujGwarancji.ViewModels
{
    internal class AddReceiptViewModel : Screen
    {
        /// <summary>
        /// Stays null until a file is loaded; AddReceiptButtonClick treats null as no receipt
        /// chosen yet.
        /// </summary>
        private byte[] receipt = null;
        /// <summary>
        /// Derived from receipt by ChangeImageSize with a size argument of 400, and set in the same
        /// step as receipt.
        /// </summary>
        private byte[] receiptThumbnail = null;
        private string _nameReceipt;
        private string _nameFileReceipt;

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
            DisplayName = "Dodaj dowód zakupu";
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
        /// The checks run in order: image present, name not empty, name not only whitespace. For
        /// example, "" gives the empty-name message, while "   " passes the first name check and
        /// gives the spaces-only message.
        /// </summary>
        public void AddReceiptButtonClick()
        {
            if (receipt != null)
            {
                if (!String.IsNullOrEmpty(NameReceipt))
                {
                    if (!String.IsNullOrWhiteSpace(NameReceipt))
                    {
                        var receiptDataBase = new ReceiptDataBaseModel("Data Source=Data.db; Version=3;pooling=true;");                       
                        receiptDataBase.AddReceipt(NameReceipt, receipt, receiptThumbnail);
                        TryClose();
                    }
                    else
                    {
                        var MessageBox = new MessageBoxViewModel("Nazwa dowodu zakupu nie może składać się tylko z spacji.",
                            "Informacja",
                            MessageBoxModel.Info);
                        var windowManager = new WindowManager();
                        windowManager.ShowDialog(MessageBox);
                    }
                }
                else
                {
                    var MessageBox = new MessageBoxViewModel("Nazwa dowodu zakupu nie może być pusta.", "Informacja",
                        MessageBoxModel.Info);
                    var windowManager = new WindowManager();
                    windowManager.ShowDialog(MessageBox);
                }
            }
            else
            {
                var MessageBox = new MessageBoxViewModel("Aby dodać dowód zakupu należy najpierw go wybrać!", "Informacja",
                    MessageBoxModel.Info);
                var windowManager = new WindowManager();
                windowManager.ShowDialog(MessageBox);
            }
        }

        public void BrowseReceiptButtonClick()
        {
            var filePath = new FilePath();
            byte[] buffer = filePath.LoadImageAndGetShortFileName();
            // When loading yields null, the previous image, file name and thumbnail stay as they
            // were.
            if (buffer != null)
            {
                receipt = buffer;
                NameFileReceipt = filePath.NameFileImage;
                var changeImageSize = new ChangeImageSize();
                // Built from the bytes just loaded, so the thumbnail and the full image come from
                // the same file.
                receiptThumbnail = changeImageSize.ChangeImage(receipt, 400);
            }
        }
    }
}
