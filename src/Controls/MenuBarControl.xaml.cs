using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BusinessSystemControlsLibrary.Implementation;
using BusinessSystemControlsLibrary.ViewModel;
using BusinessSystemExternalControlsLibrary;
using BusinessSystemExternalControlsLibrary.Controls;
using Privevex.Noah.BusinessAPI;
using log4net;

namespace BusinessSystemControlsLibrary.Controls
{
    /// <summary>
    /// Interaction logic for MenuBarControl.xaml
    /// </summary>
    public partial class MenuBarControl : UserControl
    {
        /// <summary>
        /// Menu bar whose items bind the MenuBarControlViewModel handed in as DataContext.
        /// </summary>
        public MenuBarControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the installed modules when File opens: an Open item with no modules has no
        /// submenu of its own to open.
        /// </summary>
        private void FileMenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource != sender)
                return;

            ((MenuBarControlViewModel)DataContext).FileOpenSubmenuOpenedAction(null);
        }

        private void LanguageMenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            ((MenuBarControlViewModel)DataContext).LanguageSubmenuOpenedAction(null);
        }
    }
}
