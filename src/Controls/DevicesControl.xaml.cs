/*
 * Code-behind for the devices user control, forwarding Expander state changes to the
 * DevicesControlViewModel held in the expander's DataContext, where they resize the devices area.
 * A double-click toggles IsExpanded itself and then calls the matching view model action with the
 * original sender.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using BusinessSystemControlsLibrary.ViewModel;

namespace BusinessSystemControlsLibrary.Controls
{
    /// <summary>
    /// Interaction logic for DevicesControl.xaml
    /// </summary>
    public partial class DevicesControl : UserControl
    {
        #region Constructor

        public DevicesControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            ((DevicesControlViewModel)((Expander)e.Source).DataContext).OnExpandedAction(sender);
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            ((DevicesControlViewModel)((Expander)e.Source).DataContext).OnCollapsedAction(sender);
        }

        private void Expander_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The cast needs e.Source to be the Expander; a double-click routed from another
            // element would throw here.
            var expander = (Expander)e.Source;

            // An expanded expander is closed and reported through OnCollapsedAction; a collapsed
            // one is opened and reported through OnExpandedAction.
            if (expander.IsExpanded)
            {
                expander.IsExpanded = false;
                ((DevicesControlViewModel)expander.DataContext).OnCollapsedAction(sender);
            }
            else
            {
                expander.IsExpanded = true;
                ((DevicesControlViewModel)expander.DataContext).OnExpandedAction(sender);
            }
        }

        #endregion
    }
}
