// Stand-in for BusinessSystemExternalControlsLibrary's ViewModelBase: change notification for
// the view models' bindings.
using System.ComponentModel;

namespace BusinessSystemExternalControlsLibrary
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
