// Stand-in for the audiogram chart renderer: a blank control that keeps the region code the
// chart would be drawn for. It is painted white so that, like the drawn chart, it takes mouse
// input over its whole area.
using System.Windows.Controls;
using System.Windows.Media;

namespace AudiogramChartControl
{
    public class AudiogramChartControl : UserControl
    {
        public AudiogramChartControl()
        {
            Background = Brushes.White;
        }

        public int RegionCode { get; set; }
    }
}
