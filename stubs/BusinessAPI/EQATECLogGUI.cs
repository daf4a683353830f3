// Stand-in for the usage-statistics service: each feature use is written as a trace line
// instead of being sent.
using System.Diagnostics;

namespace Privevex.Noah.EQATECLog
{
    public enum DataCollectorFeatureLog
    {
        HELP_ABOUT_FUNCTION,
        HELP_CHECK_FOR_UPDATE,
        HELP_ONLINE_SUPPORT,
        HELP_F1
    }

    public static class EQATECLogGUI
    {
        public static void Log(DataCollectorFeatureLog feature)
        {
            Trace.WriteLine("Feature used: " + feature);
        }
    }
}
