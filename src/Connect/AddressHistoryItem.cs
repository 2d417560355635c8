/*
 * Holds one remembered connection address and raises PropertyChanged whenever Address is assigned,
 * so that a bound view refreshes.
 */
using System.ComponentModel;

namespace AppLib.Connect
{
    public class AddressHistoryItem : INotifyPropertyChanged
    {
        private string _Address;
        public string Address
        {
            get { return _Address; }
            // The event fires on every assignment, even when the new value equals the old one.
            set { _Address = value; NotifyPropertyChanged("Address"); }
        }

        public AddressHistoryItem()
        {
            _Address = "";
        }
        public AddressHistoryItem(string address)
        {
            _Address = address;
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
