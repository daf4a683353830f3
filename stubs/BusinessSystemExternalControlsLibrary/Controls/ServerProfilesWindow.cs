// Stand-in for BusinessSystemExternalControlsLibrary's server profiles dialog, which manages the
// saved server connections of another program: a plain window that says so.
using System.Windows;
using System.Windows.Controls;

namespace BusinessSystemExternalControlsLibrary.Controls
{
    public class ServerProfilesControlViewModel : ViewModelBase
    {
    }

    public class ServerProfilesWindow : Window
    {
        public ServerProfilesWindow()
        {
            Title = "Server profiles";
            SizeToContent = SizeToContent.WidthAndHeight;
            Content = new TextBlock { Text = "Server profiles are managed by the server's own tools.", Margin = new Thickness(20) };
        }
    }
}
