/*
 * A message dialog that shows a message and a title with either Yes/No buttons or an OK button, as
 * chosen at construction. Yes records true in Decision and No records false, and both close the
 * window. OK, Escape and Close only close it. The visibility flags and text properties raise
 * change notifications, so a bound view follows any later change.
 */
using Caliburn.Micro;
using PilnujGwarancji.Model;
using System.Windows.Input;

namespace PilnujGwarancji.ViewModels
{
    class MessageBoxViewModel:Screen
    {
        /// <summary>
        /// Becomes true only through ButtonClickYes. ButtonClickNo sets it to false, while Escape,
        /// OK and Close leave it unchanged, so it stays false unless Yes was pressed.
        /// </summary>
        public bool Decision { get; set; } = false;
        string _message = "";
        string _titleMessage = "";
        bool _yesNoVisibility;
        bool _okVisibility;

        /// <summary>
        /// The message and title go straight into the fields because no view can be bound yet.
        /// choose selects the buttons: YesNo shows Yes and No, Info shows OK, and any other value
        /// leaves both sets hidden.
        /// </summary>
        public MessageBoxViewModel(string message, string titleMessage, MessageBoxModel choose)
        {
            _message = message;
            _titleMessage = titleMessage;

            if (choose == MessageBoxModel.YesNo)
            {
                YesNoVisibility = true;
            }
            if (choose == MessageBoxModel.Info)
            {
                OkVisibility = true;
            }
        }
        public void KeyDownESC(KeyEventArgs key)
        {
            if (key.Key == Key.Escape)
                TryClose();
        }
        protected override void OnActivate()
        {
            base.OnActivate();
            DisplayName = "";
        }

        public void ButtonClickNo()
        {
            Decision = false;
            TryClose();
        }
        public void ButtonClickYes()
        {
            Decision = true;
            TryClose();
        }
        public void ButtonClickOk()
        {
            TryClose();
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                NotifyOfPropertyChange(() => Message);
            }
        }

        public string TitleMessage
        {
            get { return _titleMessage; }
            set
            {
                _titleMessage = value;
                NotifyOfPropertyChange(() => TitleMessage);
            }
        }

        public bool YesNoVisibility
        {
            get { return _yesNoVisibility; }
            set
            {
                _yesNoVisibility = value;
                NotifyOfPropertyChange(() => YesNoVisibility);
            }
        }

        public bool OkVisibility
        {
            get { return _okVisibility; }
            set
            {
                _okVisibility = value;
                NotifyOfPropertyChange(() => OkVisibility);
            }
        }

        public void Close()
        {
            TryClose();
        }
    }
}
