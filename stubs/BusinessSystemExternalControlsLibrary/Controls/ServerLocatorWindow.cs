// Stand-in for BusinessSystemExternalControlsLibrary's ServerLocatorWindow, which finds servers
// on the network: here a plain dialog where the server name is typed; OK stores it in
// ServerProperty.ServerName.
using System.Windows;
using System.Windows.Controls;

namespace BusinessSystemExternalControlsLibrary.Controls
{
    public static class ServerProperty
    {
        public static string ServerName { get; set; }
    }

    public class ServerLocatorWindow : Window
    {
        public ServerLocatorWindow()
        {
            Title = "Server";
            SizeToContent = SizeToContent.WidthAndHeight;

            var nameBox = new TextBox { Text = ServerProperty.ServerName, Width = 250, Margin = new Thickness(10) };
            var okButton = new Button { Content = "OK", IsDefault = true, Width = 75, Margin = new Thickness(10) };
            okButton.Click += (sender, e) =>
            {
                ServerProperty.ServerName = nameBox.Text;
                DialogResult = true;
            };

            var panel = new StackPanel();
            panel.Children.Add(new Label { Content = "Server name:" });
            panel.Children.Add(nameBox);
            panel.Children.Add(okButton);
            Content = panel;
        }
    }
}
