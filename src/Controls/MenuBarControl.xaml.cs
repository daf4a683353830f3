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
        /// Menu bar with an empty layout; the constructor only loads the XAML.
        /// </summary>
        public MenuBarControl()
        {
            InitializeComponent();
        }
    }
}
