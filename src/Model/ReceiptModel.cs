/*
 * Holds one receipt row as an Id, a name and image bytes. The bytes are the full image or the
 * thumbnail, depending on which list method built the object. The setters raise no change
 * notifications.
 */
using System;
using Caliburn.Micro;

namespace PilnujGwarancji.Model
{
    internal class ReceiptModel : PropertyChangedBase
    {
        private int _Id;
        private string _Name;
        private Byte[] _Receipt;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public Byte[] Receipt
        {
            get { return _Receipt; }
            set { _Receipt = value; }
        }
    }
}
