/*
 * Code-behind that forwards an Expander's expand and collapse to CommentBoxControlViewModel, which
 * resizes the comment box through its shared ViewProperties. Each handler takes the Expander from
 * e.Source and the view model from the Expander's DataContext. Either cast throws
 * InvalidCastException if the object is of another type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BusinessSystemControlsLibrary.ViewModel;

namespace BusinessSystemControlsLibrary.Controls
{
    /// <summary>
    /// Interaction logic for CommentBoxControl.xaml
    /// </summary>
    public partial class CommentBoxControl : System.Windows.Controls.UserControl
    {
        public CommentBoxControl()
        {
            InitializeComponent();
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            ((CommentBoxControlViewModel)((System.Windows.Controls.Expander)e.Source).DataContext).OnExpandedAction(sender);
        }

        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            ((CommentBoxControlViewModel)((System.Windows.Controls.Expander)e.Source).DataContext).OnCollapsedAction(sender);
        }

        /// <summary>
        /// A double-click flips IsExpanded itself, then calls the matching view model action so the
        /// height follows the new state.
        /// </summary>
        private void Expander_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Expander exp = (System.Windows.Controls.Expander)e.Source;

            if(exp.IsExpanded)
            {
                exp.IsExpanded = false;
                ((CommentBoxControlViewModel)exp.DataContext).OnCollapsedAction(sender);
            }
            else
            {
                exp.IsExpanded = true;
                ((CommentBoxControlViewModel)exp.DataContext).OnExpandedAction(sender);
            }           
        }
    }
}
