// Stand-in for CommonControlsLibrary's ViewProperties: the row heights of the host's panels,
// shared by their view models; a host binds its grid rows to them, so each change is announced.
// Each starts at the 35 pixels of a collapsed panel, as the panels' expanders start collapsed.
using System.ComponentModel;
using System.Windows;

namespace CommonControlsLibrary.Model
{
    public class ViewProperties : INotifyPropertyChanged
    {
        private GridLength _commentBoxControlHeight = new GridLength(35);
        private GridLength _contactInfoControlHeight = new GridLength(35);
        private GridLength _devicesControlHeight = new GridLength(35);

        public event PropertyChangedEventHandler PropertyChanged;

        public GridLength CommentBoxControlHeight
        {
            get { return _commentBoxControlHeight; }
            set { _commentBoxControlHeight = value; OnPropertyChanged("CommentBoxControlHeight"); }
        }

        public GridLength ContactInfoControlHeight
        {
            get { return _contactInfoControlHeight; }
            set { _contactInfoControlHeight = value; OnPropertyChanged("ContactInfoControlHeight"); }
        }

        public GridLength DevicesControlHeight
        {
            get { return _devicesControlHeight; }
            set { _devicesControlHeight = value; OnPropertyChanged("DevicesControlHeight"); }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
