/*
 * Code-behind for a user control that forwards Expander events to the ContactInfoControlViewModel
 * held in the expander's DataContext. Expanding and collapsing call OnExpandedAction and
 * OnCollapsedAction. A double-click flips the expander's state itself and then calls the action
 * that matches the new state.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using BusinessSystemControlsLibrary.ViewModel;

namespace BusinessSystemControlsLibrary.Controls
{
    /// <summary>
    /// Interaction logic for ContactInfoControl.xaml
    /// </summary>
    public partial class ContactInfoControl : UserControl
    {
        #region Constructor

        public ContactInfoControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            ((ContactInfoControlViewModel)((Expander)e.Source).DataContext).OnExpandedAction(sender);
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            ((ContactInfoControlViewModel)((Expander)e.Source).DataContext).OnCollapsedAction(sender);
        }

        private void Expander_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // e.Source must be an Expander whose DataContext is a ContactInfoControlViewModel,
            // otherwise the casts throw InvalidCastException.
            var expander = (Expander) e.Source;

            // The current state is read first, so an open expander closes and a closed one opens,
            // and the view model is told about the new state.
            if (expander.IsExpanded)
            {
                expander.IsExpanded = false;
                ((ContactInfoControlViewModel)expander.DataContext).OnCollapsedAction(sender);
            }
            else
            {
                expander.IsExpanded = true;
                ((ContactInfoControlViewModel)expander.DataContext).OnExpandedAction(sender);
            }
        }

        #endregion
    }
}
