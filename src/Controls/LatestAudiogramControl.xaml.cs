/*
 * Keeps the audiogram chart's region code in step with the view model's CountryCode. When the
 * chart loads, it subscribes to the view model's region-changed event and copies the current code;
 * the handler copies each later change. Nothing happens while the DataContext is not a
 * LatestAudiogramControlViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using BusinessSystemControlsLibrary.ViewModel;
using AudiogramChartControl;

namespace BusinessSystemControlsLibrary.Controls
{
	/// <summary>
	/// Interaction logic for LatestAudiogramControl.xaml
	/// </summary>
	public partial class LatestAudiogramControl : UserControl
	{
        public LatestAudiogramControl()
		{
			this.InitializeComponent();
		}

        private void audiChartControl_Loaded(object sender, RoutedEventArgs e)
        {
            LatestAudiogramControlViewModel _vm = this.DataContext as LatestAudiogramControlViewModel;
            if(_vm != null)
            {
                // Removed first, so a chart loaded again keeps a single handler.
                _vm.RegionChangedEvent -= new NoahRegionChanged(_vm_RegionChangedEvent);
                _vm.RegionChangedEvent += new NoahRegionChanged(_vm_RegionChangedEvent);
                AudiogramChartControl.AudiogramChartControl control = sender as AudiogramChartControl.AudiogramChartControl;
                control.RegionCode = _vm.CountryCode;
            }
        }

        /// <summary>
        /// The CountryCode setter raises this before its property-change notice, so the chart has
        /// the new region before bindings update.
        /// </summary>
        void _vm_RegionChangedEvent(object sender)
        {
            LatestAudiogramControlViewModel _vm = this.DataContext as LatestAudiogramControlViewModel;
            if (_vm != null)
            {
                audiChartControl.RegionCode = _vm.CountryCode;
            }
        }
    }
}
