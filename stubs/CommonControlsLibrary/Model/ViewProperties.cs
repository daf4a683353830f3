// Stand-in for CommonControlsLibrary's ViewProperties: the row heights of the host's panels,
// shared by their view models; a host binds its grid rows to them, so each change is announced.
using System.ComponentModel;
using System.Windows;

namespace CommonControlsLibrary.Model
{
    public class ViewProperties : INotifyPropertyChanged
    {
        private GridLength _commentBoxControlHeight = new GridLength(0.5, GridUnitType.Star);
        private GridLength _contactInfoControlHeight = new GridLength(1, GridUnitType.Star);
        private GridLength _devicesControlHeight = new GridLength(1, GridUnitType.Star);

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
