// Stand-in for BusinessSystemExternalControlsLibrary's CustomMessageBox: hands on to WPF's
// MessageBox.
using System.Windows;

namespace BusinessSystemExternalControlsLibrary.Controls
{
    public static class CustomMessageBox
    {
        public static MessageBoxResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(text, caption, button, icon);
        }
    }
}
