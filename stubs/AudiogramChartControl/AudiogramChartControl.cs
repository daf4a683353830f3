// Stand-in for the audiogram chart renderer: a blank control that keeps the region code the
// chart would be drawn for.
using System.Windows.Controls;

namespace AudiogramChartControl
{
    public class AudiogramChartControl : UserControl
    {
        public int RegionCode { get; set; }
    }
}
