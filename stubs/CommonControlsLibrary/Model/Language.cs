// Stand-in for CommonControlsLibrary's Language: a language or region by name and LCID; the
// menu's check mark follows IsChecked, so its changes are announced.
using System.ComponentModel;

namespace CommonControlsLibrary.Model
{
    public class Language : INotifyPropertyChanged
    {
        private bool _isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        /// <summary>
        /// The culture's LCID.
        /// </summary>
        public int ID { get; set; }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }
    }
}
