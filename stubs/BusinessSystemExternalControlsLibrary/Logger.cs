// Stand-in for BusinessSystemExternalControlsLibrary's Logger: the shared log4net loggers; the
// host's log4net configuration decides where they write.
using log4net;

namespace BusinessSystemExternalControlsLibrary
{
    public static class Logger
    {
        /// <summary>
        /// Name of the logger that takes full stack traces.
        /// </summary>
        public const string AllStackLogger = "AllStackLogger";

        public static readonly ILog log = LogManager.GetLogger(typeof(Logger));
    }
}
